namespace UILayer.Models
{
    /// <summary>
    /// OFF is 0, so a default-initialised InvertType leaves samples unchanged.
    /// </summary>
    public enum InvertType
    {
        OFF = 0x00,       // Leave sample values as they are
        On                // Invert sample values
    }
}
