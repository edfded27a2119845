using UILayer.Enums;
using UILayer.Models.Common;
using UILayer.VMM.Oscilloscope;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Defines the triggers supported with the scope
    /// </summary>
    public class ScopeTriggerConfigModel : BaseConfigModel
    {
        /// <summary>
        /// Backing variable for the primary trigger channel definition
        /// </summary>
        private ChannelIdentificationModel _ChannelIdentification;
        /// <summary>
        /// Gets or sets the channel identification
        /// </summary>
        public ChannelIdentificationModel ChannelIdentification
        {
            get { return _ChannelIdentification; }
            // The channel identification is null until assigned or loaded. Code reading the
            // trigger channel must handle that case.
            set { SetProperty(ref _ChannelIdentification, value); }
        }

        /// <summary>
        /// Backing variable for primary trigger type
        /// </summary>
        private TriggerType _PrimaryTrigger;
        /// <summary>
        /// Gets or sets the primary trigger type 
        /// </summary>
        public TriggerType PrimaryTrigger
        {
            get { return _PrimaryTrigger; }
            // The primary and secondary triggers share one enum. Nothing here stops both from
            // holding the same type.
            set { SetProperty(ref _PrimaryTrigger, value); }
        }

        /// <summary>
        /// Backing variable for the secondary trigger type
        /// </summary>
        private TriggerType _SecondaryTrigger;
        /// <summary>
        /// Gets or sets the secondary trigger type
        /// </summary>
        public TriggerType SecondaryTrigger
        {
            get { return _SecondaryTrigger; }
            set { SetProperty(ref _SecondaryTrigger, value); }
        }

        /// <summary>
        /// Backing variable for the trigger mode
        /// </summary>
        private TriggerModeType _TriggerMode;
        /// <summary>
        /// Gets or sets the trigger mode
        /// </summary>
        public TriggerModeType TriggerMode
        {
            get { return _TriggerMode; }
            // An unset mode holds the enum's zero member, so a new model uses whichever trigger
            // mode equals 0.
            set { SetProperty(ref _TriggerMode, value); }
        }

        /// <summary>
        /// Backing variable for the hardware-specific factor for the amount of time in nanoseconds the edge-based hardware trigger threshold must be met
        /// </summary>
        private ulong _TriggerThresholdNonoseconds;
        /// <summary>
        /// Gets or sets the hardware capability specific trigger threshold time in nanoseconds
        /// </summary>
        public ulong TriggerThresholdNonoseconds
        {
            get { return _TriggerThresholdNonoseconds; }
            // The time is in nanoseconds and unsigned. For example, 500 means the level must hold
            // for 0.5 µs.
            set { SetProperty(ref _TriggerThresholdNonoseconds, value); }
        }

        /// <summary>
        /// Backing variable for the count trigger edge threshold
        /// </summary>
        private long _ThresholdEdge = 0;
        /// <summary>
        /// Gets or sets the edge threshold
        /// </summary>
        public long ThresholdEdge
        {
            get { return _ThresholdEdge; }
            // The explicit 0 matches the default a long field would have anyway.
            set { SetProperty(ref _ThresholdEdge, value); }
        }

        /// <summary>
        /// Backing variable for the count trigger envelope maximum threshold
        /// </summary>
        private long _ThresholdEnvelopeMax = 0;
        /// <summary>
        /// Gets or sets the maximum threshold for one-shot envelope trigger
        /// </summary>
        public long ThresholdEnvelopeMax
        {
            get { return _ThresholdEnvelopeMax; }
            // The envelope maximum and minimum are set independently, and a minimum above the
            // maximum is kept as given.
            set { SetProperty(ref _ThresholdEnvelopeMax, value); }
        }

        /// <summary>
        /// Backing variable for the count trigger envelope minimum threshold
        /// </summary>
        private long _ThresholdEnvelopeMin = 0;
        /// <summary>
        /// Gets or sets the minimum threshold for one-shot envelope trigger
        /// </summary>
        public long ThresholdEnvelopeMin
        {
            get { return _ThresholdEnvelopeMin; }
            set { SetProperty(ref _ThresholdEnvelopeMin, value); }
        }

        /// <summary>
        /// Backing variable for trigger variation
        /// </summary>
        private TriggerVariation _TriggerVariation;
        /// <summary>
        /// Gets or sets the trigger variation
        /// </summary>
        public TriggerVariation TriggerVariation
        {
            get { return _TriggerVariation; }
            set { SetProperty(ref _TriggerVariation, value); }
        }

        /// <summary>
        /// Backing variable for auto trigger initial timeout
        /// </summary>
        private ulong _AutoTriggerInitialTimeoutMicroseconds;
        /// <summary>
        /// Gets or sets auto trigger initial timeout
        /// </summary>
        public ulong AutoTriggerInitialTimeoutMicroseconds
        {
            get { return _AutoTriggerInitialTimeoutMicroseconds; }
            // The timeout is in microseconds. For example, 1,000,000 is 1 s, and 0 is accepted.
            set { SetProperty(ref _AutoTriggerInitialTimeoutMicroseconds, value); }
        }

        /// <summary>
        /// Backing variable for auto trigger repeat timeout
        /// </summary>
        private ulong _AutoTriggerRepeatTimeoutMicroseconds;
        /// <summary>
        /// Gets or sets auto trigger repeat timeout
        /// </summary>
        public ulong AutoTriggerRepeatTimeoutMicroseconds
        {
            get { return _AutoTriggerRepeatTimeoutMicroseconds; }
            // The repeat timeout is separate from the initial timeout and uses the same unit.
            // Neither is checked against the other.
            set { SetProperty(ref _AutoTriggerRepeatTimeoutMicroseconds, value); }
        }

        /// <summary>
        /// Backing variable for the percentage of pre-trigger data to be displayed
        /// </summary>
        private float _XAxisPreTriggerPercentage;
        /// <summary>
        /// Gets or sets x-axis pre-trigger data for the scope
        /// </summary>
        public float XAxisPreTriggerPercentage
        {
            get { return _XAxisPreTriggerPercentage; }
            // The value is a percentage of the x axis. On a 10 ms wide axis, 25 shows 2.5 ms
            // before the trigger. Values outside 0 to 100 are not rejected.
            set { SetProperty(ref _XAxisPreTriggerPercentage, value); }
        }
    }
}
