using UILayer.Enums;

namespace UILayer.Models
{
    /// <summary>
    /// A scale of the scope's x axis: a time per division, or for the angle domain an angle per
    /// frame.
    /// </summary>
    public class XSampleRate
    {
        public AnglePerFrame AnglePerFrame { get; set; }

        public ulong NanoSeconds { get; set; }

        public string DisplayText { get; set; }
    }
}
