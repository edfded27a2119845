using System.Windows.Controls;

namespace UILayer.UserControls.Oscilloscope
{
    /// <summary>
    /// The viewport of a playback tab; its DataContext is the PlaybackScopeViewportViewModel.
    /// </summary>
    public partial class PlaybackScopeViewportView : UserControl
    {
        public PlaybackScopeViewportView()
        {
            InitializeComponent();
        }
    }
}
