/*
 * Collects a target folder, file name, vehicle details and comments for saving one tool's
 * recording, then hands the full path to the OnSaved callback. The constructor wires the commands
 * and decides from the live vehicle data whether VIN and model entry are locked. OnSave trims and
 * validates the name through IsValidFile, asks before overwriting, calls OnSaved and closes the
 * window passed as the command parameter. _saveFired links OnSave and OnCancel with OnClose, so
 * closing after a save or cancel does not report a second cancel. The default folder is static and
 * shared, so a folder chosen in one dialog becomes the start folder of the next.
 */
using System;
using System.Collections.Generic;
using UILayer.Commands;
using UILayer.Utilities;
using UILayer.ModalDialogs;

using System.Windows.Input;
using UILayer.VMM.Common;
using UILayer.Models.Common;
using UILayer.Constants;
using System.Windows;
using UILayer.VMM.VehicleData;
using System.IO;
using System.Windows.Forms;

namespace UILayer.ViewModels.Common
{
    public class SaveRecordingViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Starts as a folder under the common application data folder; OnBrowse replaces it with
        /// the last chosen folder for all later instances.
        /// </summary>
        private static string _defaultDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+ "\\Ixdalin\\VMS";
        private bool _saveFired;
        /// <summary>
        /// A dot is put in front of this wherever a file name is built. The field is static, so
        /// setting Extension changes it for every instance.
        /// </summary>
        private static string _extn = StringConstants.RecordedFileExtension;

        private string _DirectoryPath;

        public string Extension
        {
            get { return _extn; }
            set { _extn = value; }
        }

        public uint OwnerID { get; set; } = 0;

        /// <summary>
        /// Directory path to save the file
        /// </summary>
        public string DirectoryPath
        {
            get { return _DirectoryPath; }
            set { SetProperty(ref _DirectoryPath , value); }
        }

        /// <summary>
        /// File name 
        /// </summary>
        private string _FileName;

        public string FileName
        {
            get { return _FileName; }
            set { SetProperty(ref _FileName, value); }
        }

        public string FullFilePath { get; set; }

        /// <summary>
        /// To validate the input values
        /// </summary>
        /// <param name="errorText"></param>
        /// <returns></returns>
        private bool IsValidFile(out string errorText)
        {
            // Checks run in order and stop at the first failure: an empty folder or name or
            // invalid file name characters, then a reserved name, then a full path over
            // NumericConstants.MaxRecordedFilename, then a file the native playback controller
            // reports as open. errorText holds the localized message of the failing check and is
            // empty on success.
            bool bRet = true;
            errorText = string.Empty;
            if (String.IsNullOrEmpty(this.DirectoryPath) ||
                String.IsNullOrEmpty(this.FileName) || 
                FileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)  
            {
                bRet = false;
                errorText = ResourceHelper.GetValueOrDefault<string>("SaveFile.InvalidFileName.Error.Text");
            }
            else if (FileName.ToLower().Trim() == "temp" || FileName.ToLower().Trim() == "temp." + _extn)
            {
                // The reserved-name test ignores case and surrounding spaces, so " Temp " and
                // "TEMP." followed by the extension are both refused.
                bRet = false;
                errorText = ResourceHelper.GetValueOrDefault<string>("SaveFile.FileName.Error.Text");
            }
            else
            {
                // Appends the extension only when it is missing, ignoring case: for an extension
                // abc, "run1" becomes "run1.abc" and "run1.ABC" is kept as is.
                string sExt = '.' + _extn;
                string fileName = this.FileName;
                if (!this.FileName.EndsWith(sExt, StringComparison.CurrentCultureIgnoreCase))
                {

                    fileName = this.FileName + sExt;
                }
                string sFilePath = Path.Combine(this.DirectoryPath, fileName);

                // The limit applies to the combined folder and name, not to the name alone.
                if(sFilePath.Length > NumericConstants.MaxRecordedFilename)
                {
                    bRet = false;
                    errorText = ResourceHelper.GetValueOrDefault<string>("SaveFile.FileLength.Error.Text");
                    return bRet;
                }

                bool isOpen = false;
                // Asks the native playback controller whether this exact path is currently open;
                // an open file fails validation.
                NativeMethods.VMMPlaybackController_IsFileAlreadyOpen(sFilePath, out  isOpen);
                
                if (isOpen)
                {
                    bRet = false;
                    errorText = ResourceHelper.GetValueOrDefault<string>("SaveFile.AlreadyOpened.Error.Text");               
                }
            }
            return bRet;
        }
       
        public ICommand OpenCommand { get; set; }

        public ICommand BrowseCommand { get; set; }

        public ICommand SaveCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        public ICommand CloseCommand { get; set; }

