/*
 * Drives one playback tab through a token, "Playback" plus the session id, that scopes its
 * messenger traffic. The constructor builds the cursors and a timeline retrieval with four
 * callbacks, then calls Configure, which reads the recording and sends a ChannelEnabled message
 * per recorded channel, then Load. Load asks for up to ten mini images. When they have arrived the
 * first is selected, which runs Start to request that block's frame. OnFrameData stores the block
 * id, sampling period and traces that the cursor readings and the waveform saves use. Zoom changes
 * call ApplyZoom, which sets the retrieval's zoom and requests the frame again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;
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
    /// the selected block and its zoomed part, the cursor readings, the recording's settings, and
    /// the waveform actions of the File menu.
    /// </summary>
    public class PlaybackScopeViewportViewModel : BaseViewPortChartViewModel
    {
        /// <summary>
        /// How many blocks get a mini image.
        /// </summary>
        private const ulong MiniImageCount = 10;

        /// <summary>
        /// Carries every data request of this tab and calls back through the four delegates set in
        /// the constructor.
        /// </summary>
        private readonly GeneralTimelineDataRetrieval _timelineDataRetrieval;
        /// <summary>
        /// Messenger token that keeps this tab's events apart from those of other playback tabs.
        /// </summary>
        private readonly string _token;
        private RecordingInfo _recordingInfo;
        /// <summary>
        /// Bit n is set when channel n was recorded. For example, channels 0 and 2 give 0b101 = 5.
        /// Built in Configure and passed to every block request and to the reference waveform save.
        /// </summary>
        private uint _channelBitMask;

        private KeyValuePair<ulong, List<LiveScopeData>>? _selectedMiniImage;
        private List<LiveScopeData> _currentFrame;
        private List<LiveScopeData> _zoomFrame;
        private LiveScopeData _selectedChannel;
        /// <summary>
        /// Block id and sampling period of the frame last received; SelectArbitraryWaveform,
        /// SaveAsReferenceWaveform and the cursor times read them.
        /// </summary>
        private ulong _currentBlockId;
        private float _currentSamplingPeriod;
        private bool _isZoomApplied;
        private uint _zoomStartIndex;
        private uint _zoomEndIndex;
        private uint _cursorAPosition;
        private uint _cursorBPosition;
        private uint _frameSampleCount;

        /// <summary>
        /// The part of a frame chosen for the arbitrary waveform: block, channel (0..3) and time
        /// range in microseconds.
        /// </summary>
        private Tuple<ulong, uint, ulong, ulong> _arbitraryWaveformSelection;

        public PlaybackScopeViewportViewModel(IMessenger messenger, uint sessionId) : base(messenger, ToolType.eOSCILLOSCOPE, sessionId)
        {
            // Built from the session id, so each playback session gets its own token.
            _token = "Playback" + sessionId;
            MiniImages = new ObservableCollection<KeyValuePair<ulong, List<LiveScopeData>>>();
            ShowRecordingInformationCommand = new RelayCommand(p => ShowRecordingInformation());
            Cursors = new ScopeCursorViewModel(_token);
            // The registration uses the token, so only this tab's cursor events arrive here.
            MessengerInstance.Register<MessengerEvent>(this, _token, OnCursorEvent);

            // The mini image callbacks fill and then select MiniImages; the frame and zoom
            // callbacks set CurrentFrame and ZoomFrame.
            _timelineDataRetrieval = new GeneralTimelineDataRetrieval(sessionId)
            {
                SendMiniImageData = OnMiniImageData,
                SetSelectedItem = OnMiniImagesLoaded,
                SendDataToPlaybackView = OnFrameData,
                SendZoomData = OnZoomData
            };
            // A playback tab's toolbar hides the speaker.
            ViewToolBar.DataContext = new ToolbarBaseViewModel(false) { IsSpeakerVisible = false };

            // Configure must run first: Load reads _recordingInfo and _channelBitMask, which
            // Configure sets.
            Configure();
            Load();
        }

        public PlaybackDivisionViewModel Division { get; private set; }

        public RecordSettingsViewModel RecordSettings { get; private set; }

        public ScopeCursorViewModel Cursors { get; private set; }

        public ObservableCollection<KeyValuePair<ulong, List<LiveScopeData>>> MiniImages { get; private set; }

        /// <summary>
        /// The block whose frame is shown.
        /// </summary>
        public KeyValuePair<ulong, List<LiveScopeData>>? SelectedMiniImage
        {
            get { return _selectedMiniImage; }
            // Choosing a block calls Start, which requests that block's frame.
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
            // Turning zoom on or off, or moving either zoom bound, applies the zoom and requests
            // the frame again.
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

        /// <summary>
        /// Samples per channel of the frame shown.
        /// </summary>
        public uint FrameSampleCount
        {
            get { return _frameSampleCount; }
            private set { SetProperty(ref _frameSampleCount, value); }
        }

        /// <summary>
        /// The sample of the frame cursor A is on.
        /// </summary>
        public uint CursorAPosition
        {
            get { return _cursorAPosition; }
            // Moving either cursor resends the cursor readings.
            set { SetProperty(ref _cursorAPosition, value, x => SendCursorValues()); }
        }

        /// <summary>
        /// The sample of the frame cursor B is on.
        /// </summary>
        public uint CursorBPosition
        {
            get { return _cursorBPosition; }
            set { SetProperty(ref _cursorBPosition, value, x => SendCursorValues()); }
        }

        public ICommand ShowRecordingInformationCommand { get; private set; }

        public bool CanSelectArbitraryWaveform
        {
            // SelectArbitraryWaveform reads SelectedChannel without a null check, so it must be
            // called only while this is true.
            get { return SelectedChannel != null; }
        }

        /// <summary>
        /// Takes the selected channel between the time cursors as the arbitrary waveform, or over
        /// the whole frame shown while the cursors are on the same sample.
        /// </summary>
        public void SelectArbitraryWaveform()
        {
            // Cursor X values are multiplied by 1e6, and taking the min and max makes the order of
            // the cursors irrelevant. For example, A = 0.002 and B = 0.0005 give 500 to 2000 µs.
            ulong startMicroseconds = (ulong)(Math.Min(Cursors.XAxisAValue, Cursors.XAxisBValue) * 1e6);
            ulong endMicroseconds = (ulong)(Math.Max(Cursors.XAxisAValue, Cursors.XAxisBValue) * 1e6);
            // With no gap between the cursors, the range covers the whole frame: samples times
            // sampling period times 1e6. For example, 1000 samples at 0.000001 give 0 to 1000 µs.
            if (Cursors.XAxisDeltaValue <= 0)
            {
                startMicroseconds = 0;
                endMicroseconds = (ulong)(SelectedChannel.uSampleCountPerChannel * (double)_currentSamplingPeriod * 1e6);
            }
            // The channel's 1-based ChannelID becomes the 0-based channel stored in the selection.
            _arbitraryWaveformSelection = Tuple.Create(_currentBlockId, (uint)(SelectedChannel.ChannelID - 1), startMicroseconds, endMicroseconds);
        }

        public bool CanSaveAsArbitraryWaveform
        {
            // SaveAsArbitraryWaveform reads the selection without a null check, so it relies on
            // this guard.
            get { return _arbitraryWaveformSelection != null; }
        }

        public void SaveAsArbitraryWaveform()
        {
            string filePath = AskSaveFilePath();
            // A cancelled dialog saves nothing.
            if (filePath == null)
                return;

            // The stored block, channel and microsecond range are passed with the standard channel
            // type and no channel combination; the channel index fills both channel arguments.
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
                // Without a frame there is no block to save, whatever the library allows.
                if (CurrentFrame == null)
                    return false;

                uint saveEnabled;
                NativeMethods.VMMController_Scope_ReferenceWaveforms_GetSaveEnabled(out saveEnabled);
                // The library reports the permission as a number, and any non-zero value allows
                // the save.
                return saveEnabled != 0;
            }
        }

        public void SaveAsReferenceWaveform()
        {
            string filePath = AskSaveFilePath();
            // The whole block is saved with every recorded channel in _channelBitMask.
            if (filePath != null)
                NativeMethods.VMMPlaybackController_Scope_SaveReferenceWaveform(filePath, SessionId, _channelBitMask, _currentBlockId);
        }

        /// <summary>
        /// Reads the recording, its scope configuration and its recorded channels, gives each
        /// recorded channel its cursors, and fills the configuration pane.
        /// </summary>
        protected override void Configure()
        {
            // A session without recording info falls back to empty info with default settings.
            _recordingInfo = PlaybackController.Instance.GetSessionRecordingInfo(SessionId) ?? new RecordingInfo { Settings = new RecordSetting() };
            _channelBitMask = 0;
            // Only channels 0..3 are checked.
            for (uint channel = 0; channel < 4; channel++)
            {
                ChannelMeasurementType measurementType;
                uint color;
                if (!IsChannelRecorded(channel, out measurementType, out color))
                    continue;

                _channelBitMask |= 1u << (int)channel;
                // One ChannelEnabled message per recorded channel, with a 1-based id, a scale that
                // carries only the unit, and the color as "#AARRGGBB". For example, 0xFF00FF00
                // gives "#FF00FF00".
                dynamic channelEnabled = new ExpandoObject();
                channelEnabled.IsChannelEnabled = true;
                channelEnabled.ChannelID = (int)channel + 1;
                channelEnabled.SelectedScale = new Scale { UnitType = UnitOf(measurementType) };
                channelEnabled.ConnectionProbeColor = "#" + color.ToString("X8");
                // Sent under this tab's token before Division and RecordSettings are built.
                MessengerInstance.Send(new MessengerEvent { Type = MessengerType.ChannelEnabled, Data = channelEnabled }, _token);
            }

            // Division starts from the scope configuration stored for this session.
            Division = new PlaybackDivisionViewModel(_token, SessionId, ScopeConfiguration.Load(SessionId));
            // The recording's settings are shown but cannot be changed.
            RecordSettings = new RecordSettingsViewModel(_token, _recordingInfo.Settings, _recordingInfo.OwnerId, false) { IsRecordingSettingEnabled = false };
            ConfigurationPaneContent.ConfigItemGroups.Add(new ConfigItemGroupModel { Id = 0, ConfigurationItems = new[] { new PlaybackSettingsView { DataContext = this } } });
        }

        /// <summary>
        /// Has the library load the first blocks and makes a mini image of each.
        /// </summary>
        protected override void Load()
        {
            // The block-loaded callback is installed before any block is requested.
            _timelineDataRetrieval.InstallDataBlockLoadedCallback();

            // At most ten blocks get mini images. For example, a recording of 4 blocks gives 4
            // images and one of 25 gives 10; with none, nothing is requested.
            ulong count = Math.Min(MiniImageCount, _recordingInfo.BlockCount);
            if (count == 0)
                return;

            _timelineDataRetrieval.firstMiniImageDataBlockSeqNo = _recordingInfo.FirstBlockId;
            // Mini images start at the recording's first block and cover only the recorded
            // channels.
            _timelineDataRetrieval.LoadMiniImagesForindex(_recordingInfo.FirstBlockId, (uint)count, _channelBitMask);
        }

        /// <summary>
        /// Shows the frame of the selected block.
        /// </summary>
        protected override void Start()
        {
            // Without a selected block nothing is requested.
            if (SelectedMiniImage.HasValue)
                _timelineDataRetrieval.GetDataBlockForPlaybackView(_channelBitMask, SelectedMiniImage.Value.Key);
        }

        /// <summary>
        /// Closes the playback session.
        /// </summary>
        public override void Stop()
        {
            // Stopping the tab ends its playback session.
            PlaybackController.Instance.ClosePlaybackSession(SessionId);
        }

        protected override void LanguageChangedReceived()
        {
            // An empty property name tells WPF bindings that every property has changed, so all
            // localized text is read again.
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// A recording is not recorded again.
        /// </summary>
        protected override void OnViewToolBarLoaded()
        {
            // The start-recording button stays disabled for a playback tab.
            ViewToolBar.IsStartRecordingEnabled = false;
        }

        /// <summary>
        /// Whether the channel was recorded, with what it measured and its color (ARGB).
        /// </summary>
        private bool IsChannelRecorded(uint channel, out ChannelMeasurementType measurementType, out uint color)
        {
            uint enabled, owner, type, autoRange, coupling, filter, invert, acquireMode, probeRequired, voltageType;
            ulong valuePerDivision, hardwareScale, scopeFilter;
            long rangeMinimum, rangeMaximum;
            float displayOffset;
            bool sharedWithSigGen;
            // Most outputs are discarded; only the enabled flag, the measurement type and the
            // color are used.
            NativeMethods.VMMPlaybackController_GetStandardChannelConfiguration(SessionId, channel, out enabled, out owner, out type,
                out valuePerDivision, out rangeMinimum, out rangeMaximum, out autoRange, out coupling, out filter, out invert, out color,
                out hardwareScale, out scopeFilter, out acquireMode, out probeRequired, out voltageType, out displayOffset, out sharedWithSigGen);
            measurementType = (ChannelMeasurementType)type;
            // Any non-zero enabled value counts as recorded.
            return enabled != 0;
        }

        private static MeasurementUnitType UnitOf(ChannelMeasurementType measurementType)
        {
            // Several measurement types share a unit; types not listed get Undefined.
            switch (measurementType)
            {
                case ChannelMeasurementType.MEASUREMENT_TYPE_VOLTAGE:
                case ChannelMeasurementType.MEASUREMENT_TYPE_VOLTAGE_PHOTOTACH:
                    return MeasurementUnitType.V;
                case ChannelMeasurementType.MEASUREMENT_TYPE_IGNITION:
                    return MeasurementUnitType.kV;
                case ChannelMeasurementType.MEASUREMENT_TYPE_CURRENT_50AMPS:
                case ChannelMeasurementType.MEASUREMENT_TYPE_CURRENT_500AMPS:
                    return MeasurementUnitType.A;
                case ChannelMeasurementType.MEASUREMENT_TYPE_RESISTANCE:
                case ChannelMeasurementType.MEASUREMENT_TYPE_CONTINUITY:
                    return MeasurementUnitType.Ohm;
                case ChannelMeasurementType.MEASUREMENT_TYPE_FREQUENCY:
                    return MeasurementUnitType.Hz;
                case ChannelMeasurementType.MEASUREMENT_TYPE_PULSEWIDTH:
                case ChannelMeasurementType.MEASUREMENT_TYPE_PERIOD:
                    return MeasurementUnitType.ms;
                case ChannelMeasurementType.MEASUREMENT_TYPE_PRESSURE:
                    return MeasurementUnitType.psi;
                case ChannelMeasurementType.MEASUREMENT_TYPE_TEMPERATURE:
                    return MeasurementUnitType.celsius;
                case ChannelMeasurementType.MEASUREMENT_TYPE_ACCELERATION:
                    return MeasurementUnitType.G;
                default:
                    return MeasurementUnitType.Undefined;
            }
        }

        /// <summary>
        /// Sends the time at each cursor, and the values at the cursors of each channel whose
        /// cursors are enabled, to the cursor readings.
        /// </summary>
        private void SendCursorValues()
        {
            // The frame is read once, so every reading in this pass comes from the same frame.
            // Without a frame nothing is sent.
            List<LiveScopeData> frame = CurrentFrame;
            if (frame == null)
                return;

            // Cursor id 0 carries times, a sample position times the sampling period. For example,
            // position 250 at 0.000004 gives 0.001.
            SendCursorValues(0, CursorAPosition * (double)_currentSamplingPeriod, CursorBPosition * (double)_currentSamplingPeriod);
            // ToList copies the enabled cursors before any message is sent.
            foreach (ScopeCursorItemViewModel cursor in Cursors.CursorItemSource.Where(x => x.IsCursorEnabled).ToList())
            {
                // A cursor's id matches a channel's 1-based ChannelID.
                LiveScopeData trace = frame.FirstOrDefault(x => x.ChannelID == cursor.CursorID);
                if (trace != null && trace.fYValues != null && trace.fYValues.Length > 0)
                {
                    // Cursor positions beyond the trace are clamped to its last sample. For
                    // example, position 1200 in a trace of 1000 samples reads index 999.
                    int last = trace.fYValues.Length - 1;
                    SendCursorValues(cursor.CursorID, trace.fYValues[Math.Min((int)CursorAPosition, last)], trace.fYValues[Math.Min((int)CursorBPosition, last)]);
                }
            }
        }

        private void SendCursorValues(int cursorId, double cursorAPosition, double cursorBPosition)
        {
            dynamic cursorValues = new ExpandoObject();
            cursorValues.CursorID = cursorId;
            cursorValues.CursorAPos = cursorAPosition;
            cursorValues.CursorBPos = cursorBPosition;
            // Sent under this tab's token, so only this tab's cursor readings receive the values.
            MessengerInstance.Send(new MessengerEvent { Type = MessengerType.CursorValuesChanged, Data = cursorValues }, _token);
        }

        private void OnCursorEvent(MessengerEvent messengerEvent)
        {
            // Any cursor change on this tab's token recomputes the readings.
            if (messengerEvent.Type == MessengerType.Cursor)
                SendCursorValues();
        }

        private void ApplyZoom()
        {
            // Zoom is set only while applied and while the end lies after the start; otherwise
            // zoom is turned off.
            if (IsZoomApplied && ZoomEndIndex > ZoomStartIndex)
                _timelineDataRetrieval.SetZoomIndices(ZoomStartIndex, ZoomEndIndex);
            else
                _timelineDataRetrieval.SetZoomOnOff(false);
            // The frame is requested again, so the change shows.
            Start();
        }

        private void ShowRecordingInformation()
        {
            RecordingInformationDialog dialog = new RecordingInformationDialog(SessionId);
            // The dialog is its own DataContext and is shown modally.
            dialog.DataContext = dialog;
            dialog.ShowDialog();
        }

        private static string AskSaveFilePath()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            // ShowDialog returns true only when a file is chosen; otherwise null is returned.
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }

        private void OnMiniImageData(List<LiveScopeData> traces, ulong blockId, ulong firstImageIndex)
        {
            // Mini images are appended on the UI thread in the order they arrive, keyed by block
            // id.
            RunOnUIThread(() => MiniImages.Add(new KeyValuePair<ulong, List<LiveScopeData>>(blockId, traces)));
        }

        private void OnMiniImagesLoaded()
        {
            // Selecting the first mini image runs Start through SelectedMiniImage; with none, the
            // selection is cleared.
            RunOnUIThread(() => SelectedMiniImage = MiniImages.Count > 0 ? MiniImages[0] : (KeyValuePair<ulong, List<LiveScopeData>>?)null);
        }

        private void OnFrameData(ulong blockId, TriggerModes triggerMode, ulong triggerSampleOffset, float samplingPeriod, uint samplingFrequency, List<LiveScopeData> traces)
        {
            // The block id and sampling period are stored before CurrentFrame is set, so the
            // SendCursorValues below reads the new ones.
            _currentBlockId = blockId;
            _currentSamplingPeriod = samplingPeriod;
            CurrentFrame = traces;
            // The first trace becomes the selected channel, which resets any channel chosen for
            // the previous frame.
            SelectedChannel = traces.FirstOrDefault();
            FrameSampleCount = SelectedChannel == null ? 0 : SelectedChannel.uSampleCountPerChannel;
            SendCursorValues();
            // A frame received with zoom off clears any stale zoomed view.
            if (!IsZoomApplied)
                ZoomFrame = null;
        }

        private void OnZoomData(List<LiveScopeData> traces)
        {
            ZoomFrame = traces;
        }

        private static void RunOnUIThread(Action action)
        {
            // BeginInvoke queues the action without waiting for it. With no current Application
            // the action is dropped.
            if (Application.Current != null)
                Application.Current.Dispatcher.BeginInvoke(action);
        }
    }
}
