using System.Windows.Controls;

namespace UILayer.UserControls.Oscilloscope
{
    /// <summary>
    /// The configuration pane item of a playback tab: the recording's scope division and record
    /// settings, shown read only.
    /// </summary>
    public partial class PlaybackSettingsView : UserControl
    {
        public PlaybackSettingsView()
        {
            InitializeComponent();
        }
    }
}
