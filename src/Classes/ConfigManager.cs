using System.Collections.Generic;
using System.Linq;
using UILayer.Models.Configuration;
using UILayer.VMM.Common;

namespace UILayer.Classes
{
    /// <summary>
    /// The configuration the measurement library has loaded: its description and the models
    /// read from it.
    /// </summary>
    public class ConfigManager
    {
        private readonly List<BaseConfigModel> _models = new List<BaseConfigModel>();

        /// <summary>
        /// Reads the loaded configuration session.
        /// </summary>
        public void Load()
        {
            _models.Clear();
            _models.Add(new ConfigSessionModel { ConfigTestName = GetLiveConfigurationDescription() });
        }

        /// <summary>
        /// The index-th model of type T that Load read.
        /// </summary>
        public T Get<T>(int index) where T : BaseConfigModel
        {
            return _models.OfType<T>().ElementAt(index);
        }

        /// <summary>
        /// The test description of the external configuration file in use, or an empty string
        /// without one.
        /// </summary>
        public string GetLiveConfigurationDescription()
        {
            string filePath;
            NativeMethods.VMMController_ExternalConfiguration_GetConfigurationFilePath(out filePath);
            if (string.IsNullOrEmpty(filePath))
                return string.Empty;

            string description;
            NativeMethods.VMMController_ExternalConfiguration_GetTestDescription(filePath, out description);
            return description ?? string.Empty;
        }
    }
}
