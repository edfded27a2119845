using UILayer.Enums;

namespace UILayer.Models.Common
{
    /// <summary>
    /// A channel's vertical scale: its text and the unit of its values.
    /// </summary>
    public class Scale
    {
        public string DisplayText { get; set; }

        public MeasurementUnitType UnitType { get; set; }
    }
}
