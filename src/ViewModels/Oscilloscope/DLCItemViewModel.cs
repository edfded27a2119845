namespace UILayer.ViewModels.Oscilloscope
{
    /// <summary>
    /// A DLC channel of the live scope, as its messages carry it.
    /// </summary>
    public class DLCItemViewModel
    {
        public bool IsDLCOn { get; set; }

        public int ChannelID { get; set; }

        public string ConnectionProbeColor { get; set; }
    }
}
