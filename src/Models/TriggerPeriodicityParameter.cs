using UILayer.Enums;

namespace UILayer.Models
{
    /// <summary>
    /// A periodicity of an angle-triggered acquisition.
    /// </summary>
    public class TriggerPeriodicityParameter
    {
        public TriggerInterval TriggerPeriodicity { get; set; }
    }
}
