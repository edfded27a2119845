/*
 * Base view model for every tab. It holds the header, viewport, visibility, selection and session
 * id, and session id 0 means live mode. Live tabs receive application state changes through a weak
 * event listener, which drives Load, Start and Stop for the matching tool. They also receive
 * static connection-manager events, which drive the OnVmm hooks. Language changes, config loads
 * and ConfigTestName updates all call LanguageChangedReceived. Dispose detaches the connection
 * handlers once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using UILayer.Annotations;
using UILayer.Classes;
using UILayer.Enums;
using UILayer.Event_Args;
using UILayer.EventManager;
using UILayer.Models.Configuration;
using UILayer.VMM.Common.VMMConnectionManager;

namespace UILayer.ViewModels
{
    public abstract class BaseViewPortViewModel : BaseViewModel, IDisposable, IWeakEventListener
    {
        /// <summary>
        /// Protected, so subclasses can assign it directly without the setter's refresh.
        /// </summary>
        protected string _configTestName;
        private string _tabHeader;
        [UsedImplicitly]
        private UserControl _viewPort;
        private Visibility _isCloseButtonVisible;
        private Visibility _tabVisibility;
        private bool _isTabSelected;

        /// <summary>
        /// Makes a second Dispose call a no-op.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// SessionId is set first so that IsLiveMode is correct for the rest of this constructor
        /// and for derived constructors. The connection-manager events are static and hold this tab
        /// until Dispose removes the handlers. The language message is registered for every tab,
        /// live or not.
        /// </summary>
        protected BaseViewPortViewModel(IMessenger messenger, ToolType toolType, uint uSessionId) : base(messenger, toolType)
        {
            SessionId = uSessionId;

            if (IsLiveMode)
            {
                StateEventManager.AddListener(AppCore.StateManager, this);
                IVMMConnectionManager.LowPower += ConnectionManager_AbnormalState;
                IVMMConnectionManager.HighTemperature += ConnectionManager_AbnormalState;
                IVMMConnectionManager.NormalPower += ConnectionManager_NormalState;
                IVMMConnectionManager.NormalTemperature += ConnectionManager_NormalState;
                IVMMConnectionManager.VMMConnected += ConnectionManager_Connected;
                IVMMConnectionManager.VMMDisconnected += ConnectionManager_Disconnected;
            }

            App.Instance.MessengerInstance.Register<LanguageChangedArgs>(this, OnLanguageChanged);
        }

        /// <summary>
        /// Only selecting a tab changes the active session; deselecting leaves the previous value
        /// in place.
        /// </summary>
        private void OnTabSelection(bool isTabSelected)
        {
            if (isTabSelected)
                AppCore.StateManager.CurrentlyActiveSessionId = SessionId;
        }

        public string ConfigTestName
        {
            get { return _configTestName; }
            // LanguageChangedReceived runs on every set, so text built from the test name is
            // refreshed.
            set
            {
                SetProperty(ref _configTestName, value);
                LanguageChangedReceived();
            }
        }

        public string TabHeader
        {
            get { return _tabHeader; }
            set { SetProperty(ref _tabHeader, value); }
        }

        public UserControl ViewPort
        {
            get { return _viewPort; }
            set { SetProperty(ref _viewPort, value); }
        }

        public Visibility IsCloseButtonVisible
        {
            get { return _isCloseButtonVisible; }
            set { SetProperty(ref _isCloseButtonVisible, value); }
        }

        public Visibility TabVisibility
        {
            get { return _tabVisibility; }
            set { SetProperty(ref _tabVisibility, value); }
        }

        public bool IsTabSelected
        {
            get { return _isTabSelected; }
            // OnTabSelection receives the selection so the chosen tab can become the active
            // session.
            set { SetProperty(ref _isTabSelected, value, OnTabSelection); }
        }

        public bool IsLiveMode
        {
            // Any nonzero session id counts as not live.
            get { return SessionId == 0; }
        }
        public uint SessionId { get; set; }
        public bool IsTempSession { get; set; }

        /// <summary>
        /// Follows the weak-event contract: it returns true only for StateEventManager events,
        /// whose arguments are cast to StateChangedEventArgs.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof (StateEventManager))
            {
                StateChanged((StateChangedEventArgs) e);
                return true;
            }
            return false;
        }
         
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// A call with disposing false does nothing. The flag is set last, so the handlers are
        /// removed once. The state listener and the messenger registration are not touched here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed || !disposing)
                return;

            if (IsLiveMode)
            {
                IVMMConnectionManager.LowPower -= ConnectionManager_AbnormalState;
                IVMMConnectionManager.HighTemperature -= ConnectionManager_AbnormalState;
                IVMMConnectionManager.NormalPower -= ConnectionManager_NormalState;
                IVMMConnectionManager.NormalTemperature -= ConnectionManager_NormalState;
                IVMMConnectionManager.VMMConnected -= ConnectionManager_Connected;
                IVMMConnectionManager.VMMDisconnected -= ConnectionManager_Disconnected;
            }

            _disposed = true;
        }

        // ReSharper disable once UnusedParameter.Local
        private void ConnectionManager_Disconnected(object sender, ConnectionEventArgs e)
        {
            OnVmmDisconnected();
        }

        // ReSharper disable once UnusedParameter.Local
        private void ConnectionManager_Connected(object sender, ConnectionEventArgs e)
        {
            OnVmmConnected();
        }

        // ReSharper disable once UnusedParameter.Local
        private void ConnectionManager_NormalState(object sender, EventArgs e)
        {
            OnVmmNormalState();
        }

        // ReSharper disable once UnusedParameter.Local
        private void ConnectionManager_AbnormalState(object sender, EventArgs e)
        {
            OnVmmAbnormalState();
        }

        private void OnLanguageChanged([CanBeNull] LanguageChangedArgs obj)
        {
            LanguageChangedReceived();
        }

        protected abstract void LanguageChangedReceived();

        /// <summary>
        /// ConfigLoadCompleted reads session config 0 and sets ConfigTestName. That setter already
        /// calls LanguageChangedReceived, so it runs twice. Start and Stop run only for the
        /// currently active tool, and Load only for the target tool while tools change. The listed
        /// states are ignored, and any other value throws.
        /// </summary>
        private void StateChanged([NotNull] StateChangedEventArgs e)
        {
            switch (e.State)
            {
                case AppState.ConfigLoadCompleted:
                    ConfigSessionModel model = AppCore.ConfigManager.Get<ConfigSessionModel>(0);
                    ConfigTestName = model.ConfigTestName;
                    LanguageChangedReceived();
                    break;

                case AppState.AppRunning: // Start tool
                    if (AppCore.StateManager.CurrentlyActiveTool == ToolType)
                        Start();
                    break;

                case AppState.StoppingTool: // Stop tool
                    if (AppCore.StateManager.CurrentlyActiveTool == ToolType)
                        Stop();
                    break;

                case AppState.ChangingTool: // Load tool
                    if (AppCore.StateManager.TargetTool == ToolType)
                        Load();
                    break;

                case AppState.ConfigLoadStarted:
                    break;
                case AppState.NotStarted:
                    break;
                case AppState.AppCloseStarted:
                    break;
                case AppState.ShutDown:
                    break;
                case AppState.SignalFinder:
                    break;
                case AppState.UserInterfaceReady:
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public abstract void Print();

        protected abstract void Configure();

        protected abstract void Start();

        protected abstract void Load();

        public abstract void Stop();

        /// <summary>
        /// Empty hooks that subclasses override to react to connection, power or temperature
        /// changes.
        /// </summary>
        protected virtual void OnVmmDisconnected() { }
        protected virtual void OnVmmConnected() { }
        protected virtual void OnVmmNormalState() { }
        protected virtual void OnVmmAbnormalState() { }
    }
}
