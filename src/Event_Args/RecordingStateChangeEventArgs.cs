using UILayer.Enums;

namespace UILayer.Event_Args
{
    /// <summary>
    /// Sent by the recording manager when a tool's recording changes state.
    /// </summary>
    public class RecordingStateChangeEventArgs
    {
        public RecordingState RecordingState { get; set; }

        public ToolType ToolType { get; set; }
    }
}
