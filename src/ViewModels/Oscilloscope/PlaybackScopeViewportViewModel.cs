using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using UILayer.Commands;
using UILayer.Enums;
using UILayer.Models;
using UILayer.Models.Common;
using UILayer.RecordAndPlayback.Common;
using UILayer.UserControls.Common;
using UILayer.UserControls.Oscilloscope;
using UILayer.ViewModels.Common;
using UILayer.VMM.Common;
using UILayer.VMM.Oscilloscope;

namespace UILayer.ViewModels.Oscilloscope
{
    /// <summary>
    /// The viewport of a playback tab: mini images of the recording's first blocks, the frame of
    /// the selected block and its zoomed part, the recording's settings, and the waveform actions
    /// of the File menu.
    /// </summary>
    public class PlaybackScopeViewportViewModel : BaseViewPortChartViewModel
    {
        /// <summary>
        /// How many blocks get a mini image.
        /// </summary>
        private const ulong MiniImageCount = 10;

        private readonly GeneralTimelineDataRetrieval _timelineDataRetrieval;
        private readonly string _token;
        private RecordingInfo _recordingInfo;
        private uint _channelBitMask;

        private KeyValuePair<ulong, List<LiveScopeData>>? _selectedMiniImage;
        private List<LiveScopeData> _currentFrame;
        private List<LiveScopeData> _zoomFrame;
        private LiveScopeData _selectedChannel;
        private ulong _currentBlockId;
        private float _currentSamplingPeriod;
        private bool _isZoomApplied;
        private uint _zoomStartIndex;
        private uint _zoomEndIndex;

        /// <summary>
        /// The part of a frame chosen for the arbitrary waveform: block, channel (0..3) and time
        /// range in microseconds.
        /// </summary>
        private Tuple<ulong, uint, ulong, ulong> _arbitraryWaveformSelection;

        public PlaybackScopeViewportViewModel(IMessenger messenger, uint sessionId) : base(messenger, ToolType.eOSCILLOSCOPE, sessionId)
        {
            _token = "Playback" + sessionId;
            MiniImages = new ObservableCollection<KeyValuePair<ulong, List<LiveScopeData>>>();
            ShowRecordingInformationCommand = new RelayCommand(p => ShowRecordingInformation());

            _timelineDataRetrieval = new GeneralTimelineDataRetrieval(sessionId)
            {
                SendMiniImageData = OnMiniImageData,
                SetSelectedItem = OnMiniImagesLoaded,
                SendDataToPlaybackView = OnFrameData,
                SendZoomData = OnZoomData
            };
            ViewToolBar.DataContext = new ToolbarBaseViewModel(false);

            Configure();
            Load();
        }

        public PlaybackDivisionViewModel Division { get; private set; }

        public RecordSettingsViewModel RecordSettings { get; private set; }

        public ObservableCollection<KeyValuePair<ulong, List<LiveScopeData>>> MiniImages { get; private set; }

        /// <summary>
        /// The block whose frame is shown.
        /// </summary>
        public KeyValuePair<ulong, List<LiveScopeData>>? SelectedMiniImage
        {
            get { return _selectedMiniImage; }
            set { SetProperty(ref _selectedMiniImage, value, x => Start()); }
        }

        public List<LiveScopeData> CurrentFrame
        {
            get { return _currentFrame; }
            private set { SetProperty(ref _currentFrame, value); }
        }

        public List<LiveScopeData> ZoomFrame
        {
            get { return _zoomFrame; }
            private set { SetProperty(ref _zoomFrame, value); }
        }

        /// <summary>
        /// The channel of the frame the waveform actions take.
        /// </summary>
        public LiveScopeData SelectedChannel
        {
            get { return _selectedChannel; }
            set { SetProperty(ref _selectedChannel, value); }
        }

        public bool IsZoomApplied
        {
            get { return _isZoomApplied; }
            set { SetProperty(ref _isZoomApplied, value, x => ApplyZoom()); }
        }

        /// <summary>
        /// First sample of the frame the zoom shows.
        /// </summary>
        public uint ZoomStartIndex
        {
            get { return _zoomStartIndex; }
            set { SetProperty(ref _zoomStartIndex, value, x => ApplyZoom()); }
        }

        /// <summary>
        /// Last sample of the frame the zoom shows.
        /// </summary>
        public uint ZoomEndIndex
        {
            get { return _zoomEndIndex; }
            set { SetProperty(ref _zoomEndIndex, value, x => ApplyZoom()); }
        }

        public ICommand ShowRecordingInformationCommand { get; private set; }

        public bool CanSelectArbitraryWaveform
        {
            get { return SelectedChannel != null; }
        }

        /// <summary>
        /// Takes the selected channel over the whole frame shown as the arbitrary waveform.
        /// </summary>
        public void SelectArbitraryWaveform()
        {
            ulong frameMicroseconds = (ulong)(SelectedChannel.uSampleCountPerChannel * (double)_currentSamplingPeriod * 1e6);
            _arbitraryWaveformSelection = Tuple.Create(_currentBlockId, (uint)(SelectedChannel.ChannelID - 1), 0UL, frameMicroseconds);
        }

        public bool CanSaveAsArbitraryWaveform
        {
            get { return _arbitraryWaveformSelection != null; }
        }

        public void SaveAsArbitraryWaveform()
        {
            string filePath = AskSaveFilePath();
            if (filePath == null)
                return;

            NativeMethods.VMMPlaybackController_Scope_SaveArbitraryWaveform(filePath, SessionId, _arbitraryWaveformSelection.Item1,
                (uint)ChannelType.CHANNEL_TYPE_STANDARD, _arbitraryWaveformSelection.Item2, _arbitraryWaveformSelection.Item2,
                (uint)ChannelCombination.COMBINATION_UNDEFINED, _arbitraryWaveformSelection.Item3, _arbitraryWaveformSelection.Item4);
        }

