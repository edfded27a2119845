namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Base of the scope channel configuration models.
    /// </summary>
    public class BaseChannelConfigModel : BaseConfigModel
    {
    }
}
