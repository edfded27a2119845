using System.Xml.Serialization;
using UILayer.Enums;
using UILayer.Models.Common;
using UILayer.VMM.Common;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Defines the properties of a standard channel
    /// </summary>
    public class StandardChannelConfigModel : BaseChannelConfigModel
    {
        /// <summary>
        /// Backing variable for the channel state
        /// </summary>
        private bool _IsChannelOn;

        /// <summary>
        /// Gets or sets the channel state
        /// </summary>
        public bool IsChannelOn
        {
            get { return _IsChannelOn; }
            set { SetProperty(ref _IsChannelOn, value); }
        }

        /// <summary>
        /// Backing variable for channel type associated with this model
        /// </summary>
        private ChannelMeasurementType _MeasurementType;

        /// <summary>
        /// Gets or sets the measurement type
        /// </summary>
        public ChannelMeasurementType MeasurementType
        {
            get { return _MeasurementType; }
            // The measurement type and coupling are independent enums. Nothing here rejects a
            // combination.
            set { SetProperty(ref _MeasurementType, value); }
        }

        /// <summary>
        /// Backing variable for input coupling associated with this model
        /// </summary>
        private ChannelCouplingType _ChannelCoupling;

        /// <summary>
        /// Gets or sets the input coupling
        /// </summary>
        public ChannelCouplingType ChannelCoupling
        {
            get { return _ChannelCoupling; }
            set { SetProperty(ref _ChannelCoupling, value); }
        }

        /// <summary>
        /// Backing variable for low pass filter enable associated with this model
        /// </summary>
        private bool _LowPassFilterEnabled;

        /// <summary>
        /// Gets or sets low pass filter enable
        /// </summary>
        public bool LowPassFilterEnabled
        {
            get { return _LowPassFilterEnabled; }
            // A new model starts with the filter off, because an unset bool field is false.
            set { SetProperty(ref _LowPassFilterEnabled, value); }
        }

        /// <summary>
        /// Backing variable for the software specified scaling factor associated with this model
        /// </summary>
        private ulong _ScopeFilter;

        /// <summary>
        /// Gets or sets the scope filtering factor
        /// </summary>
        public ulong ScopeFilter
        {
            get { return _ScopeFilter; }
            // The factor is unsigned, so negative values cannot be stored. Zero is accepted
            // without a check.
            set { SetProperty(ref _ScopeFilter, value); }
        }

        /// <summary>
        /// Backing variable for invert signal type
        /// </summary>
        private InvertType _InvertSignal;

        /// <summary>
        /// Gets or sets the invert signal type
        /// </summary>
        public InvertType InvertSignal
        {
            get { return _InvertSignal; }
            // Inversion is an InvertType enum here, while DLC channels store a raw uint. Copying
            // between them needs a conversion.
            set { SetProperty(ref _InvertSignal, value); }
        }

        /// <summary>
        /// Backing variable for acquisition mode associated with this model
        /// </summary>
        private PlotModeType _AcquisitionMode;

        /// <summary>
        /// Gets or sets the acquisition mode
        /// </summary>
        public PlotModeType AcquisitionMode
        {
            get { return _AcquisitionMode; }
            // An unset mode holds PlotModeType's zero member until set or loaded.
            set { SetProperty(ref _AcquisitionMode, value); }
        }

        /// <summary>
        /// Backing variable for hardware scale associated with this model
        /// </summary>
        private ulong _HardwareScale;

        /// <summary>
        /// Gets or sets the hardware scale
        /// </summary>
        public ulong HardwareScale
        {
            get { return _HardwareScale; }
            // The hardware scale is unsigned and is not checked against any table of supported
            // scales.
            set { SetProperty(ref _HardwareScale, value); }
        }

        /// <summary>
        /// Backing variable whether the channel is shared with sig gen
        /// </summary>
        private bool _IsChannelSharedWithSigGen;

        /// <summary>
        /// Gets or sets whether the channel is shared with sig gen
        /// </summary>
        public bool IsChannelSharedWithSigGen
        {
            get { return _IsChannelSharedWithSigGen; }
            // This flag is not linked to the signal generator's channel numbers. Keeping them
            // consistent is left to the caller.
            set { SetProperty(ref _IsChannelSharedWithSigGen, value); }
        }

        /// <summary>
        /// Backing variable whether the LED is enabled or not
        /// </summary>
        private bool _IsLEDEnabled;

        /// <summary>
        /// Gets or sets whether the LED is operating in the enabled decoding or not
        /// </summary>
        public bool IsLEDEnabled
        {
            get { return _IsLEDEnabled; }
            set { SetProperty(ref _IsLEDEnabled, value); }
        }
    }
}
