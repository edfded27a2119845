using UILayer.Models.Common;

namespace UILayer.Models.TabWizard
{
    /// <summary>
    /// One test offered by a tab wizard.
    /// </summary>
    public class TabWizardTestModel : PropertyChangedBase
    {
    }
}
