namespace UILayer.Models.Common
{
    /// <summary>
    /// A scale of a channel: a hardware range (0 for automatic ranging), or for a measurement
    /// scaled in software the unit of its readings.
    /// </summary>
    public class ChannelScaleModel
    {
        public ulong Value { get; set; }

        public string DisplayText { get; set; }

        public override string ToString()
        {
            return DisplayText;
        }
    }
}
