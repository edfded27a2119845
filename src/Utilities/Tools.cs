using System.Windows;

namespace UILayer.Utilities
{
    public static class Tools
    {
        /// <summary>
        /// Returns the application's main window, or null before the application runs.
        /// </summary>
        public static Window GetMainWindow()
        {
            return Application.Current == null ? null : Application.Current.MainWindow;
        }
    }
}
