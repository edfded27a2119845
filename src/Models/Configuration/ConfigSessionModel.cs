namespace UILayer.Models.Configuration
{
    /// <summary>
    /// The loaded configuration session: the name of the test it configures.
    /// </summary>
    public class ConfigSessionModel : BaseConfigModel
    {
        private string _configTestName;

        public string ConfigTestName
        {
            get { return _configTestName; }
            set { SetProperty(ref _configTestName, value); }
        }
    }
}
