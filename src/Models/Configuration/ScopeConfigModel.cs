using System.Xml.Serialization;
using System.Collections.Generic;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Holds configuration information related to the scope that is stored in the application configuration file.
    /// </summary>
    public class ScopeConfigModel : BaseConfigModel
    {
        /// <summary>
        /// Backing variable for visual scope configuration
        /// </summary>
        private ScopeViewConfigModel _ScopeViewConfiguration;

        /// <summary>
        /// Gets or sets the currently enabled scope types
        /// </summary>
        public ScopeViewConfigModel ScopeViewConfiguration
        {
            get { return _ScopeViewConfiguration; }
            // A configuration built with the parameterless constructor leaves this property and
            // every other property here null until assigned or deserialized.
            set { SetProperty(ref _ScopeViewConfiguration, value); }
        }

        /// <summary>
        /// Backing variable for general acquisition basis configuration
        /// </summary>
        private AcquisitionBasisConfigurationModel _AcquisitionBasis;

        /// <summary>
        /// Gets or sets the acquisition configuration
        /// </summary>
        public AcquisitionBasisConfigurationModel AcquisitionBasis
        {
            // Replacing the object raises a change. Edits made inside the existing object do not
            // raise a change for this property.
            get { return _AcquisitionBasis; }
            set { SetProperty(ref _AcquisitionBasis, value); }
        }
        /// <summary>
        /// List of standard scope channels
        /// </summary>
        private List<StandardChannelConfigModel> _StandardChannels;

        /// <summary>
        /// Gets or sets the standard channel configurations
        /// </summary>
        public List<StandardChannelConfigModel> StandardChannels
        {
            get { return _StandardChannels; }
            // The channel lists are held by reference. Adding or removing items raises nothing
            // here, because List<T> has no change events.
            set { SetProperty(ref _StandardChannels, value); }
        }

        /// <summary>
        /// List of DLC Channels
        /// </summary>
        private List<DLCChannelConfigModel> _DLCChannels;

        /// <summary>
        /// Gets or sets the dlc channel configurations
        /// </summary>
        public List<DLCChannelConfigModel> DLCChannels
        {
            get { return _DLCChannels; }
            // The list may be null if the file held no DLC channels or the constructor was given
            // null.
            set { SetProperty(ref _DLCChannels, value); }
        }

        /// <summary>
        /// List of extended Channels
        /// </summary>
        private List<ExtendedChannelConfigModel> _ExtendedChannels;

        /// <summary>
        /// Gets or sets the extended channel configurations
        /// </summary>
        public List<ExtendedChannelConfigModel> ExtendedChannels
        {
            get { return _ExtendedChannels; }
            set { SetProperty(ref _ExtendedChannels, value); }
        }

        /// <summary>
        /// Backing variable for scope-related trigger settings
        /// </summary>
        private ScopeTriggerConfigModel _ScopeTriggerConfiguration;

        /// <summary>
        /// Gets or sets the trigger setting configuration for scope-related triggers
        /// </summary>
        public ScopeTriggerConfigModel ScopeTriggerConfiguration
        {
            get { return _ScopeTriggerConfiguration; }
            set
            {
                // Unless the trigger type overloads the operator, != compares references. A new
                // but equal object still raises a change, while the same instance does not.
                if (_ScopeTriggerConfiguration != value)
                {
                    _ScopeTriggerConfiguration = value;
                    // The string must match the property name exactly, or bindings to this
                    // property will not refresh.
                    this.RaisePropertyChanged("ScopeTriggerConfiguration");
                }
            }
        }

        /// <summary>
        /// Backing variable for the reference waveforms
        /// </summary>
        private List<ReferenceWaveformConfigModel> _referenceWaveforms;

        /// <summary>
        /// Gets or sets the reference waveform configurations
        /// </summary>
        public List<ReferenceWaveformConfigModel> ReferenceWaveforms
        {
            get { return _referenceWaveforms; }
            // Reference waveforms follow the same rule as the channel lists: only replacing the
            // whole list raises a change.
            set { SetProperty(ref _referenceWaveforms, value); }
        }

        /// <summary>
        /// Passing a null model throws NullReferenceException instead of converting to null.
        /// </summary>
        public static implicit operator ScopeViewConfigModel(ScopeConfigModel model)
        {
            return model.ScopeViewConfiguration;
        }

        /// <summary>
        /// This returns the stored list itself, not a copy, so changes made through the result
        /// alter this model's channels. A null model throws.
        /// </summary>
        public static implicit operator List<StandardChannelConfigModel>(ScopeConfigModel model)
        {
            return model.StandardChannels;
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="scopeViewConfiguration">Configuration settings for the scope view</param>
        /// <param name="acquisitionBasis">Acquisition configuration for the scope</param>
        /// <param name="standardChannels">List of standard scope channels</param>
        /// <param name="dlcChannels">List of DLC scope channels</param>
        /// <param name="extendedChannels">List of extended scope channels</param>
        /// <param name="scopeTriggerConfiguration">Settings for scope-related triggers</param>
        /// <param name="referenceWaveforms">List of reference waveforms</param>
        public ScopeConfigModel(ScopeViewConfigModel scopeViewConfiguration, 
                                  AcquisitionBasisConfigurationModel acquisitionBasis, 
                                  List<StandardChannelConfigModel> standardChannels,
                                  List<DLCChannelConfigModel> dlcChannels, 
                                  List<ExtendedChannelConfigModel> extendedChannels,
                                  ScopeTriggerConfigModel scopeTriggerConfiguration,
                                  List<ReferenceWaveformConfigModel> referenceWaveforms)
        {
            // Each argument goes through its setter, so the same change notifications fire as for
            // later assignments. Null arguments are stored as null.
            this.ScopeViewConfiguration = scopeViewConfiguration;
            this.AcquisitionBasis = acquisitionBasis;
            this.StandardChannels = standardChannels;
            this.DLCChannels = dlcChannels;
            this.ExtendedChannels = extendedChannels;
            this.ScopeTriggerConfiguration = scopeTriggerConfiguration;
            this.ReferenceWaveforms = referenceWaveforms;
        }

        /// <summary>
        /// Default constructor (needed for XmlSerialize)
        /// </summary>
        public ScopeConfigModel()
            : base()
        {
        }
    }
}
