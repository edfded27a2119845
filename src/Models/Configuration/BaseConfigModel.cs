using UILayer.Models.Common;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Base of the configuration models: change notification for their settings.
    /// </summary>
    public class BaseConfigModel : PropertyChangedBase
    {
    }
}
