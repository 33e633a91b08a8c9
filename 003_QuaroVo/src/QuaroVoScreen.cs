/*
 * Shows a splash window bound to these text properties on a separate STA thread with its own
 * dispatcher loop. ShowSplash publishes the window through a shared field, and CloseSplash, called
 * later from any thread, reads that field and queues the close.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;

namespace QuaroVo
{
    public class QuaroVoScreen : INotifyPropertyChanged
    {
        public string CompanyName { get; set; }
        public string StreetAddress { get; set; }
        public string ZipCity { get; set; }
        public string CopyrightString { get; set; }
        public string Url { get; set; }
        public string ProgramName { get; set; }
        public string ProgramVersion { get; set; }
        public string Slogan { get; set; }

        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };

        /// <summary>
        /// Written by the splash thread and read by the caller of CloseSplash, hence volatile.
        /// </summary>
        private volatile SplashWindow _splashScreen;

        /// <summary>
        /// Closes the splash window on its own thread's dispatcher, which then ends that thread.
        /// </summary>
        public void CloseSplash()
        {
            // Copied once so the null check and the call use the same window.
            SplashWindow splashScreen = _splashScreen;
            if (splashScreen != null)
                splashScreen.Dispatcher.BeginInvoke(new Action(splashScreen.Close));
        }

        public void ShowSplash()
        {
            Thread splashThread = new Thread(() =>
            {
                SplashWindow splashScreen =
                    new SplashWindow
                    {
                        DataContext = this,
                        Topmost = true,
                        ShowInTaskbar = false
                    };

                splashScreen.Show();
                // Set only after Show, so a CloseSplash call made before this point closes
                // nothing.
                _splashScreen = splashScreen;

                // Closing ends Dispatcher.Run below, which lets the thread finish.
                splashScreen.Closed += (sender, e) =>
                    splashScreen.Dispatcher.InvokeShutdown();

                Dispatcher.Run();
            });

            // WPF windows require an STA thread.
            splashThread.SetApartmentState(ApartmentState.STA);
            splashThread.IsBackground = true;
            splashThread.Start();
        }
    }
}
