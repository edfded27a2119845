namespace UILayer.RecordAndPlayback.Common
{
    /// <summary>
    /// Where a playback session's recording is stored.
    /// </summary>
    public class RecordingInfo
    {
        public string AbsoluteFilePath { get; set; }
    }
}
