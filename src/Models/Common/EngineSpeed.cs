namespace UILayer.Models.Common
{
    /// <summary>
    /// The engine speed read with a block, when the serial data supplies it.
    /// </summary>
    public class EngineSpeed
    {
        public bool IsEngineSpeedDataAvailable { get; set; }

        public double Value { get; set; }
    }
}
