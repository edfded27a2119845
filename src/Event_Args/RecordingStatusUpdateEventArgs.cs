using UILayer.Enums;

namespace UILayer.Event_Args
{
    /// <summary>
    /// Sent by the recording manager for each record status event of a tool's recording.
    /// </summary>
    public class RecordingStatusUpdateEventArgs
    {
        public ToolType ToolType { get; set; }

        public RecordStatus RecordStatus { get; set; }

        /// <summary>
        /// The frame count with RECORD_STATUS; otherwise the timestamp of the event.
        /// </summary>
        public ulong FrameCountOrTimestamp { get; set; }

        public string FilePath { get; set; }
    }
}
