/*
 * Builds the playback settings shown for one scope session from a ScopeConfiguration. The
 * constructor stores the configuration and then loads the domain, x-axis scale and trigger period
 * lists from a ScopeConfigPaneDataModel. It preselects the entries that match the configuration's
 * stored values, and the bound properties then hold those choices. Every property setter except
 * IsEnabled goes through SetProperty.
 */
using System.Collections.ObjectModel;
using System.Linq;
using UILayer.Models;
using UILayer.Models.Common;

namespace UILayer.ViewModels.Common
{
    public class PlaybackDivisionViewModel : PropertyChangedBase
    {
        #region DataMembers 
        string token;
        public uint sessionId;
        #endregion

        #region constructor 
        /// <summary>
        /// The parameters field must be assigned before LoadPlayBackConfiguration runs, because the
        /// load reads the domain, scale and trigger values from it.
        /// </summary>
        public PlaybackDivisionViewModel(string token, uint sessionID , ScopeConfiguration parameters)
        {
            this.token = token;
            this.sessionId = sessionID;
            // This empty collection is replaced during the load by the list for the current
            // domain.
            this.XAxisScaleSource = new ObservableCollection<XSampleRate>();
            this.parameters = parameters;
            this.LoadPlayBackConfiguration(); 
        }

        private void LoadPlayBackConfiguration()
        {
            ScopeConfigPaneDataModel configDataObject = new ScopeConfigPaneDataModel(); 


            ScopeDomains = configDataObject.GetAllDomains();
            // parameters.DomainMode has to match one of the returned domains. Otherwise
            // CurrentDomain is null and the reads of CurrentDomain.Domain that follow throw.
            CurrentDomain = ScopeDomains.FirstOrDefault(m => (uint)m.Domain == parameters.DomainMode);

            TriggerPeriodicitySource = new ObservableCollection<TriggerPeriodicityParameter>(configDataObject.GetTriggerPeriodicityList());
            // The scale list depends on the domain, so it can only be built after CurrentDomain is
            // chosen.
            XAxisScaleSource = new ObservableCollection<XSampleRate>(configDataObject.GetXAxisScaleList(CurrentDomain.Domain));
                       
            // Angle-domain scales are matched by AnglePerFrame cast to uint. All other domains
            // match NanoSeconds against UserNanosecondsPerDivision, and a scale with no exact
            // match leaves the selection null.
            if (CurrentDomain.Domain == Enums.DomainMode.ANGLE_DOMAIN)
            {
                SelectedXAxisScale = XAxisScaleSource.FirstOrDefault(x => (uint)x.AnglePerFrame == parameters.AnglePerFrame);
            }
            else
            {
                SelectedXAxisScale = XAxisScaleSource.FirstOrDefault(x => x.NanoSeconds == parameters.UserNanosecondsPerDivision);
            }
            // The trigger period is matched by its uint value, and it is null if nothing in the
            // list is equal.
            SelectedTriggerPeriod = TriggerPeriodicitySource.FirstOrDefault(x => (uint)x.TriggerPeriodicity == parameters.TriggerPeriodicity);
            // After every load, playback is in frame mode whatever the configuration holds.
            IsFrameModePlayback = true;
            // Runs after the scale is selected, so the label shows the preselected scale, and
            // nothing when no scale matched.
            XAxisScaleMode= SelectedXAxisScale?.DisplayText;
        }
        #endregion

        private ScopeDomain _Domain;
        public ScopeDomain CurrentDomain
        {
            get { return _Domain; }
            set
            {
                SetProperty(ref _Domain, value);
            }
        }

        private ObservableCollection<ScopeDomain> _ScopeDomains;
        public ObservableCollection<ScopeDomain> ScopeDomains
        {
            get { return _ScopeDomains; }
            set
            {
                SetProperty(ref _ScopeDomains, value);
            }
        }

      

        private string _xAxisScaleMode;
        public string XAxisScaleMode
        {
            get { return _xAxisScaleMode; }
            set
            {
                SetProperty(ref _xAxisScaleMode, value);
            }
        }

        private ObservableCollection<TriggerPeriodicityParameter> _TriggerPeriodicitySource;
        public ObservableCollection<TriggerPeriodicityParameter> TriggerPeriodicitySource
        {
            get { return _TriggerPeriodicitySource; }
            set
            {
                SetProperty(ref _TriggerPeriodicitySource, value);
            }
        }

        private TriggerPeriodicityParameter _SelectedTriggerPeriod;
        public TriggerPeriodicityParameter SelectedTriggerPeriod
        {
            get { return _SelectedTriggerPeriod; }
            set
            {
                SetProperty(ref _SelectedTriggerPeriod, value);
            }
        }

        private bool _isFrameModePlayback;
        public bool IsFrameModePlayback
        {
            get { return _isFrameModePlayback; }
            set
            {
                SetProperty(ref _isFrameModePlayback, value);
            }
        }

        private ObservableCollection<XSampleRate> _XAxisScaleSource;
        public ObservableCollection<XSampleRate> XAxisScaleSource
        {
            get { return _XAxisScaleSource; }
            set
            {
                SetProperty(ref _XAxisScaleSource, value);
            }
        }

        private XSampleRate _SelectedXAxisScale;
        public XSampleRate SelectedXAxisScale
        {
            get { return _SelectedXAxisScale; }
            set
            {
                SetProperty(ref _SelectedXAxisScale, value);
            }
        }
  
        /// <summary>
        /// Unlike the other properties, this plain auto-property does not go through SetProperty.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Set once in the constructor and read only by LoadPlayBackConfiguration.
        /// </summary>
        private ScopeConfiguration parameters;
    }
}
