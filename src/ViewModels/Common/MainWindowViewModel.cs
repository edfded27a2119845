using System.Windows;
using System.Windows.Input;
using UILayer.Commands;
using UILayer.Models.Common;
using UILayer.Utilities;
using UILayer.Views;

namespace UILayer.ViewModels.Common
{
    /// <summary>
    /// View model of the main window: its menu and whether its chrome is shown.
    /// </summary>
    public class MainWindowViewModel : PropertyChangedBase
    {
        private Visibility _fullScreenModeVisibility = Visibility.Visible;

        public MainWindowViewModel()
        {
            MenuCommand = new RelayCommand(p => OnMenuItem((MenuItems)p));
        }

        /// <summary>
        /// Collapsed while the window is in full-screen mode, which hides the menu and title bar.
        /// </summary>
        public Visibility FullScreenModeVisibility
        {
            get { return _fullScreenModeVisibility; }
            set { SetProperty(ref _fullScreenModeVisibility, value); }
        }

        /// <summary>
        /// Runs the menu item given as parameter.
        /// </summary>
        public ICommand MenuCommand { get; private set; }

        private void OnMenuItem(MenuItems item)
        {
            switch (item)
            {
                case MenuItems.FileExit:
                    Tools.GetMainWindow().Close();
                    break;
                case MenuItems.HelpAboutNGVMM:
                    new AboutDialog().ShowDialog();
                    break;
            }
        }
    }
}
