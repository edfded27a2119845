/*
 * Base view model for chart tabs: it builds a command bar and a configuration pane, and routes
 * toolbar snapshot and record clicks to overridable methods. In live mode it also follows the
 * shared recording manager. State events set RecordingOwnerId and IsRecordingInProgress for every
 * tab. Status updates for this tab's tool type set the frame count, or, when the duration
 * completes, notify the manager and open a playback session. Settings changes enable or disable
 * the toolbar's start button, and Dispose removes the manager subscriptions before the base class
 * cleans up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using GalaSoft.MvvmLight.Messaging;
using UILayer.Annotations;
using UILayer.CustomControls;
using UILayer.Enums;
using UILayer.Event_Args;
using UILayer.Models.Common;
using UILayer.Printing;
using UILayer.RecordAndPlayback.Common;
using UILayer.UserControls.Common;
using UILayer.Utilities;
using UILayer.ViewModels.Common;
using UILayer.Views;

namespace UILayer.ViewModels
{
    public abstract class BaseViewPortChartViewModel : BaseViewPortViewModel
    {
        /// <summary>
        /// Window state saved when maximizing, so the second toggle can restore it.
        /// </summary>
        private WindowState _toggleWindowState;
        /// <summary>
        /// Flips on every MaximizeScreen call; false means the next call maximizes.
        /// </summary>
        private bool _isSceeenMaximized;

        private readonly ConfigurationPaneView _configurationPaneContent;
        private readonly CommandBarView _viewToolBar;

        /// <summary>
        /// Zero when nothing is recording; otherwise the tool type of whichever tab owns the
        /// running recording, which need not be this one.
        /// </summary>
        private uint _recordingOwnerId;
        private bool _isRecordingInProgress;

        private ulong _numberOfFramesRecorded;
        private double _recordingLength;
        private RecordingType _recordingType;

        /// <summary>
        /// IsLiveMode is already valid here because the base constructor has set SessionId. Only
        /// live tabs subscribe to the record button and the recording manager.
        /// </summary>
        protected BaseViewPortChartViewModel(IMessenger messenger, ToolType toolType, uint uSessionId) : base(messenger, toolType, uSessionId)
        {
            _viewToolBar = new CommandBarView(toolType);
            _viewToolBar.CommandBarViewLoaded += CommandBar_Loaded;
            _viewToolBar.SnapshotClicked += CommandBar_SnapshotClicked;

            if (IsLiveMode)
            {
                _viewToolBar.RecordClicked += CommandBar_RecordClicked;
                // Both registrations use this instance as the recipient, so Dispose can remove
                // them with one UnregisterRecordingChange call.
                RecordingManager.Instance.RegisterRecordingChange<RecordingStateChangeEventArgs>(this, ReceiveRecordingManagerChange);
                RecordingManager.Instance.RegisterRecordingChange<RecordingStatusUpdateEventArgs>(this, ReceiveRecordingUpdate);
                RecordingManager.Instance.RecordSettingsChanged += ReceiveRecordSettingsChanged;
            }

            _configurationPaneContent = new ConfigurationPaneView();
        }

        /// <summary>
        /// Binds a toolbar dependency property to a property of this view model, named by its path.
        /// By default the binding is two-way and pushes changes back as soon as the property
        /// changes.
        /// </summary>
        protected void CreateToolbarBinding(string path, [NotNull] DependencyProperty dp, BindingMode mode = BindingMode.TwoWay, UpdateSourceTrigger updateSourceTrigger = UpdateSourceTrigger.PropertyChanged)
        {
            Binding toolbarBinding = new Binding
            {
                Source = this,
                Path = new PropertyPath(path),
                Mode = mode,
                UpdateSourceTrigger = updateSourceTrigger
            };

            BindingOperations.SetBinding(ViewToolBar, dp, toolbarBinding);
        }

        [NotNull]
        protected List<T> GetConfigGroupItems<T>(long configGroupId)
        {
            // First throws if no group has the given id, and Cast throws if an item is not a T.
            // The list is new, but it holds the same item objects.
            return (from ConfigItemGroupModel x in ConfigurationPaneContent.ConfigItemGroups
                where x.Id == configGroupId
                select x).First().ConfigurationItems.Cast<T>().ToList();
        }

        public ConfigurationPaneView ConfigurationPaneContent
        {
            get { return _configurationPaneContent; }
        }

        public CommandBarView ViewToolBar
        {
            get { return _viewToolBar; }
        }

        public uint RecordingOwnerId
        {
            get { return _recordingOwnerId; }
            set { SetProperty(ref _recordingOwnerId, value); }
        }

        public bool IsRecordingInProgress
        {
            get { return _isRecordingInProgress; }
            set { SetProperty(ref _isRecordingInProgress, value); }
        }

        public ulong NumberOfFramesRecorded
        {
            get { return _numberOfFramesRecorded; }
            set { SetProperty(ref _numberOfFramesRecorded, value); }
        }

        public double RecordingLength
        {
            get { return _recordingLength; }
            set { SetProperty(ref _recordingLength, value); }
        }

        public RecordingType RecordingType
        {
            get { return _recordingType; }
            set { SetProperty(ref _recordingType, value); }
        }

        /// <summary>
        /// Chart tabs print nothing unless a subclass overrides this.
        /// </summary>
        public override void Print()
        {
        }

        private void CommandBar_Loaded(object sender, EventArgs args)
        {
            OnViewToolBarLoaded();
        }

        protected virtual void SnapshotClicked()
        {
            PrintLib.CopyToClipboard();
        }

        /// <summary>
        /// Works as a toggle: the first call saves the window state, maximizes the window and
        /// collapses the main window's full-screen-mode element. The next call makes that element
        /// visible again and restores the saved state. Both ifs read the flag before it flips, so
        /// only one branch runs per call.
        /// </summary>
        protected virtual void MaximizeScreen()
        {
            MainWindowViewModel mainWindow = (MainWindowViewModel)Tools.GetMainWindow().DataContext;

            CustomWindow window = (CustomWindow)Tools.GetMainWindow();
            if (_isSceeenMaximized == false)
            {
                _toggleWindowState = window.WindowState;
                window.WindowState = WindowState.Maximized;
                mainWindow.FullScreenModeVisibility = Visibility.Collapsed;
            }
            if (_isSceeenMaximized)
            {
                mainWindow.FullScreenModeVisibility = Visibility.Visible;
                window.WindowState = _toggleWindowState;
            }
            _isSceeenMaximized = !_isSceeenMaximized;
        }

        /// <summary>
        /// Chooses stop or start from IsRecordingInProgress, which only changes when the manager
        /// reports a state change, not here. The tool type cast to uint serves as the owner id.
        /// </summary>
        protected virtual void RecordClicked()
        {
            if (IsRecordingInProgress)
                RecordingManager.Instance.StopRecording((uint)ToolType);
            else
                RecordingManager.Instance.StartRecording((uint)ToolType);
        }

        /// <summary>
        /// Runs each time the toolbar raises its loaded event.
        /// </summary>
        protected abstract void OnViewToolBarLoaded();

        // ReSharper disable once UnusedParameter.Local
        private void CommandBar_RecordClicked(object sender, EventArgs args)
        {
            RecordClicked();
        }

        // ReSharper disable once UnusedParameter.Local
        private void CommandBar_SnapshotClicked(object sender, EventArgs args)
        {
            SnapshotClicked();
        }

        /// <summary>
        /// Only the owning tab copies the length and type from its record settings and resets the
        /// frame count. Every tab records the owner and marks a recording as running. For example,
        /// if another tool starts recording, this tab's RecordingOwnerId becomes that tool's id,
        /// but its length and frame count stay as they were.
        /// </summary>
        private void RecordingStarted(ToolType ownerId)
        {
            if (ownerId == ToolType)
            {
                RecordingLength = RecordingManager.Instance.GetRecordSettings((uint)ToolType).RecordingLength;
                RecordingType = RecordingManager.Instance.GetRecordSettings((uint)ToolType).RecordingType;
                NumberOfFramesRecorded = 0;
            }
            RecordingOwnerId = (uint)ownerId;
            IsRecordingInProgress = true;
        }

        private void RecordingStopped()
        {
            RecordingOwnerId = 0;
            IsRecordingInProgress = false;
        }

        /// <summary>
        /// Idle, Upload and Preview all count as stopped; a state not listed throws.
        /// </summary>
        private void ReceiveRecordingManagerChange([NotNull] RecordingStateChangeEventArgs args)
        {
            switch (args.RecordingState)
            {
                case RecordingState.Idle:
                case RecordingState.Upload:
                case RecordingState.Preview:
                    RecordingStopped();
                    break;
                case RecordingState.Recording:
                    RecordingStarted(args.ToolType);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void ReceiveRecordingUpdate([NotNull] RecordingStatusUpdateEventArgs args)
        {
            // Updates for other tools are ignored, so frame counts never cross tabs.
            if (args.ToolType != ToolType) return;

            // For a status report, FrameCountOrTimestamp holds the frame count.
            if (args.RecordStatus == RecordStatus.RECORD_STATUS)
                NumberOfFramesRecorded = args.FrameCountOrTimestamp;
            else if (args.RecordStatus == RecordStatus.RECORD_DURATION_COMPLETE)
            {
                // The manager is told first that the duration is complete, and then the recorded
                // file is opened as a playback session.
                RecordingManager.Instance.RecordDurationCompleted((uint)args.ToolType);
                PlaybackController.Instance.CreatePlaybackSession(args.FilePath, false);
            }
        }

        /// <summary>
        /// A live tab stops following the recording manager when it is closed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Mirrors the constructor's live-mode manager subscriptions; the base call then
            // removes the connection handlers.
            if (disposing && IsLiveMode)
            {
                RecordingManager.Instance.UnregisterRecordingChange(this);
                RecordingManager.Instance.RecordSettingsChanged -= ReceiveRecordSettingsChanged;
            }
            base.Dispose(disposing);
        }

        private void ReceiveRecordSettingsChanged(uint ownerId, uint recordType, double recordStart, double recordLength, uint precision)
        {
            // Enabled only when the length is positive, the start's magnitude is at most the
            // length, and the length is at most 259200. For example, start −10 with length 60
            // enables it, while start 70 with length 60, or length 0, disables it.
            if (ownerId == (uint)ToolType)
                _viewToolBar.IsStartRecordingEnabled = recordLength > 0 && Math.Abs(recordStart) <= recordLength && recordLength <= 259200.0;
        }
    }
}
