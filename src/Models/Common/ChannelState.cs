using UILayer.VMM.Oscilloscope;

namespace UILayer.Models.Common
{
    /// <summary>
    /// The state of one hardware channel: its type, the probe on it and which tool, if any,
    /// holds it.
    /// </summary>
    public class ChannelState
    {
        public int ChannelId { get; set; }

        public ChannelType ChannelType { get; set; }

        public ProbeColorCode ProbeId { get; set; }

        public bool IsChannelFree { get; set; }

        /// <summary>
        /// The holding tool as a ChannelOwner number; 0 while the channel is free.
        /// </summary>
        public uint CurrentOwnerId { get; set; }
    }
}
