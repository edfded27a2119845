using UILayer.Models.Common;

namespace UILayer.Models.TabWizard
{
    /// <summary>
    /// One step of a tab wizard test.
    /// </summary>
    public class TabWizardStepModel : PropertyChangedBase
    {
    }
}
