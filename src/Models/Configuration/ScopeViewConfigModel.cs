namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Defines the view configuration of a scope tool.
    /// </summary>
    public class ScopeViewConfigModel : BaseConfigModel
    {
    }
}