        //constructor initializes all Commands
        public SaveRecordingViewModel(uint ownerID)
        {
            this.OpenCommand = new RelayCommand(this.OnOpen);
            this.BrowseCommand = new RelayCommand(this.OnBrowse);
            this.SaveCommand = new RelayCommand(this.OnSave);
            this.CancelCommand = new RelayCommand(this.OnCancel);
            this.CloseCommand = new RelayCommand(this.OnClose);

            OwnerID = ownerID;

            IVehicleDataManager vehicleDataManager = VehicleDataManager.LiveVehicleDataManager;
            VIN = vehicleDataManager.VIN;

            bool isVINEntryEnabled, isModelEntryEnabled;
            if (ownerID == (uint)Enums.ToolType.eVIBRATION_ANALYZER) //for this tool VIN and Model are cache, for any other tool just make the entry boxes enabled.
            {
                bool isValidVIN = false;
                if (VIN.Length > 0)
                {
                    // A VIN ending in "-" counts as invalid and is cleared: "ABC-" becomes empty
                    // and VIN entry is enabled, while "ABC123" is kept and its entry is disabled.
                    isValidVIN = VIN.LastIndexOf("-") != VIN.Length - 1;
                    
                    if (!isValidVIN)
                    {
                        VIN = "";
                    }
                }
               
                // The else branch is reached only with a VIN that survived the check above, so it
                // always disables entry.
                if (VIN.Length == 0) //Don't have a valid VIN
                {
                    isVINEntryEnabled = true;
                }
                else
                {
                    isVINEntryEnabled = !isValidVIN;
                }

                Model = vehicleDataManager.VehicleDescription;
                // Model entry is enabled only when the vehicle description is empty.
                isModelEntryEnabled = Model.Length == 0;
            }
            else
            {
                isVINEntryEnabled = isModelEntryEnabled = true; 
            }

            // The properties hold the inverse of the enabled flags.
            IsVINEntryDisabled = !isVINEntryEnabled;
            IsModelEntryDisabled = !isModelEntryEnabled;
        }

        /// <summary>
        /// A cancel is reported here only when neither save nor cancel already ran for this dialog.
        /// The flag is then cleared so the next close starts fresh.
        /// </summary>
        private void OnClose(object obj)
        {
            if (!_saveFired && OnCanceled != null)
            {
                OnCanceled(OwnerID);
            }
            _saveFired = false;
        }

        private void OnCancel(object obj)
        {
            // Without an OnCanceled handler nothing happens, not even closing. The flag is raised
            // before the window closes so OnClose does not report the cancel again. obj must be
            // the Window.
            if (OnCanceled != null)
            {
                OnCanceled(OwnerID);
                _saveFired = true;
                ((Window)obj).Close();
            }
        }

        /// <summary>
        /// When OnSaved is null, OnSave stops after validation and neither saves nor closes.
        /// </summary>
        public Action<string> OnSaved;
        public Action<uint> OnCanceled;

        private void OnSave(object obj)
        {
            string errorText = string.Empty;

            // Trimmed before validation so the stored name, the reserved-name check and the final
            // path all use the same text.
            if (!string.IsNullOrEmpty(FileName))
            {
                FileName = FileName.Trim();
            }
            if (!IsValidFile(out errorText))
            {
                MessageDialog.Instance.Show(errorText, MessageDialogButton.Ok, MessageDialogType.Error);
                return;
            }

            if (OnSaved != null)
            {
               // Builds the same path that IsValidFile just checked.
               string sExt = '.' + _extn;
               string fileName = this.FileName;
               if (!this.FileName.EndsWith(sExt, StringComparison.CurrentCultureIgnoreCase))
               {
                
                   fileName = this.FileName + sExt;
               }

                this.FullFilePath = Path.Combine(this.DirectoryPath, fileName);

                // An existing file is replaced only after the user answers OK; any other answer
                // leaves the dialog open.
                if (File.Exists(FullFilePath))
                {
                    if (MessageDialog.Instance.Show(ResourceHelper.GetValueOrDefault<string>("SaveFile.FileAlreadyExist.Error"), MessageDialogButton.OkCancel, MessageDialogType.Error) != MessageDialogResult.Ok)
                    {
                        return;
                    }
                }

                this.OnSaved(FullFilePath);
                // Raised so that OnClose does not report a cancel for this close.
                _saveFired = true;
                ((Window)obj).Close();
            }
        }

        private void OnBrowse(object obj)
        {
            // Opens at the last chosen folder; on OK the choice becomes both DirectoryPath and the
            // shared default.
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
            {
                folderDialog.SelectedPath = _defaultDirectoryPath;

                if (folderDialog.ShowDialog() == DialogResult.OK)
                {
                    _defaultDirectoryPath = DirectoryPath = folderDialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Record Vehicle entry
        /// </summary>

        private string _VIN;

        public string VIN
        {
            get { return _VIN; }
            set { SetProperty(ref _VIN , value); }
        }

        private bool _IsVINEntryDisabled;

        public bool IsVINEntryDisabled
        {
            get { return _IsVINEntryDisabled; }
            set { SetProperty(ref _IsVINEntryDisabled , value); }
        }

        private string _Model;

        public string Model
        {
            get { return _Model; }
            set { SetProperty(ref _Model , value); }
        }

        private bool _IsModelEntryDisabled;

        public bool IsModelEntryDisabled
        {
            get { return _IsModelEntryDisabled; }
            set { SetProperty(ref _IsModelEntryDisabled , value); }
        }

        private string _Comments;

        public string Comments
        {
            get { return _Comments; }
            set { SetProperty(ref _Comments , value); }
        }

        //Private methods
        private void OnOpen(object obj)
        {
            // Resets the folder to the shared default whenever OpenCommand runs, so a path typed
            // earlier is kept only if it was chosen with Browse.
            this.DirectoryPath = _defaultDirectoryPath;
            LoadVehicleDetails();
           
        }

        
        private void LoadVehicleDetails()
        {
            
        }

    }
}
