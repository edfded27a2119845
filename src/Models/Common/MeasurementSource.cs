using UILayer.Enums;
using UILayer.VMM.Common;

namespace UILayer.Models.Common
{
    /// <summary>
    /// A measurement a channel can make, with the unit its readings are in.
    /// </summary>
    public class MeasurementSource
    {
        public string DisplayText { get; set; }

        public ChannelMeasurementType MeasurementType { get; set; }

        public ChannelSignalType SignalType { get; set; }

        public string Unit { get; set; }
    }
}
