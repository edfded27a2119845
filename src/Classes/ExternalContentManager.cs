using System.Linq;
using UILayer.VMM.Common;

namespace UILayer.Classes
{
    /// <summary>
    /// The external content (integration points) of the loaded configuration.
    /// </summary>
    public class ExternalContentManager
    {
        /// <summary>
        /// True when the configuration has an integration point with this id.
        /// </summary>
        public bool HasExternalContent(string integrationPointId)
        {
            string[] integrationPointIds, integrationTemplateIds, integrationPointURLs;
            NativeMethods.VMMController_ExternalConfiguration_GetIntegrationPoints(out integrationPointIds, out integrationTemplateIds, out integrationPointURLs);
            return integrationPointIds != null && integrationPointIds.Contains(integrationPointId);
        }
    }
}
