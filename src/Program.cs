using System;
using System.Windows;
using UILayer.Classes;
using UILayer.Enums;
using UILayer.Models;
using UILayer.ViewModels.Common;
using UILayer.Views;
using UILayer.VMM.Common;
using UILayer.VMM.Common.VMMConnectionManager;

namespace UILayer
{
    public static class Program
    {
        /// <summary>
        /// Creates the application core, starts the measurement library and connects to the first
        /// available device, then runs the main window until it closes, and shuts the library
        /// down. The application state follows each step.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            App app = App.Instance;
            StateManager stateManager = AppCore.StateManager;
            VMMController controller = VMMController.Instance;
            controller.Start();
            app.VmmController.LogInfo("Program::Main : measurement library started");
            ConnectionManager.Instance.ConnectDevice(new ConnectedDeviceModel());

            Application application = new Application();
            application.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/UILayer;component/Resources/Strings.xaml")
            });

            MainWindow mainWindow = new MainWindow { DataContext = new MainWindowViewModel() };
            mainWindow.Loaded += (sender, e) =>
            {
                stateManager.ChangeState(AppState.UserInterfaceReady);
                stateManager.ChangeState(AppState.AppRunning);
            };
            mainWindow.Closed += (sender, e) =>
            {
                stateManager.ChangeState(AppState.AppCloseStarted);
                stateManager.ChangeState(AppState.StoppingTool);
                stateManager.ChangeState(AppState.ShutDown);
            };
            application.Run(mainWindow);

            controller.Terminate();
        }
    }
}
