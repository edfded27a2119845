using UILayer.Enums;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Defines the properties of the acquisition configuration of a scope tool
    /// </summary>
    public class AcquisitionBasisConfigurationModel : BaseConfigModel
    {
        /// <summary>
        /// Backing variable for streaming mode
        /// </summary>
        private StreamingMode _StreamingMode;

        /// <summary>
        /// Gets or sets the streaming mode
        /// </summary>
        public StreamingMode StreamingMode
        {
            get { return _StreamingMode; }
            // The streaming mode and x-axis mode are set independently, with no cross-check in
            // this model.
            set { SetProperty(ref _StreamingMode, value); }
        }

        /// <summary>
        /// Backing variable for x axis mode
        /// </summary>
        private DomainMode _XAxisMode;

        /// <summary>
        /// Gets or sets the x axis mode
        /// </summary>
        public DomainMode XAxisMode
        {
            get { return _XAxisMode; }
            // An unset enum field holds the enum's zero value, so a new model uses whichever
            // x-axis mode equals 0.
            set { SetProperty(ref _XAxisMode, value); }
        }

        /// <summary>
        /// Backing variable for the time per division
        /// </summary>
        private ulong _TimePerDivisionNanoseconds;
        /// <summary>
        /// Gets or sets the nanosecond value per division
        /// </summary>
        public ulong TimePerDivisionNanoseconds
        {
            get { return _TimePerDivisionNanoseconds; }
            // The time is in nanoseconds. For example, 1,000,000 is 1 ms per division, and 10
            // divisions then span 10 ms. Zero is accepted.
            set { SetProperty(ref _TimePerDivisionNanoseconds, value); }
        }

        /// <summary>
        /// Backing variable for angle trigger interval
        /// </summary>
        private TriggerInterval _AngleTriggerInterval;
        /// <summary>
        /// Gets or sets the angle trigger interval where available
        /// </summary>
        public TriggerInterval AngleTriggerInterval
        {
            get { return _AngleTriggerInterval; }
            // The interval and the display range are stored even when the current mode does not
            // use angles.
            set { SetProperty(ref _AngleTriggerInterval, value); }
        }

        /// <summary>
        /// Backing variable for trigger display range
        /// </summary>
        private AnglePerFrame _TriggerDisplayRange;
        /// <summary>
        /// Gets or sets the angle range to display per trigger (degrees)
        /// </summary>
        public AnglePerFrame TriggerDisplayRange
        {
            get { return _TriggerDisplayRange; }
            // This is an enum member rather than a degree count, so any arithmetic on degrees
            // needs a conversion from the enum.
            set { SetProperty(ref _TriggerDisplayRange, value); }
        }
    }
}
