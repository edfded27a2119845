namespace UILayer.Classes
{
    /// <summary>
    /// The application-wide managers.
    /// </summary>
    public static class AppCore
    {
        private static readonly StateManager _stateManager = new StateManager();
        private static readonly ConfigManager _configManager = new ConfigManager();
        private static readonly ExternalContentManager _externalContentManager = new ExternalContentManager();

        public static StateManager StateManager
        {
            get { return _stateManager; }
        }

        public static ConfigManager ConfigManager
        {
            get { return _configManager; }
        }

        public static ExternalContentManager ExternalContentManager
        {
            get { return _externalContentManager; }
        }
    }
}
