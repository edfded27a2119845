namespace UILayer.RecordAndPlayback.Common
{
    /// <summary>
    /// The tools that own recordings, numbered as their ToolType.
    /// </summary>
    public enum RecordingOwner
    {
        DigitalMultimeter = 2
    }
}
