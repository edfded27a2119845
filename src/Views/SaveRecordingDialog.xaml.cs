using UILayer.CustomControls;
using UILayer.ViewModels.Common;

namespace UILayer.Views
{
    /// <summary>
    /// The save-recording dialog; its DataContext is a SaveRecordingViewModel, whose close
    /// command runs when the dialog closes.
    /// </summary>
    public partial class SaveRecordingDialog : CustomDialog
    {
        public SaveRecordingDialog()
        {
            InitializeComponent();
            Closed += (sender, e) => ((SaveRecordingViewModel)DataContext).CloseCommand.Execute(this);
        }
    }
}
