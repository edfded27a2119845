using UILayer.Enums;
using UILayer.Models.Common;
using UILayer.VMM.Common;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Defines the properties of a meter channel
    /// </summary>
    public class MeterChannelConfigModel : BaseConfigModel
    {
        /// <summary>
        /// Backing variable for the channel ID
        /// </summary>
        private uint _channelId;

        /// <summary>
        /// Gets or sets the channel aID
        /// </summary>
        public uint ChannelId
        {
            get { return _channelId; }
            // The channel ID is not checked for uniqueness. Two meter channels in one list may
            // carry the same ID.
            set { SetProperty(ref _channelId, value); }
        }

        /// <summary>
        /// Backing variable for the channel state
        /// </summary>
        private bool _isChannelOn;
        /// <summary>
        /// Gets or sets the channel state
        /// </summary>
        public bool IsChannelOn
        {
            get { return _isChannelOn; }
            set { SetProperty(ref _isChannelOn, value); }
        }

        /// <summary>
        /// Backing variable for the selected target probe type
        /// </summary>
        private ProbeColorCode _targetProbeType;

        /// <summary>
        /// Gets or sets the target probe type
        /// </summary>
        public ProbeColorCode TargetProbeType
        {
            get { return _targetProbeType; }
            // The target probe type and ProbeColor are stored separately. Setting one does not
            // update the other.
            set { SetProperty(ref _targetProbeType, value); }
        }

        /// <summary>
        /// Backing variable for the channel measurement type
        /// </summary>
        private ChannelMeasurementType _measurementType;

        /// <summary>
        /// Gets or sets the measurement type for a channel
        /// </summary>
        public ChannelMeasurementType MeasurementType
        {
            get { return _measurementType; }
            // The measurement type, signal type and coupling are independent enums. Nothing here
            // rejects a combination.
            set { SetProperty(ref _measurementType, value); }
        }

        /// <summary>
        /// Backing variable for the channel signal type
        /// </summary>
        private ChannelSignalType _signalType;

        /// <summary>
        /// Gets or sets the signal type for the channel
        /// </summary>
        public ChannelSignalType SignalType
        {
            get { return _signalType; }
            set { SetProperty(ref _signalType, value); }
        }

        /// <summary>
        /// Backing variable for the channel coupling type
        /// </summary>
        private ChannelCouplingType _channelCoupling;

        /// <summary>
        /// Gets or sets the input coupling for the channel
        /// </summary>
        public ChannelCouplingType ChannelCoupling
        {
            get { return _channelCoupling; }
            set { SetProperty(ref _channelCoupling, value); }
        }

        /// <summary>
        /// Backing variable for whether a channel has a low pass filter enabled
        /// </summary>
        private bool _lowPassFilterEnabled;

        /// <summary>
        /// Gets or sets whether the low pass filter is enabled for a channel
        /// </summary>
        public bool LowPassFilterEnabled
        {
            get { return _lowPassFilterEnabled; }
            set { SetProperty(ref _lowPassFilterEnabled, value); }
        }

        /// <summary>
        /// Backing variable for the channel hardware scale
        /// </summary>
        private ulong _channelHardwareScale;

        /// <summary>
        /// Gets or sets the channel hardware scale
        /// </summary>
        public ulong ChannelHardwareScale
        {
            get { return _channelHardwareScale; }
            // A hardware scale of 0 is what allows a software scale to count in HasSoftwareScale.
            set { SetProperty(ref _channelHardwareScale, value); }
        }

        /// <summary>
        /// Backing variable for the channel software scale
        /// </summary>
        private ulong _channelSoftwareScale;

        /// <summary>
        /// Gets or sets the channel software scale
        /// </summary>
        public ulong ChannelSoftwareScale
        {
            get { return _channelSoftwareScale; }
            // A software scale only takes effect, per HasSoftwareScale, while the hardware scale
            // is 0.
            set { SetProperty(ref _channelSoftwareScale, value); }
        }

        /// <summary>
        /// Gets whether the model has a software scale that is valid
        /// </summary>
        public bool HasSoftwareScale
        {
            // This property has no backing field and is recomputed on every read. For example,
            // software 5 with hardware 0 gives true, software 5 with hardware 2 gives false, and
            // software 0 always gives false.
            get { return _channelSoftwareScale != 0 && _channelHardwareScale == 0; }
        }

        /// <summary>
        /// Backing variable for selected probe color
        /// </summary>
        private uint _probeColor;
        /// <summary>
        /// Gets or sets the probe color
        /// </summary>
        public uint ProbeColor
        {
            get { return _probeColor;  }
            // The probe color is a raw number, kept apart from TargetProbeType.
            set { SetProperty(ref _probeColor, value); }
        }

        /// <summary>
        /// Backing variable for channel shared with sig gen
        /// </summary>
        private bool _isSharedWithSigGen;
        /// <summary>
        /// Gets or sets whether this channel is shared with sig gen
        /// </summary>
        public bool IsSharedWithSigGen
        {
            get { return _isSharedWithSigGen; }
            // This flag is not linked to the signal generator's channel numbers. Keeping the two
            // consistent is up to the caller.
            set { SetProperty(ref _isSharedWithSigGen, value); }
        }

        /// <summary>
        /// Backing variable for channel is probe required or not
        /// </summary>
        private bool _isProbeRequired;
        /// <summary>
        /// Gets or sets whether this channel is probe required or not
        /// </summary>
        public bool IsProbeRequired
        {
            get { return _isProbeRequired; }
            set { SetProperty(ref _isProbeRequired, value); }
        }

        /// <summary>
        /// Backing variable for channel is LED enabled or not
        /// </summary>
        private bool _isLEDEnabled;
        /// <summary>
        /// Gets or sets whether this channel is LED enabled or not
        /// </summary>
        public bool IsLEDEnabled
        {
            get { return _isLEDEnabled; }
            set { SetProperty(ref _isLEDEnabled, value); }
        }

        /// <summary>
        /// Backing variable for channel is for the Delta view
        /// </summary>
        private bool _isDeltaEnabled;
        /// <summary>
        /// Gets or sets whether this channel is in the Delta view
        /// </summary>
        public bool IsDeltaEnabled
        {
            get { return _isDeltaEnabled; }
            set { SetProperty(ref _isDeltaEnabled, value); }
        }

        /// <summary>
        /// Backing value for TimePerDivision
        /// </summary>
        private uint _uTimePerDivisionMilliseconds;
        /// <summary>
        /// Gets or sets the timePerDivision
        /// </summary>
        public uint TimePerDivisionMilliseconds
        {
            get { return _uTimePerDivisionMilliseconds; }
            // The time is in milliseconds as a uint, while the scope uses nanoseconds as a ulong.
            // For example, 20 ms here equals 20,000,000 ns there.
            set { SetProperty(ref _uTimePerDivisionMilliseconds, value); }
        }

        /// <summary>
        /// Backing variable for DisplayOffset
        /// </summary>
        private double _DisplayOffset;

        /// <summary>
        /// Gets or sets the display offset
        /// </summary>
        public double DisplayOffset
        {
            get { return _DisplayOffset; }
            // The offset is a double with no range check, so negative and fractional offsets are
            // kept as given.
            set { SetProperty(ref _DisplayOffset, value); }
        }
    }
}
