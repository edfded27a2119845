using System;
using System.Windows;
using System.Windows.Controls;
using UILayer.Enums;
using UILayer.ViewModels.Common;

namespace UILayer.UserControls.Common
{
    /// <summary>
    /// The command bar of a chart viewport: record, snapshot, full-screen and speaker controls.
    /// It raises the record and snapshot clicks to the viewport; the full-screen control runs the
    /// toolbar's command, shared by every tab. Its DataContext is the toolbar's view model.
    /// </summary>
    public partial class CommandBarView : UserControl
    {
        public static readonly DependencyProperty IsStartRecordingEnabledProperty =
            DependencyProperty.Register("IsStartRecordingEnabled", typeof(bool), typeof(CommandBarView), new PropertyMetadata(true));

        public static readonly DependencyProperty SpeakerProperty =
            DependencyProperty.Register("Speaker", typeof(SpeakerViewModel), typeof(CommandBarView), new PropertyMetadata(null));

        public CommandBarView(ToolType toolType)
        {
            ToolType = toolType;
            InitializeComponent();
            Loaded += (sender, e) => Raise(CommandBarViewLoaded);
        }

        public event EventHandler CommandBarViewLoaded;
        public event EventHandler SnapshotClicked;
        public event EventHandler RecordClicked;

        /// <summary>
        /// The tool whose viewport this bar serves.
        /// </summary>
        public ToolType ToolType { get; private set; }

        /// <summary>
        /// Whether the record control can be used; false while the record settings are invalid.
        /// </summary>
        public bool IsStartRecordingEnabled
        {
            get { return (bool)GetValue(IsStartRecordingEnabledProperty); }
            set { SetValue(IsStartRecordingEnabledProperty, value); }
        }

        /// <summary>
        /// The speaker the speaker control switches.
        /// </summary>
        public SpeakerViewModel Speaker
        {
            get { return (SpeakerViewModel)GetValue(SpeakerProperty); }
            set { SetValue(SpeakerProperty, value); }
        }

        private void OnRecordClick(object sender, RoutedEventArgs e)
        {
            Raise(RecordClicked);
        }

        private void OnSnapshotClick(object sender, RoutedEventArgs e)
        {
            Raise(SnapshotClicked);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
