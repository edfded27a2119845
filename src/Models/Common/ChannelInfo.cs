namespace UILayer.Models.Common
{
    /// <summary>
    /// A probe connection change on one channel.
    /// </summary>
    public class ChannelInfo
    {
        public int ChannelId { get; set; }

        public ProbeColorCode ProbeId { get; set; }

        public bool IsProbeConnected { get; set; }
    }
}
