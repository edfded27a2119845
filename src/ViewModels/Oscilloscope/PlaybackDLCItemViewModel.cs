namespace UILayer.ViewModels.Oscilloscope
{
    /// <summary>
    /// A DLC channel of a playback session, as its messages carry it.
    /// </summary>
    public class PlaybackDLCItemViewModel
    {
        public bool IsDLCOn { get; set; }

        public int ChannelID { get; set; }

        public string ConnectionProbeColor { get; set; }
    }
}
