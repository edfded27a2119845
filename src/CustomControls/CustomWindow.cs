using System.Windows;

namespace UILayer.CustomControls
{
    /// <summary>
    /// The type of the application's main window, which tools maximize for full-screen mode.
    /// </summary>
    public class CustomWindow : Window
    {
    }
}
