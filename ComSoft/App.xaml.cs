/*
 * Main starts the program by hand. It shows a splash screen, sets the UI culture from the
 * configured language, creates the application and main window, and routes the window's messages
 * to the serial device watcher. It then installs a dispatcher synchronization context and starts
 * the simulated PC, and loads the models and the page plug-ins into the window's categories.
 * Finally it builds and shows the home page and runs the application, closing the splash once the
 * window first renders.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using HAL_Logger;
using LoggerDevices;
using Obbera.Model;
using Obbera.Page;
using QuaroVo;

namespace ComSoft
{
    /// <summary>
    /// The program's start: splash, main window, model and page plug-ins, home page.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// WPF windows and controls need a single-threaded apartment, so Main must carry this
        /// attribute.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            QuaroVoScreen splash = new QuaroVoScreen
            {
                ProgramName = "ComSoft",
                ProgramVersion = typeof(App).Assembly.GetName().Version.ToString()
            };
            splash.ShowSplash();

            // The culture is set before the application and window are created, so ResourceManager
            // lookups made on this thread while they are built use the configured language.
            CultureInfo culture = new CultureInfo(ProgrammConfigManager.Instance.Data.Language);
            Thread.CurrentThread.CurrentUICulture = culture;
            // DefaultThreadCurrentUICulture also covers threads started later, which would
            // otherwise get the system UI culture.
            CultureInfo.DefaultThreadCurrentUICulture = culture;

            App app = new App();
            app.InitializeComponent();
            MainWindow window = new MainWindow();
            app.MainWindow = window;
            // The window handle exists only once SourceInitialized fires, so the message hook for
            // the serial device watcher is added there rather than right after the window is
            // constructed.
            window.SourceInitialized += (sender, e) =>
                HwndSource.FromHwnd(new WindowInteropHelper(window).Handle).AddHook(SerialDeviceWatcher.Instance.WndProc);

            // The stand-ins' USB notifier posts its events to this thread once it runs; the
            // simulated loggers of SimulatedLoggers.txt are attached.
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext());
            SimulatedPC.Start();

            // The models have to be loaded first, because LoadPages hands them to the pages and
            // the home page below needs the same dictionary.
            Dictionary<Type, ModelBase> models = new ModelManager().LoadModels();
            PageManager pageManager = new PageManager(window.Categories);
            window.PageManager = pageManager;
            pageManager.LoadPages(models, window.AppFrame);

            // HomePage lives in WeltaVia.dll, which LoadPages does not scan.
            Obbera.Page.HomePage.HomePage home = new Obbera.Page.HomePage.HomePage();
            home.AllModels = models;
            home.PageManager = pageManager;
            home.NavService = window.AppFrame.NavigationService;
            home.AppFrame = window.AppFrame;
            home.Init();
            // The home page is put into the System category before AddShortcuts and Show run, so
            // it is registered with the window like the loaded pages.
            window.Categories[CategoryName.System].Add(home);
            home.AddShortcuts();
            home.Show();

            // The splash stays up until the window has rendered its content for the first time.
            window.ContentRendered += (sender, e) => splash.CloseSplash();
            app.Run(window);
        }
    }
}