        /// <summary>
        /// A frame is shown and the library allows saving reference waveforms.
        /// </summary>
        public bool CanSaveAsReferenceWaveform
        {
            get
            {
                if (CurrentFrame == null)
                    return false;

                uint saveEnabled;
                NativeMethods.VMMController_Scope_ReferenceWaveforms_GetSaveEnabled(out saveEnabled);
                return saveEnabled != 0;
            }
        }

        public void SaveAsReferenceWaveform()
        {
            string filePath = AskSaveFilePath();
            if (filePath != null)
                NativeMethods.VMMPlaybackController_Scope_SaveReferenceWaveform(filePath, SessionId, _channelBitMask, _currentBlockId);
        }

        /// <summary>
        /// Reads the recording, its scope configuration and its recorded channels, and fills the
        /// configuration pane with them.
        /// </summary>
        protected override void Configure()
        {
            _recordingInfo = PlaybackController.Instance.GetSessionRecordingInfo(SessionId) ?? new RecordingInfo { Settings = new RecordSetting() };
            _channelBitMask = 0;
            for (uint channel = 0; channel < 4; channel++)
            {
                if (IsChannelRecorded(channel))
                    _channelBitMask |= 1u << (int)channel;
            }

            Division = new PlaybackDivisionViewModel(_token, SessionId, ScopeConfiguration.Load(SessionId));
            RecordSettings = new RecordSettingsViewModel(_token, _recordingInfo.Settings, _recordingInfo.OwnerId, false) { IsRecordingSettingEnabled = false };
            ConfigurationPaneContent.ConfigItemGroups.Add(new ConfigItemGroupModel { Id = 0, ConfigurationItems = new[] { new PlaybackSettingsView { DataContext = this } } });
        }

        /// <summary>
        /// Has the library load the first blocks and makes a mini image of each.
        /// </summary>
        protected override void Load()
        {
            _timelineDataRetrieval.InstallDataBlockLoadedCallback();

            ulong count = Math.Min(MiniImageCount, _recordingInfo.BlockCount);
            if (count == 0)
                return;

            _timelineDataRetrieval.firstMiniImageDataBlockSeqNo = _recordingInfo.FirstBlockId;
            _timelineDataRetrieval.LoadMiniImagesForindex(_recordingInfo.FirstBlockId, (uint)count, _channelBitMask);
        }

        /// <summary>
        /// Shows the frame of the selected block.
        /// </summary>
        protected override void Start()
        {
            if (SelectedMiniImage.HasValue)
                _timelineDataRetrieval.GetDataBlockForPlaybackView(_channelBitMask, SelectedMiniImage.Value.Key);
        }

        /// <summary>
        /// Closes the playback session.
        /// </summary>
        public override void Stop()
        {
            PlaybackController.Instance.ClosePlaybackSession(SessionId);
        }

        protected override void LanguageChangedReceived()
        {
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// A recording is not recorded again.
        /// </summary>
        protected override void OnViewToolBarLoaded()
        {
            ViewToolBar.IsStartRecordingEnabled = false;
        }

        private bool IsChannelRecorded(uint channel)
        {
            uint enabled, owner, measurementType, autoRange, coupling, filter, invert, color, acquireMode, probeRequired, voltageType;
            ulong valuePerDivision, hardwareScale, scopeFilter;
            long rangeMinimum, rangeMaximum;
            float displayOffset;
            bool sharedWithSigGen;
            NativeMethods.VMMPlaybackController_GetStandardChannelConfiguration(SessionId, channel, out enabled, out owner, out measurementType,
                out valuePerDivision, out rangeMinimum, out rangeMaximum, out autoRange, out coupling, out filter, out invert, out color,
                out hardwareScale, out scopeFilter, out acquireMode, out probeRequired, out voltageType, out displayOffset, out sharedWithSigGen);
            return enabled != 0;
        }

        private void ApplyZoom()
        {
            if (IsZoomApplied && ZoomEndIndex > ZoomStartIndex)
                _timelineDataRetrieval.SetZoomIndices(ZoomStartIndex, ZoomEndIndex);
            else
                _timelineDataRetrieval.SetZoomOnOff(false);
            Start();
        }

        private void ShowRecordingInformation()
        {
            RecordingInformationDialog dialog = new RecordingInformationDialog(SessionId);
            dialog.DataContext = dialog;
            dialog.ShowDialog();
        }

        private static string AskSaveFilePath()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }

        private void OnMiniImageData(List<LiveScopeData> traces, ulong blockId, ulong firstImageIndex)
        {
            RunOnUIThread(() => MiniImages.Add(new KeyValuePair<ulong, List<LiveScopeData>>(blockId, traces)));
        }

        private void OnMiniImagesLoaded()
        {
            RunOnUIThread(() => SelectedMiniImage = MiniImages.Count > 0 ? MiniImages[0] : (KeyValuePair<ulong, List<LiveScopeData>>?)null);
        }

        private void OnFrameData(ulong blockId, TriggerModes triggerMode, ulong triggerSampleOffset, float samplingPeriod, uint samplingFrequency, List<LiveScopeData> traces)
        {
            _currentBlockId = blockId;
            _currentSamplingPeriod = samplingPeriod;
            CurrentFrame = traces;
            SelectedChannel = traces.FirstOrDefault();
            if (!IsZoomApplied)
                ZoomFrame = null;
        }

        private void OnZoomData(List<LiveScopeData> traces)
        {
            ZoomFrame = traces;
        }

        private static void RunOnUIThread(Action action)
        {
            if (Application.Current != null)
                Application.Current.Dispatcher.BeginInvoke(action);
        }
    }
}
