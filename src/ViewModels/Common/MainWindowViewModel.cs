using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using UILayer.Commands;
using UILayer.Models.Common;
using UILayer.RecordAndPlayback.Common;
using UILayer.UserControls.Oscilloscope;
using UILayer.Utilities;
using UILayer.ViewModels.Oscilloscope;
using UILayer.Views;

namespace UILayer.ViewModels.Common
{
    /// <summary>
    /// View model of the main window: its tabs, its menu and whether its chrome is shown.
    /// </summary>
    public class MainWindowViewModel : PropertyChangedBase
    {
        private Visibility _fullScreenModeVisibility = Visibility.Visible;
        private TabItemViewModel _selectedTab;

        public MainWindowViewModel()
        {
            TabItems = new ObservableCollection<TabItemViewModel>();
            MenuCommand = new RelayCommand(p => OnMenuItem((MenuItems)p), p => CanRunMenuItem((MenuItems)p));
            CloseTabCommand = new RelayCommand(p => CloseTab((TabItemViewModel)p));
        }

        /// <summary>
        /// Collapsed while the window is in full-screen mode, which hides the menu and title bar.
        /// </summary>
        public Visibility FullScreenModeVisibility
        {
            get { return _fullScreenModeVisibility; }
            set { SetProperty(ref _fullScreenModeVisibility, value); }
        }

        /// <summary>
        /// The live tool's tab first, then a tab per open playback session.
        /// </summary>
        public ObservableCollection<TabItemViewModel> TabItems { get; private set; }

        public TabItemViewModel SelectedTab
        {
            get { return _selectedTab; }
            set { SetProperty(ref _selectedTab, value); }
        }

        /// <summary>
        /// Runs the menu item given as parameter.
        /// </summary>
        public ICommand MenuCommand { get; private set; }

        /// <summary>
        /// Closes the playback tab given as parameter and its session.
        /// </summary>
        public ICommand CloseTabCommand { get; private set; }

        /// <summary>
        /// Opens a tab for a playback session the library has opened, and selects it.
        /// </summary>
        public void OpenPlaybackTab(uint sessionId, uint ownerId, bool isTempSession)
        {
            PlaybackScopeViewportViewModel viewport = new PlaybackScopeViewportViewModel(App.Instance.MessengerInstance, sessionId) { IsTempSession = isTempSession };
            RecordingInfo recordingInfo = PlaybackController.Instance.GetSessionRecordingInfo(sessionId);

            TabItemViewModel tab = new TabItemViewModel(Visibility.Visible, sessionId, ownerId)
            {
                TempSessionId = isTempSession ? sessionId : 0,
                TabHeader = recordingInfo == null ? sessionId.ToString() : Path.GetFileName(recordingInfo.AbsoluteFilePath),
                ViewPort = new PlaybackScopeViewportView { DataContext = viewport },
                ViewToolBar = viewport.ViewToolBar,
                ConfigurationPaneContent = viewport.ConfigurationPaneContent
            };
            TabItems.Add(tab);
            SelectedTab = tab;
        }

        private void CloseTab(TabItemViewModel tab)
        {
            PlaybackScopeViewportViewModel viewport = (PlaybackScopeViewportViewModel)tab.ViewPort.DataContext;
            viewport.Stop();
            viewport.Dispose();
            TabItems.Remove(tab);
        }

        private bool CanRunMenuItem(MenuItems item)
        {
            switch (item)
            {
                case MenuItems.FileSave:
                    return SelectedTab != null && SelectedTab.TempSessionId != 0;
                case MenuItems.FileSelectArbitraryWaveform:
                    return SelectedTab != null && SelectedTab.CanSelectArbitraryWaveform;
                case MenuItems.FileSaveAsArbitrary:
                    return SelectedTab != null && SelectedTab.CanSaveAsArbitraryWaveform;
                case MenuItems.FileSaveAsReferenceWaveform:
                    return SelectedTab != null && SelectedTab.CanSaveAsReferenceWaveform;
                default:
                    return true;
            }
        }

        private void OnMenuItem(MenuItems item)
        {
            switch (item)
            {
                case MenuItems.FileSave:
                    SaveRecording(SelectedTab);
                    break;
                case MenuItems.FileSelectArbitraryWaveform:
                    SelectedTab.SelectArbitraryWaveform();
                    break;
                case MenuItems.FileSaveAsArbitrary:
                    SelectedTab.SaveAsArbitraryWaveform();
                    break;
                case MenuItems.FileSaveAsReferenceWaveform:
                    SelectedTab.SaveAsReferenceWaveform();
                    break;
                case MenuItems.FileExit:
                    Tools.GetMainWindow().Close();
                    break;
                case MenuItems.HelpAboutNGVMM:
                    new AboutDialog().ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// Asks where to save the recording a temporary playback tab shows, and saves it there
        /// with the vehicle and comment given; cancelling discards the recording.
        /// </summary>
        private void SaveRecording(TabItemViewModel tab)
        {
            SaveRecordingViewModel saveRecording = new SaveRecordingViewModel(tab.OwnerId);
            saveRecording.OnSaved = filePath =>
            {
                RecordingManager.Instance.SaveRecording(filePath, saveRecording.VIN, saveRecording.Model, saveRecording.Comments);
                tab.TempSessionId = 0;
            };
            saveRecording.OnCanceled = ownerId => RecordingManager.Instance.CancelRecording(ownerId);
            saveRecording.OpenCommand.Execute(null);

            new SaveRecordingDialog { DataContext = saveRecording }.ShowDialog();
        }
    }
}
