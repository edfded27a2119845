#region All
/*
** DESCRIPTION:
** This file contains the ToolBar View Model.

** RESTRICTIONS:
** None.
*/
#endregion

namespace UILayer.ViewModels.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using static UILayer.Classes.AppCore;
    using UILayer.CustomControls;
    using UILayer.Models.Common;
    using UILayer.RecordAndPlayback.Common;
    using UILayer.Utilities;
    using UILayer.VMM.VehicleData;
    using UILayer.Printing;
    using System.Windows.Controls.Primitives;
    using System.Windows.Controls;
    using UILayer.VMM.Common;
    using UILayer.VMM.Oscilloscope;
    using UILayer.Enums;
    using UILayer.VMM;
    using UILayer.Event_Args;
    /// <summary>
    /// ToolbarBaseViewModel Contains common function for all the toolbar.
    /// </summary>
    public class ToolbarBaseViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Base view model for toolbars: it exposes commands to start or stop recording, toggle
        /// full screen and copy a snapshot, plus flags that show or hide toolbar panels. A toolbar
        /// built for the live tab subscribes to recording, app state, channel and VMM status
        /// events, and tracks whether this tool (CurrentToolId) is recording and how many channels
        /// it owns. The full-screen choice is kept in a static field and broadcast as a bool
        /// message, so every toolbar instance follows it. VMMStatusEvent carries one shared status
        /// value to the toolbars. VMMStatusEventMessage keeps a 30-second buffer of sent status
        /// messages and lets callers wait for a matching one by polling every 100 ms, up to 1000
        /// times.
        /// </summary>
        private static bool IsFullScreen;
        /// <summary>
        /// Set from the owner id in the recording started and restarted events, and reset to 0 when
        /// a stop is reported.
        /// </summary>
        private uint _recordingOwnerId;
        private bool _isRecordingInProgress;
        /// <summary>
        /// Window state saved just before maximizing and restored when leaving full screen. It is
        /// static, so one instance can restore what another saved; before any save it holds the
        /// enum default, Normal.
        /// </summary>
        private static WindowState _toggleWindowState;
        private ICommand _startStopRecording;
        private ICommand _MaximizeScreen;
        private ICommand _SnapshotCommand;
        private bool _isFullScreenSelected;
        private int _noOfEnabledChannels;
        private bool _IsCompareVisible;
        private bool _IsCompareEnabled;
        private bool _IsScopeSuspended;
        /// <summary>
        /// Flipped on every language change; only the change matters, not its value, so anything
        /// bound to it sees a new value each time.
        /// </summary>
        private bool _LanguageChangedToggle;

        // Visibility flags
        private bool _IsModePanelVisible = true;
        private bool _IsZoomPanelVisible = true;
        private bool _IsSignalFinderVisible = true;
        private bool _IsSignalFinderEnabled = true;
        private bool _IsGridSettingVisible = true;
        private bool _IsHistroyTraceVisible = true;
        private bool _IsRecordingVisible = true;
        private bool _IsSpeakerVisible = true;
        private bool _IsMeasurementVisible = true;

        /// <summary>
        /// Owner id used to start and stop recordings, to match recording updates and to count
        /// owned channels; it stays 0 until set.
        /// </summary>
        private uint _currentToolId;

        #region Properties

        public uint RecordingOwnerId
        {
            get
            {
                return _recordingOwnerId;
            }
            set
            {
                SetProperty(ref _recordingOwnerId, value);
            }
        }
        public bool IsRecordingInProgress
        {
            get
            {
                return _isRecordingInProgress;
            }
            set
            {
                SetProperty(ref _isRecordingInProgress, value);
            }
        }
        public ICommand StartorStopRecording
        {
            get
            {
                return _startStopRecording;
            }
        }
        public ICommand MaximizeScreen
        {
            get
            {
                return _MaximizeScreen;
            }
        }
        public ICommand SnapshotCommand
        {
            get
            {
                // Created on first read and reused; its can-execute check returns true.
                if (_SnapshotCommand == null)
                {
                    _SnapshotCommand = new UILayer.Commands.RelayCommand(param => this.snapshotExecuted(),
                           param => this.snapshotCanExecute());
                }
                return _SnapshotCommand;
            }
        }
        public bool IsFullScreenSelected
        {
            get
            {
                return _isFullScreenSelected;
            }
            set
            {
                SetProperty(ref _isFullScreenSelected, value);
                // Copies the choice into the static flag so toolbars created later start in the
                // same state (see the constructor). Then it sends it as a bool message to the
                // other registered toolbars.
                IsFullScreen = _isFullScreenSelected;
                MessengerInstance.Send(IsFullScreen);
            }
        }

        /// <summary>
        /// Gets and sets No of enabled channels for this tool
        /// </summary>
        public int NoOfEnabledChannelsForThisTool
        {
            get
            {
                return _noOfEnabledChannels;
            }
            set
            {
                SetProperty(ref _noOfEnabledChannels, value);
            }
        }
        public bool IsModePanelVisible
        {
            get
            {
                return _IsModePanelVisible;
            }
            set
            {
                SetProperty(ref _IsModePanelVisible, value);
            }
        }
        public bool IsZoomPanelVisible
        {
            get
            {
                return _IsZoomPanelVisible;
            }
            set
            {
                SetProperty(ref _IsZoomPanelVisible, value);
            }
        }
        public bool IsSignalFinderVisible
        {
            get
            {
                return _IsSignalFinderVisible;
            }
            set
            {
                SetProperty(ref _IsSignalFinderVisible, value);
            }
        }
        public bool IsSignalFinderEnabled
        {
            get
            {
                return _IsSignalFinderEnabled;
            }
            set
            {
                SetProperty(ref _IsSignalFinderEnabled, value);
            }
        }
        public bool IsGridSettingVisible
        {
            get
            {
                return _IsGridSettingVisible;
            }
            set
            {
                SetProperty(ref _IsGridSettingVisible, value);
            }
        }
        public bool IsHistroyTraceVisible
        {
            get
            {
                return _IsHistroyTraceVisible;
            }
            set
            {
                SetProperty(ref _IsHistroyTraceVisible, value);
            }
        }
        public bool IsRecordingVisible
        {
            get
            {
                return _IsRecordingVisible;
            }
            set
            {
                SetProperty(ref _IsRecordingVisible, value);
            }
        }
        public bool IsSpeakerVisible
        {
            get
            {
                return _IsSpeakerVisible;
            }
            set
            {
                SetProperty(ref _IsSpeakerVisible, value);
            }
        }
        public bool IsMeasurementVisible
        {
            get
            {
                return _IsMeasurementVisible;
            }
            set
            {
                SetProperty(ref _IsMeasurementVisible, value);
            }
        }
        public bool IsCompareVisible
        {
            get
            {
                return _IsCompareVisible;
            }
            set
            {
                SetProperty(ref _IsCompareVisible, value);
            }
        }

        public bool IsCompareEnabled
        {
            get
            {
                return _IsCompareEnabled;
            }
            set
            {
                // OnCompareModeSelected is passed to SetProperty as the callback, the hook derived
                // toolbars override to react to compare mode.
                SetProperty(ref _IsCompareEnabled, value, OnCompareModeSelected);
            }
        }
        public bool IsScopeSuspended
        {
            get
            {
                return _IsScopeSuspended;
            }
            set
            {
                SetProperty(ref _IsScopeSuspended, value);
            }
        }

        public bool LanguageChangedToggle
        {
            get
            {
                return _LanguageChangedToggle;
            }
            set
            {
                SetProperty(ref _LanguageChangedToggle, value);
            }
        }
        #endregion

        /// <summary>
        /// Constructor of ToolbarBaseViewModel
        /// </summary>
        public ToolbarBaseViewModel(bool isLiveTab)
        {
            // The command parameter arrives as the sender argument of SwitchToFullScreenMode; with
            // a null can-execute argument the command gives no condition of its own.
            _MaximizeScreen = new UILayer.Commands.RelayCommand(SwitchToFullScreenMode, null);
            _startStopRecording = new UILayer.Commands.RelayCommand(StartStopRecording, null);

            // Only the live-tab toolbar listens to recording, app state, channel and VMM status
            // events. Other toolbars hide the recording button by writing the backing field, so no
            // change notice is raised during construction.
            if (isLiveTab)
            {
                RecordingManager.Instance.RecordingStarted += RecordingStarted;
                RecordingManager.Instance.RecordingStopped += RecordingStopped;
                RecordingManager.Instance.OnRecordingRestarted += onRecordingRestarted;
                RecordingManager.Instance.RecordingUpdate += recordingUpdate;
                StateManager.StateChanged += AppStateManager_StateChanged;
                ChannelManager.IChannelmanagerInstance.ChannelStateChanged += ChannelStateChanged;
                MessengerInstance.Register<VMMStatusEvent>(this, this.OnVMMStatusEventChanged);
            }
            else
            {
                this._IsRecordingVisible = false;
            }
            
            // Takes the shared static flag so a new toolbar matches the current full-screen state;
            // going through the setter also sends the flag again.
            IsFullScreenSelected = ToolbarBaseViewModel.IsFullScreen;
            // Registers for bool messages, the type the IsFullScreenSelected setter sends.
            MessengerInstance.Register<bool>(this, this.OnFullScreenModeChanged);
        }

        private void AppStateManager_StateChanged(object sender, UILayer.Event_Args.StateChangedEventArgs e)
        {
            // Only the AppRunning state is passed on to the virtual hook; all other states are
            // ignored.
            if (e.State == Enums.AppState.AppRunning)
            {
                OnAppRunning();
            }
        }
        protected virtual void OnAppRunning()
        {

        }
        private void OnFullScreenModeChanged(bool isFullScreen)
        {
            // Writes the backing field through SetProperty and names the property for
            // notification. Unlike the public setter, this neither sends the message again nor
            // touches the static flag, so receiving it is not echoed back to every toolbar.
            SetProperty(ref _isFullScreenSelected, isFullScreen, null, null, "IsFullScreenSelected");
        }
        private void OnVMMStatusEventChanged(VMMStatusEvent status)
        {
            // With no Application the event is dropped. Otherwise the handling runs synchronously
            // on the UI thread, where the bound properties change. Only the suspend and resume
            // events are handled.
            if (Application.Current != null)
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    switch (status.EventId)
                    {
                        case StatusEventType.STATUS_EVENT_VMM_SCOPE_SUSPENDED:
                            IsScopeSuspended = true;
                            OnScopeSuspened();
                            break;
                        case StatusEventType.STATUS_EVENT_VMM_SCOPE_RESUMED:
                            IsScopeSuspended = false;
                            break;
                    }
                });
            }
        }
        private void OnScopeSuspened()
        {
            // A recording still running when the scope is suspended is stopped for this tool.
            if (IsRecordingInProgress)
            {
                RecordingManager.Instance.StopRecording(this.CurrentToolId);
            }
        }
        private void ChannelStateChanged(ChannelState obj)
        {
            // The passed channel is ignored; all channel states are read again and recounted. If
            // the list is empty, the previous count is kept rather than set to 0.
            List<ChannelState> channelstatelist = ChannelManager.IChannelmanagerInstance.GetAllChannelStates();
            if (channelstatelist.Count > 0)
            {
                // Counts standard and DLC channels that are in use and owned by this tool.
                // Example: channels standard owned by 3, standard owned by 3, DLC free, standard
                // owned by 5, with CurrentToolId 3, gives 2.
                NoOfEnabledChannelsForThisTool = channelstatelist.Where(x => ((x.ChannelType == ChannelType.CHANNEL_TYPE_STANDARD || x.ChannelType == ChannelType.CHANNEL_TYPE_DLC) && (!x.IsChannelFree && x.CurrentOwnerId == this.CurrentToolId))).ToList().Count;
            }

        }

        void StartStopRecording(object obj)
        {
            // Only asks the manager to stop or start; IsRecordingInProgress changes later, when
            // the RecordingStarted or RecordingStopped event arrives.
            if (IsRecordingInProgress)
            {
                RecordingManager.Instance.StopRecording(this.CurrentToolId);
            }
            else
            {               
                RecordingManager.Instance.StartRecording(this.CurrentToolId);
            }
        }
        private void recordingUpdate(uint ownerID, uint recordStatus, ulong recordedFrameCountOrTimeStamp, string filePath)
        {
            // Reacts only when the recording for this tool reports that its set duration is
            // complete.
            if (recordStatus == (uint)Enums.RecordStatus.RECORD_DURATION_COMPLETE && this.CurrentToolId == ownerID)
            {
                RecordingManager.Instance.RecordDurationCompleted(ownerID);

                // With AutoSave, the recording is saved under a fixed folder in the common
                // application data folder. The name is the live VIN, an underscore, the local time
                // as yyyyMMdd_HHmmss and ".vmm"; a null VIN adds nothing to the concatenation.
                if (RecordingManager.Instance.GetRecordSettings(ownerID).AutoSave)
                {
                   
                    string VIN;
                    VIN = VehicleDataManager.LiveVehicleDataManager.VIN;
                    string filename;
                    string filePathPart;
                    filePathPart = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Ixdalin\\VMS\\";
                    filename = VIN + "_" + DateTime.Now.ToString(@"yyyyMMdd_HHmmss") + ".vmm";

                    filename = filePathPart + filename;
                    
                    App.Instance.VmmController.LogInfo("VA::recordingUpdate : auto save file: " + filename);
                    RecordingManager.Instance.SaveRecording(filename, true);
                }
                else
                {      
                    // Without AutoSave, the file path reported by the update is opened as a
                    // playback session.
                    PlaybackController.Instance.CreatePlaybackSession(filePath, false);
                        
                }
               
            }
        }

        private void RecordingStopped(UInt32 ownerId)
        {
            // The owner id in the event is not checked, so any reported stop clears this toolbar's
            // recording state.
            RecordingOwnerId = 0;
            IsRecordingInProgress = false;
        }
        void onRecordingRestarted(UInt32 ownerId)
        {
            // Both values go back to false and 0 before the new ones are set, so each property
            // changes even when the final values match the old ones, and observers see the
            // restart.
            IsRecordingInProgress = false;
            RecordingOwnerId = 0;
            IsRecordingInProgress = true;
            RecordingOwnerId = ownerId;
        }
        private void RecordingStarted(UInt32 ownerId)
        {
            RecordingOwnerId = ownerId;
            IsRecordingInProgress = true;
        }

        

        #region CommonVMFunctions
        /// <summary>
        /// This function detects what is the current tool id
        /// It will works only if there is only one tool at a time
        /// </summary>
        public uint CurrentToolId
        {
            get
            {
                return _currentToolId;
            }
            set
            {
                SetProperty(ref _currentToolId, value);
            }
        }

        /// <summary>
        /// Switch to Maximized window size
        /// </summary>
        /// <param name="sender"></param>
        public void SwitchToFullScreenMode(object sender)
        {
            // A null sender while full screen is selected returns without touching the window.
            MainWindowViewModel obj = Tools.GetMainWindow().DataContext as MainWindowViewModel;

            if (sender == null && IsFullScreenSelected) return;
            
            CustomWindow window = (CustomWindow)Tools.GetMainWindow();
            // Reads IsFullScreenSelected rather than toggling it, so the flag must already hold
            // the target state when the command runs.
            if (IsFullScreenSelected)
            {
                // The current state is saved before maximizing, so leaving full screen can go back
                // to it.
                _toggleWindowState = window.WindowState;
                window.WindowState = System.Windows.WindowState.Maximized;
                obj.FullScreenModeVisibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                obj.FullScreenModeVisibility = System.Windows.Visibility.Visible;
                // Restores the saved state, which is Normal if full screen was never entered in
                // this process.
                window.WindowState = _toggleWindowState;
            }
        }

        private bool snapshotCanExecute()
        {
            return true;
        }
        
        private void snapshotExecuted()
        {
            // The snapshot goes to the clipboard through the printing library.
            UILayer.Printing.PrintLib.CopyToClipboard();
        }

        protected virtual void OnCompareModeSelected(bool obj)
        {
            //Base Should not implement any thing, it will be implemented on derived 
        }
        /// <summary>
        /// Language changed
        /// </summary>
        protected override void LanguageChangedReceived()
        {
            // The toggle is flipped before the base handler runs.
            LanguageChangedToggle = !LanguageChangedToggle;
            base.LanguageChangedReceived();            
        }
        #endregion
    }
    
    /// <summary>
    /// Status value passed to the toolbars through the messenger. Send always sends the shared
    /// Instance rather than this object, so its values must be set on Instance before sending.
    /// </summary>
    public class VMMStatusEvent : PropertyChangedBase
    {
        /// <summary>
        /// Created on first access to Instance.
        /// </summary>
        private static VMMStatusEvent m_instance = null;
        public StatusEventType EventId { get; set; }
        public StatusEventValueType SubEvent { get; set; }
        public uint ResultCode { get; set; }
        public uint ChannelId { get; set; }

        public ProbeColorCode ProbeId { get; set; }
        public ulong BlockID { get; set; }

        public void Send()
        {
            // Nothing is sent when no Application exists.
            if (Application.Current != null)
            {
                MessengerInstance.Send(Instance);
            }

        }

        public static VMMStatusEvent Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new VMMStatusEvent();

                return m_instance;
            }
        }
    }
    public class VMMStatusEventMessage : PropertyChangedBase
    {
        /// <summary>
        /// Shared buffer of every sent message, oldest first, filled by the collector below and
        /// trimmed to the last 30 seconds.
        /// </summary>
        private static List<VMMStatusEventMessage> _incomingMessages = new List<VMMStatusEventMessage>();
        private static VMMStatusEventMessage Instance { get; set; }
        
        public StatusEventType EventId { get; set; }
        public StatusEventType? WaitForEventId { get; set; }

        public StatusEventValueType ResultCode { get; set; }
        public StatusEventValueType? WaitForResultCode { get; set; }

        public DateTime TimeStamp { get; set; }
        public DateTime BeginWaitTime { get; set; }
        public bool EventReceived { get; set; }
        public VMMStatusEventMessage IncomingEventMessage { get; set; }
        public uint ChannelId { get; set; }

        public ProbeColorCode ProbeId { get; set; }
        

        /// <summary>
        /// Creates a private instance and registers the collector against it. Buffering starts when
        /// the type is first used, so a message sent through Send is already seen by the collector.
        /// </summary>
        static VMMStatusEventMessage()
        {
            Instance = new VMMStatusEventMessage();
            App.Instance.MessengerInstance.Register<VMMStatusEventMessage>(Instance, RegisteredMessageCollector);
        }

        public void Dump()
        {
            
        }

        public void Send()
        {
            // The send time drives both the wait filter (newer than BeginWaitTime) and the
            // 30-second trimming of the buffer.
            TimeStamp = DateTime.Now;
            App.Instance.MessengerInstance.Send<VMMStatusEventMessage>(this);
        }

        public void Log()
        {
            // Logs only when the result code is not CHANNEL_UNDEFINED and a probe is set.
            if (ResultCode != StatusEventValueType.STATUS_VALUE_CHANNEL_UNDEFINED && ProbeId != 0)
            {
                App.Instance.VmmController.LogDebug(string.Format("VMMStatusEventHandler Id:{0}, ResultCode:{1}, ChannelId:{2}, ProbeId: {3}",
                    EventId, ResultCode, ChannelId, ProbeId));
            }
        }
        private object _lock = new object();
        public void WaitForMessageSync(Action action = null)
        {
            // Resets the flag and stamps the start before the action runs, so neither a match left
            // over from an earlier wait nor an older buffered message is taken as this one. Returns
            // when the wait ends; it runs on a pool thread, so it never needs the caller's thread.
            EventReceived = false;
            BeginWaitTime = DateTime.Now;
            if (action != null)
                action();
            // Blocks the caller for up to 1000 polls of 100 ms, about 100 seconds. The result is
            // left in IncomingEventMessage.
            Task.Run(() => WaitForMessage()).Wait();
        }

        private async Task<VMMStatusEventMessage> WaitForMessage()
        {
            // Each time a message arrives, the handler searches the shared buffer rather than its
            // argument, so it finds a message only after the collector has stored it.
            App.Instance.MessengerInstance.Register<VMMStatusEventMessage>(this, RegisteredWaitForMessage);
            // 1000 attempts of 100 ms each give a limit of about 100 seconds.
            int maxAttempts = 1000;
            await Task.Run(() =>
            {
                while (maxAttempts > 0)
                {
                    if (EventReceived)
                        break;
                    System.Threading.Thread.Sleep(100);
                    maxAttempts--;
                }
            });
            // The registration is removed whether the wait matched or timed out.
            // IncomingEventMessage is written only on a match.
            App.Instance.MessengerInstance.Unregister<VMMStatusEventMessage>(this, RegisteredWaitForMessage);
            return IncomingEventMessage;
        }

        private void RegisteredWaitForMessage(VMMStatusEventMessage message)
        {
            // Takes the oldest buffered message newer than the wait start with the wanted event
            // id. A null WaitForEventId matches nothing here, because a non-nullable EventId never
            // equals null.
            var incomingMessage = _incomingMessages.Where(p => p.TimeStamp > BeginWaitTime).FirstOrDefault(p => p.EventId == WaitForEventId)
 ;
            if (incomingMessage != null)
            {
                // A null WaitForResultCode accepts any result code.
                if (WaitForResultCode == null
                    || (incomingMessage.ResultCode == WaitForResultCode))
                {
                    EventReceived = true;
                    IncomingEventMessage = incomingMessage;
                }
            }
        }

        private static void RegisteredMessageCollector(VMMStatusEventMessage message)
        {
            _incomingMessages.Add(message);
            // Counts messages older than 30 seconds and removes that many from the front, since
            // messages are added in send order. Example: five buffered, the first two older than
            // 30 s, so index 0 is removed twice.
            var outdated = _incomingMessages.Where(p => p.TimeStamp < DateTime.Now.AddSeconds(-30)).ToList().Count;
            for (int i = 0; i < outdated; i++)
            {
                _incomingMessages.RemoveAt(0);
            }
        }

        public async Task<VMMStatusEventMessage> RunAndWaitForMessageAsync(Action action = null)
        {
            // Set before running the action, so replies caused by the action are newer than this
            // time and pass the filter above, and a match of an earlier wait is not taken again.
            EventReceived = false;
            BeginWaitTime = DateTime.Now;
            if (action != null)
                action();
            // The polling wait runs on a pool thread, so awaiting it does not block the caller.
            return await Task.Run(() => WaitForMessage());
        }

        public async Task<VMMStatusEventMessage> WaitForMessageAsync(StatusEventType? eventType, StatusEventValueType? eventValueType)
        {
            // Runs the blocking poll below on a pool thread; unlike the buffered wait, it matches
            // the messages as they arrive.
            return await Task.Run(()=> WaitForMessage(eventType, eventValueType));
        }

        private VMMStatusEventMessage WaitForMessage(StatusEventType? eventType, StatusEventValueType? eventValueType)
        {
            bool eventReceived = false;
            VMMStatusEventMessage incomingEventMessage = null;
            // A null eventType or eventValueType acts as a wildcard here. On the first match, or
            // when the wait ends without one, every messenger registration of this instance is
            // removed.
            App.Instance.MessengerInstance.Register<VMMStatusEventMessage>(this, message =>
            {
                if (eventType == null
                || (message.EventId == eventType))
                {
                    if (eventValueType == null
                        || (message.ResultCode == eventValueType))
                    {
                        eventReceived = true;
                        incomingEventMessage = message;
                        App.Instance.MessengerInstance.Unregister(this);
                    }
                }
            });
            // Polls every 100 ms, up to 1000 times, about 100 seconds.
            for (int i = 1000; i > 0; i--)
            {
                if (eventReceived)
                    break;
                System.Threading.Thread.Sleep(100);
            }
            if (!eventReceived)
                App.Instance.MessengerInstance.Unregister(this);
            return incomingEventMessage;
        }

        public async Task<VMMStatusEventMessage> InvokeAsync(Action action = null, StatusEventType? eventType = null, StatusEventValueType? eventValueType = null, Action<VMMStatusEventMessage> callback = null)
        {
            // The lock covers only the IsBusy writes; the wait itself runs outside it.
            lock (_lock)
            {
                IsBusy = true;
            }
            // The wanted event id and result code are stored on the instance, where
            // RegisteredWaitForMessage reads them during the wait.
            WaitForEventId = eventType;
            WaitForResultCode = eventValueType;
            var message = await RunAndWaitForMessageAsync(action);
            if (callback != null)
            {
                // The callback runs while IsBusy is still true, and gets null if the wait timed
                // out before any match was recorded.
                callback(message);
            }
            lock (_lock)
            {
                IsBusy = false;
            }
            return message;
        }

        private bool _isBusy;
        public bool IsSuccessful
        {
            get
            {
                // True only when the result code is STATUS_VALUE_SUCCESS.
                return ResultCode == StatusEventValueType.STATUS_VALUE_SUCCESS;
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                // Each change of IsBusy also raises a change for IsNotBusy, which is derived from
                // it.
                SetProperty(ref _isBusy, value, busy => RaisePropertyChanged("IsNotBusy"));
            }
        }

        public bool IsNotBusy
        {
            get { return !IsBusy; }
        }
    }
}
