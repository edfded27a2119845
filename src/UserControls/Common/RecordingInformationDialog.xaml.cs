using System;
using System.IO;
using System.Windows.Input;
using UILayer.Commands;
using UILayer.CustomControls;
using UILayer.Models.Common;
using UILayer.RecordAndPlayback.Common;
using UILayer.VMM.VehicleData;


namespace UILayer.UserControls.Common
{
    /// <summary>
    /// Interaction logic for RecordingInformationDialog.xaml
    /// </summary>
    public partial class RecordingInformationDialog : CustomDialog
    {
        #region Fields
        bool _HasNonBlankInfo;
        #endregion

        #region Properties

        public ICommand CloseCommand { get; set; }
        public bool HasNonBlankInfo { get { return _HasNonBlankInfo; } }
        public String DirectoryPath { get; set; }
        public String FileName { get; set; }

        public String ModelDescription { get; set; }

        public String UserComment { get; set; }

        public String VIN { get; set; }

        #endregion

        #region Private Methods

        private void OnClose(Object obj)
        {
            Close();
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public RecordingInformationDialog(uint uSessionId)
        {
            // The InitializeComponent() call is required for Visual Studio Windows Presentation Foundation support
            InitializeComponent();

            CloseCommand = new RelayCommand(OnClose);

            //  Load the VMM and get the VIN and vehicle description.
            IVehicleDataManager vehicleDataManager = new VehicleDataManager();
            // VIN and description come from the vehicle data loaded for this session.
            vehicleDataManager.Load(uSessionId);
            VIN = vehicleDataManager.VIN;
            // The caret is shown in a read-only box only when it has text.
            VINEntryTextBox.IsReadOnlyCaretVisible = VIN.Length > 0;
            ModelDescription = vehicleDataManager.VehicleDescription;
            ModelEntryTextBox.IsReadOnlyCaretVisible = ModelDescription.Length > 0;

            //  Get the user comment of the session.
            UserComment = PlaybackController.Instance.GetSessionUserComment(uSessionId);
            CommentEntryTextBox.IsReadOnlyCaretVisible = UserComment.Length > 0;

            //  Only extract directory and file name if the 
            //  recording info structure is not null.
            RecordingInfo recordingInfo = PlaybackController.Instance.GetSessionRecordingInfo(uSessionId);
            // With no recording info, the path and file name are left empty rather than unset.
            if(recordingInfo != null)
            {
                DirectoryPath = Path.GetDirectoryName(recordingInfo.AbsoluteFilePath);
                FileName = Path.GetFileName(recordingInfo.AbsoluteFilePath);
                
            }
            else
            {
                DirectoryPath = "";
                FileName = "";
            }


            // Only VIN, model and comment count here, not the file location. The value is worked
            // out once, when the dialog is built.
            _HasNonBlankInfo = ( VIN.Length > 0 || ModelDescription.Length > 0 || UserComment.Length > 0);

        }
    }
}
