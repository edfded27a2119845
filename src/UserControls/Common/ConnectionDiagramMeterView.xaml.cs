using System;
using System.Windows;
using UILayer.Classes;
using UILayer.Enums;
using UILayer.Event_Args;
using UILayer.EventManager;
using UILayer.Utilities;
using UILayer.ViewModels.Common;
using UILayer.Views.Common;

namespace UILayer.UserControls.Common
{
    /// <summary>
    /// Interaction logic for ConnectionDiagramMeterView.xaml
    /// </summary>
    public partial class ConnectionDiagramMeterView : IWeakEventListener
    {
        #region

        private string _SectionLabel;
        #endregion


        #region public methods

        public ConnectionDiagramMeterView()
        {
            InitializeComponent();
            // Listens to state changes through the weak state event manager and to the messenger,
            // so the label is set when the UI becomes ready and again when predefined mode is left.
            StateEventManager.AddListener(AppCore.StateManager, this);
            LanguageEventManager.AddListener(UserPreferencesViewModel.GetSingleInstance(), this);
            
            App.Instance.MessengerInstance.Register<ExitPredefinedModeArgs>(this, OnExitPredefinedMode);
        }

        #endregion


        #region public properties

        public string SectionLabel
        {
            get { return (_SectionLabel); }
            private set { SetProperty(ref _SectionLabel, value); }
        }

        #endregion

        #region private methods

        //If there is an external content connected via External CAN, when the user click on the "Yellow Bang", the setup dialog
        //shows up to allow clients to select the right message according to their network configurations, if they clicked the 
        //CANCEL button without selecting any out of two message candidates, the legacy content are still used by the application,
        //which has nothing to do with the "SectionLabel" field, so we have choose this function to reset the "SectionLabel" when
        //that event happens

        private void OnExitPredefinedMode(ExitPredefinedModeArgs args)
        {
            LoadStrings();
        }

        //This function is used to load the hard-coded strings
        private void LoadStrings()
        {
            // The "not available" text is shown only when there is no METER_ENTRY external
            // content. Otherwise the label is blank.
            if (!AppCore.ExternalContentManager.HasExternalContent("METER_ENTRY"))
            {
                SectionLabel = ResourceHelper.GetValueOrDefault<string>("Scope.RefWave.SectionLabel.RefWavesNotAvailable");
            }
            else
            {
                SectionLabel = "";
            }    
        }

        //Raised when the app state is changed
        private void StateManager_StateChanged(object sender, StateChangedEventArgs e)
        {
            switch (e.State)
            {
                case AppState.UserInterfaceReady:
                {
                        LoadStrings();
                }
                break;
            }
        }
        #endregion

        #region creation/init

        /// <summary>
        /// A language change reloads the label and a state change goes to StateManager_StateChanged;
        /// events from any other manager return false.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(LanguageEventManager))
            {
                LoadStrings();
                return(true);
            }

            if (managerType == typeof(StateEventManager))
            {
                StateManager_StateChanged(sender, (StateChangedEventArgs)e);
                return(true);
            }

            return(false);
        }

        #endregion

    }
}
