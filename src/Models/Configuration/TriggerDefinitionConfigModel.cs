using UILayer.Enums;
using UILayer.Models.Common;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Stores configuration for trigger definitions and levels not included with the scope
    /// </summary>
    public class TriggerDefinitionConfigModel : BaseConfigModel
    {
        /// <summary>
        /// Backing variable for the hardware-specific factor for the length of time to not arm the scope for a new trigger after a trigger
        /// </summary>
        private ulong _TriggerHoldOffNanoseconds;

        /// <summary>
        /// Gets or sets the trigger hold-off time in nanoseconds
        /// </summary>
        public ulong TriggerHoldOffNanoseconds
        {
            get { return _TriggerHoldOffNanoseconds; }
            // The time is in nanoseconds and unsigned, so it cannot be negative. For example,
            // 1,000 is 1 µs.
            set { SetProperty(ref _TriggerHoldOffNanoseconds, value); }
        }

        /// <summary>
        /// Backing variable for the trigger hold off time setting
        /// </summary>
        private ulong _PostTriggerHoldOffNanoseconds;

        /// <summary>
        /// Gets or sets the trigger hold off time in nanoseconds
        /// </summary>
        public ulong PostTriggerHoldOffNanoseconds
        {
            get { return _PostTriggerHoldOffNanoseconds; }
            // This value is stored separately from TriggerHoldOffNanoseconds. Neither setter reads
            // or adjusts the other.
            set { SetProperty(ref _PostTriggerHoldOffNanoseconds, value); }
        }
    }
}
