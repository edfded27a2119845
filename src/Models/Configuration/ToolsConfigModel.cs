using System.Xml.Serialization;
using UILayer.Enums;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Defines the configuration of the enabled tools
    /// </summary>
    public class ToolsConfigModel : BaseConfigModel
    {
        /// <summary>
        /// Backing variable for default tool selection
        /// </summary>
        private ToolType _defaultTool;

        /// <summary>
        /// Gets or sets the default enabled tool
        /// </summary>
        public ToolType DefaultTool
        {
            get { return _defaultTool; }
            // The default tool is not tied to the Show flags. A default tool whose flag is false
            // is kept as given.
            set { SetProperty(ref _defaultTool, value); }
        }

        /// <summary>
        /// Backing variable for show configuration pane enable
        /// </summary>
        private bool _showConfigurationPane;

        /// <summary>
        /// Gets or sets the tool configuration pane show setting
        /// </summary>
        public bool ShowConfigurationPane
        {
            get { return _showConfigurationPane; }
            // Every flag in this model starts false, so a new model shows no pane or tool until
            // set or loaded.
            set { SetProperty(ref _showConfigurationPane, value); }
        }

        /// <summary>
        /// Backing variable for scope tool enable
        /// </summary>
        private bool _showScopeTool;

        /// <summary>
        /// Gets or sets the scope tool configuration setting
        /// </summary>
        public bool ShowScopeTool
        {
            get { return _showScopeTool; }
            // Each Show flag is independent. All of them false is a state this model accepts.
            set { SetProperty(ref _showScopeTool, value); }
        }

        /// <summary>
        /// Backing variable for meter tool enable
        /// </summary>
        private bool _showMeterTool;

        /// <summary>
        /// Gets or sets the meter tool configuration setting
        /// </summary>
        public bool ShowMeterTool
        {
            get { return _showMeterTool; }
            // The meter flag only controls whether the tool is shown. The meter channel settings
            // are kept either way.
            set { SetProperty(ref _showMeterTool, value); }
        }

        /// <summary>
        /// Backing variable for sig gen tool enable
        /// </summary>
        private bool _showSignalGeneratorTool;

        /// <summary>
        /// Gets or sets the sig gen tool configuration setting
        /// </summary>
        public bool ShowSignalGeneratorTool
        {
            get { return _showSignalGeneratorTool; }
            // Hiding the signal generator does not change its stored output state in the signal
            // generator settings.
            set { SetProperty(ref _showSignalGeneratorTool, value); }
        }

        /// <summary>
        /// Backing variable for vibration analyzer tool enable
        /// </summary>
        private bool _showVibrationAnalyzerTool;

        /// <summary>
        /// Gets or sets the vibration analyzer tool configuration setting
        /// </summary>
        public bool ShowVibrationAnalyzerTool
        {
            get { return _showVibrationAnalyzerTool; }
            set { SetProperty(ref _showVibrationAnalyzerTool, value); }
        }


        /// <summary>
        /// Backing variable for driveshaft balance tool enable
        /// </summary>
        private bool _showDriveshaftBalanceTool;

        /// <summary>
        /// Gets or sets the driveshaft balance tool setting
        /// </summary>
        public bool ShowDriveshaftBalanceTool
        {
            get { return _showDriveshaftBalanceTool; }
            // The driveshaft flag is separate from the driveshaft balance settings, which stay
            // stored while the tool is hidden.
            set { SetProperty(ref _showDriveshaftBalanceTool, value); }
        }

        /// <summary>
        /// Backing variable for battery health tool enable
        /// </summary>
        private bool _showBatteryHealthTool;

        /// <summary>
        /// Gets or sets the configuration setting to show the battery health tool
        /// </summary>
        public bool ShowBatteryHealthTool
        {
            get { return _showBatteryHealthTool; }
            // The battery health flag follows the same rule as the others and starts false until
            // set or loaded.
            set { SetProperty(ref _showBatteryHealthTool, value); }
        }
    }
}
