using UILayer.VMM.Common;

namespace UILayer.RecordAndPlayback.Common
{
    /// <summary>
    /// Opens recordings as playback sessions through the measurement library's playback entry
    /// points.
    /// </summary>
    public class PlaybackController
    {
        private static readonly PlaybackController _instance = new PlaybackController();

        // Handed to the library, so it stays referenced for the life of the program.
        private readonly CreatePlaybackSessionCallback _createPlaybackSessionCallback;

        private PlaybackController()
        {
            _createPlaybackSessionCallback = OnPlaybackSessionCreated;
        }

        public static PlaybackController Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Has the library open the recording at filePath as a playback session.
        /// </summary>
        public void CreatePlaybackSession(string filePath, bool isTempSession)
        {
            NativeMethods.VMMPlaybackController_CreatePlaybackSession(filePath, _createPlaybackSessionCallback);
        }

        private void OnPlaybackSessionCreated(uint resultCode, uint sessionId, uint channelOwner)
        {
            App.Instance.VmmController.LogInfo(string.Format("PlaybackController::OnPlaybackSessionCreated : result {0}, session {1}", resultCode, sessionId));
        }
    }
}
