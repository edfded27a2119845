namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Defines a reference waveform of a scope configuration.
    /// </summary>
    public class ReferenceWaveformConfigModel : BaseConfigModel
    {
    }
}
