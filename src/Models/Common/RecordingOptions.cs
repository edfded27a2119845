using UILayer.Enums;

namespace UILayer.Models.Common
{
    /// <summary>
    /// A recording type offered to the user. The General option carries the specific
    /// RecordingType in Value.
    /// </summary>
    public class RecordingOptions
    {
        public RecordingOption Option { get; set; }

        public int Value { get; set; }
    }
}
