using UILayer.Enums;

namespace UILayer.Models.Common
{
    /// <summary>
    /// The meter reading of one channel.
    /// </summary>
    public class MeterChannelItem
    {
        public uint ChannelId { get; set; }

        public MeterDataState MeterDataState { get; set; }

        public float Value { get; set; }

        public float RmsValue { get; set; }

        public float MinValue { get; set; }

        public float MaxValue { get; set; }

        public float AvgValue { get; set; }

        public float Frequency { get; set; }

        /// <summary>
        /// In nanoseconds, as the library gives it.
        /// </summary>
        public float Period { get; set; }

        public float DutyCycle { get; set; }
    }
}
