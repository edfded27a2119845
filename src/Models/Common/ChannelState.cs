using UILayer.VMM.Oscilloscope;

namespace UILayer.Models.Common
{
    /// <summary>
    /// The state of one hardware channel: its type and which tool, if any, holds it.
    /// </summary>
    public class ChannelState
    {
        public ChannelType ChannelType { get; set; }

        public bool IsChannelFree { get; set; }

        public uint CurrentOwnerId { get; set; }
    }
}
