using UILayer.Models.Common;

namespace UILayer.RecordAndPlayback.Common
{
    /// <summary>
    /// A playback session's recording: where it is stored, its blocks, the tool that made it and
    /// the settings it was made with.
    /// </summary>
    public class RecordingInfo
    {
        public string AbsoluteFilePath { get; set; }

        public ulong FirstBlockId { get; set; }

        public ulong BlockCount { get; set; }

        public uint OwnerId { get; set; }

        public RecordSetting Settings { get; set; }
    }
}
