namespace UILayer.Models.Common
{
    /// <summary>
    /// Identifies the channel a scope trigger is taken from.
    /// </summary>
    public class ChannelIdentificationModel : PropertyChangedBase
    {
    }
}
