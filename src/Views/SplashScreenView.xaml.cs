using System.Windows;

namespace UILayer.Views
{
    /// <summary>
    /// The window shown while the program starts, with the progress of the start. Its
    /// DataContext is the SplashScreenViewModel.
    /// </summary>
    public partial class SplashScreenView : Window
    {
        public SplashScreenView()
        {
            InitializeComponent();
        }
    }
}
