using UILayer.VMM.Common;

namespace UILayer.Models.Common
{
    /// <summary>
    /// What a channel item shows for a measurement source, and the settings it starts with.
    /// </summary>
    public class ChannelItemModel
    {
        public bool IsCouplingVisible { get; set; }

        public bool IsFilterControlVisible { get; set; }

        public bool IsScaleVisible { get; set; }

        public bool IsDeltaControlVisible { get; set; }

        public bool IsResetButtonVisible { get; set; }

        public bool IsFilterEnabled { get; set; }

        public ChannelCouplingType CouplingType { get; set; }
    }
}
