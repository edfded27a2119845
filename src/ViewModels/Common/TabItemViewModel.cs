/*
 * A view model for one tab that holds its header text, its viewport, toolbar and configuration
 * pane controls, two visibility flags, and its owner and session ids. A session id of zero makes
 * the tab live. For a live tab, the header is rebuilt from the live configuration description,
 * falling back to a resource string or dashes. The rebuild runs from the base class's language
 * hook, when the resource key or test name is set, and when an exit-predefined-mode message
 * arrives. Selecting the tab calls the selection callback and records the tab's session as the
 * active one.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using UILayer.ViewModels.Oscilloscope;
using UILayer.Event_Args;

namespace UILayer.ViewModels.Common
{
    public class TabItemViewModel : Models.Common.PropertyChangedBase
    {
        #region Fields
        private string _TabHeader;
        private UserControl _ViewPort = null;
        private UserControl _ViewToolBar = null;
        private UserControl _ConfigurationPaneContent = null;
        private Visibility _isCloseButtonVisible = Visibility.Collapsed;
        private Visibility _TabVisibility = Visibility.Collapsed;
        private string _ConfigTestName;
        private bool _IsTabSelected = false;
        private string _ResourceKeyName;
        /// <summary>
        /// Optional callback that OnTabSelection passes the current IsTabSelected value; it stays
        /// unset unless a caller assigns it.
        /// </summary>
        public System.Action<bool> OnTabSelectionChanged;
        #endregion
        #region Constructors
        /// <summary>
        /// With the defaults this builds a live tab (session 0) whose close button is collapsed.
        /// TabVisibility is set to Visible here whatever the field default. The messenger
        /// registration lets an exit-predefined-mode message refresh the header.
        /// </summary>
        public TabItemViewModel(Visibility iscloseButtonVisible = Visibility.Collapsed, uint sessionId = 0, uint ownerId = 0)
        {
            IsCloseButtonVisible = iscloseButtonVisible;
            SessionId = sessionId;
            OwnerId = ownerId;
            TabVisibility = Visibility.Visible;
            App.Instance.MessengerInstance.Register<ExitPredefinedModeArgs>(this, OnExitPredefinedMode);
        }
        #endregion
        #region Properties
        public string TabHeader
        {
            get { return _TabHeader; }
            set
            {
                SetProperty(ref _TabHeader, value);
            }
        }

        public UserControl ViewPort
        {
            get { return _ViewPort; }
            set
            {
                SetProperty(ref _ViewPort, value);
            }
        }

        public UserControl ViewToolBar
        {
            get { return _ViewToolBar; }
            set
            {
                SetProperty(ref _ViewToolBar, value);
            }
        }

        public UserControl ConfigurationPaneContent
        {

            get { return _ConfigurationPaneContent; }
            set
            {
                SetProperty(ref _ConfigurationPaneContent, value);
            }
        }

        public Visibility IsCloseButtonVisible
        {
            get { return _isCloseButtonVisible; }
            set
            {
                SetProperty(ref _isCloseButtonVisible, value);
            }
        }

        public Visibility TabVisibility
        {
            get { return _TabVisibility; }
            set
            {
                SetProperty(ref _TabVisibility, value);
            }
        }

        /// <summary>
        /// Any nonzero SessionId makes the tab non-live, and LanguageChangedReceived then leaves
        /// its header alone.
        /// </summary>
        public bool IsLiveMode
        {
            get { return SessionId == 0; }
        }

        public string ConfigTestName
        {
            get
            {
                return _ConfigTestName;
            }
            set
            {
                // On a live tab, LanguageChangedReceived overwrites the backing field with the
                // live configuration description, so the value just set does not survive. The
                // second notification lets bindings pick up that replacement.
                SetProperty(ref _ConfigTestName, value);
                LanguageChangedReceived();
                RaisePropertyChanged("ConfigTestName");
            }
        }
        public bool IsTabSelected
        {
            get
            {
                return _IsTabSelected;
            }
            set
            {
                SetProperty(ref _IsTabSelected, value, OnTabSelection);
            }
        }

        public string ResourceKeyName
        {
            get { return _ResourceKeyName; }
            set
            {
                // This is stored without a change notification. The call that follows rebuilds the
                // header at once, so a live tab with an empty description shows this key's
                // resource text.
                _ResourceKeyName = value;
                LanguageChangedReceived();
            }
        }

        /// <summary>
        /// The selection callback given to SetProperty. Only a selection updates the application's
        /// active session id; deselecting leaves the previous id in place.
        /// </summary>
        private void OnTabSelection(bool isSelected)
        {
            if (OnTabSelectionChanged != null)
            {
                OnTabSelectionChanged(IsTabSelected);
            }
            if (isSelected)
            {
                Classes.AppCore.StateManager.CurrentlyActiveSessionId = SessionId;
            }
        }

        public uint OwnerId { get; set; }

        public uint SessionId { get; set; }

        public uint TempSessionId { get; set; }

        #endregion
        #region Methods

        public bool CanSelectArbitraryWaveform
        {
            get
            {
                // ViewPort must be set before this is read. A DataContext of any other type, or
                // null, fails the type test and gives false.
                var scopeViewport = ViewPort.DataContext as PlaybackScopeViewportViewModel;
                return scopeViewport is PlaybackScopeViewportViewModel && scopeViewport.CanSelectArbitraryWaveform;
            }
        }

        public void SelectArbitraryWaveform()
        {
            // Does nothing when the viewport's DataContext is not a playback scope viewport view
            // model; ViewPort itself must not be null.
            var scopeViewport = ViewPort.DataContext as PlaybackScopeViewportViewModel;
            if (scopeViewport is PlaybackScopeViewportViewModel)
                scopeViewport.SelectArbitraryWaveform();
        }

        public bool CanSaveAsArbitraryWaveform
        {
            get
            {
                var scopeViewport = ViewPort.DataContext as PlaybackScopeViewportViewModel;
                return scopeViewport is PlaybackScopeViewportViewModel && scopeViewport.CanSaveAsArbitraryWaveform;
            }
        }

        public void SaveAsArbitraryWaveform()
        {
            var scopeViewport = ViewPort.DataContext as PlaybackScopeViewportViewModel;
            if (scopeViewport is PlaybackScopeViewportViewModel)
                scopeViewport.SaveAsArbitraryWaveform();
        }

        public bool CanSaveAsReferenceWaveform
        {
            get
            {
                var scopeViewport = ViewPort.DataContext as PlaybackScopeViewportViewModel;
                return scopeViewport is PlaybackScopeViewportViewModel && scopeViewport.CanSaveAsReferenceWaveform;
            }
        }

        public void SaveAsReferenceWaveform()
        {
            var scopeViewport = ViewPort.DataContext as PlaybackScopeViewportViewModel;
            if (scopeViewport is PlaybackScopeViewportViewModel)
                scopeViewport.SaveAsReferenceWaveform();
        }


        /// <summary>
        /// Example for a live tab: a description of "Test A" sets the header to "Test A". An empty
        /// description with no ResourceKeyName gives "------", and with a key gives that resource's
        /// value. The field is written directly, so no change notification fires for ConfigTestName
        /// here.
        /// </summary>
        protected override void LanguageChangedReceived()
        {
            if (IsLiveMode)
            {
                _ConfigTestName = Classes.AppCore.ConfigManager.GetLiveConfigurationDescription();
                if (string.IsNullOrEmpty(ConfigTestName))
                {
                    if (string.IsNullOrEmpty(ResourceKeyName))
                        TabHeader = "------";
                    else
                        TabHeader = Utilities.ResourceHelper.GetValueOrDefault<string>(ResourceKeyName);
                }
                else
                    TabHeader = ConfigTestName;
            }
        }

        /// <summary>
        /// Handler for the message registered in the constructor; it reruns the live header
        /// refresh.
        /// </summary>
        private void OnExitPredefinedMode(ExitPredefinedModeArgs args)
        {
            LanguageChangedReceived();
        }
        #endregion
    }
}
