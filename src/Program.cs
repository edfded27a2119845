using System;
using System.Windows;
using System.Windows.Threading;
using UILayer.Classes;
using UILayer.Converters;
using UILayer.Enums;
using UILayer.Models;
using UILayer.UserControls.DigitalMultimeter;
using UILayer.ViewModels.Common;
using UILayer.ViewModels.DigitalMultimeter;
using UILayer.Views;
using UILayer.VMM.Common;
using UILayer.VMM.Common.VMMConnectionManager;

namespace UILayer
{
    public static class Program
    {
        /// <summary>
        /// Creates the application core and the WPF application, starts the measurement library and
        /// connects to the first available device, opens the live multimeter tab, loads the
        /// configuration, then runs the main window until it closes, and shuts the library down.
        /// The application state follows each step, and the splash screen shows the start's
        /// progress until the main window has loaded.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            App app = App.Instance;
            StateManager stateManager = AppCore.StateManager;

            // The WPF application exists before the library starts, so that the first status
            // events find it.
            Application application = new Application();
            application.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/UILayer;component/Resources/Strings.xaml")
            });

            SplashScreenViewModel splashScreenViewModel = new SplashScreenViewModel();
            SplashScreenView splashScreen = new SplashScreenView { DataContext = splashScreenViewModel };
            splashScreen.Show();

            VMMController controller = VMMController.Instance;
            controller.Start();
            app.VmmController.LogInfo("Program::Main : measurement library started");
            ShowProgress(splashScreenViewModel, 25);
            ConnectionManager.Instance.ConnectDevice(new ConnectedDeviceModel());
            ShowProgress(splashScreenViewModel, 50);

            MainWindowViewModel mainWindowViewModel = new MainWindowViewModel();
            mainWindowViewModel.TabItems.Add(CreateLiveTab());
            ShowProgress(splashScreenViewModel, 75);

            stateManager.ChangeState(AppState.ConfigLoadStarted);
            AppCore.ConfigManager.Load();
            stateManager.ChangeState(AppState.ConfigLoadCompleted);
            stateManager.ChangeTool(ToolType.eMULTIMULTIMETER);
            ShowProgress(splashScreenViewModel, 100);

            MainWindow mainWindow = new MainWindow { DataContext = mainWindowViewModel };
            // The splash, the first window, took MainWindow; the main window takes it before the splash closes.
            application.MainWindow = mainWindow;
            mainWindow.Loaded += (sender, e) =>
            {
                splashScreen.Close();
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

        /// <summary>
        /// Moves the splash screen on, and lets it draw before the next step of the start runs.
        /// </summary>
        private static void ShowProgress(SplashScreenViewModel splashScreenViewModel, double value)
        {
            splashScreenViewModel.Value = value;
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => frame.Continue = false));
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// The tab of the live digital multimeter.
        /// </summary>
        private static TabItemViewModel CreateLiveTab()
        {
            DigitalMultimeterViewPortViewModel viewport = new DigitalMultimeterViewPortViewModel(App.Instance.MessengerInstance);
            return new TabItemViewModel(Visibility.Collapsed, 0, (uint)ToolType.eMULTIMULTIMETER)
            {
                ResourceKeyName = new EnumDescriptionConverter(typeof(ToolType)).ConvertToString(ToolType.eMULTIMULTIMETER),
                ViewPort = new DigitalMultimeterViewportView { DataContext = viewport },
                ViewToolBar = viewport.ViewToolBar,
                ConfigurationPaneContent = viewport.ConfigurationPaneContent,
                IsTabSelected = true
            };
        }
    }
}
