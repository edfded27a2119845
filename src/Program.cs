using System;
using System.Windows;
using UILayer.ViewModels.Common;
using UILayer.Views;
using UILayer.VMM.Common;

namespace UILayer
{
    public static class Program
    {
        /// <summary>
        /// Creates the application core, starts the measurement library, then runs the main
        /// window until it closes, and shuts the library down.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            App app = App.Instance;
            VMMController controller = VMMController.Instance;
            controller.Start();
            app.VmmController.LogInfo("Program::Main : measurement library started");

            Application application = new Application();
            application.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/UILayer;component/Resources/Strings.xaml")
            });

            MainWindow mainWindow = new MainWindow { DataContext = new MainWindowViewModel() };
            application.Run(mainWindow);

            controller.Terminate();
        }
    }
}
