using UILayer.Enums;

namespace UILayer.Models.Common
{
    /// <summary>
    /// The record settings of one tool, as the recording manager stores them. RecordingFrom and
    /// RecordingLength are in seconds for a time recording and in frames for a frame recording.
    /// </summary>
    public class RecordSetting
    {
        public RecordingType RecordingType { get; set; }

        public uint PrecisionType { get; set; }

        public long RecordingFrom { get; set; }

        public ulong RecordingLength { get; set; }

        public bool AutoSave { get; set; }

        public bool BeepNotification { get; set; }

        /// <summary>
        /// True when a recording's start time and total time are known (playback), in
        /// microseconds.
        /// </summary>
        public bool IsPreactivationParamsValid { get; set; }

        public double RecordStartTime { get; set; }

        public double TotalRecordTime { get; set; }
    }
}
