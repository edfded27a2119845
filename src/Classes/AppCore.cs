namespace UILayer.Classes
{
    /// <summary>
    /// The application-wide managers.
    /// </summary>
    public static class AppCore
    {
        private static readonly StateManager _stateManager = new StateManager();

        public static StateManager StateManager
        {
            get { return _stateManager; }
        }
    }
}
