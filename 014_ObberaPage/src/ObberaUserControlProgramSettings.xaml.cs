/*
 * Settings panel embedded in the options page. Once the page loads, it subscribes to the page's
 * navigation events and shows the program's file version. Its two hyperlink handlers open the home
 * URL and a mail address through the operating-system shell.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Obbera.Page;
using SydaTia;
using Obbera.Model;
using System.Windows.Navigation;
using System.Diagnostics;

namespace Obbera.Page
{
    /// <summary>
    /// Interaction logic for ObberaUserControlProgramSettings.xaml
    /// </summary>
    public partial class ObberaUserControlProgramSettings : UserControl
    {
        private ObberaPageProgramSettings ContainingPage;

        public ObberaUserControlProgramSettings(ObberaPageProgramSettings containingPage)
        {
            InitializeComponent();
            ContainingPage = containingPage;
        }

        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            // The page's NavigationService is read here, at load time, and must exist by then, or
            // this line throws.
            ContainingPage.NavigationService.Navigating += new NavigatingCancelEventHandler(OnNavigation);
            Init();
        }

        private void OnNavigation(object sender, NavigatingCancelEventArgs e)
        {
        }

        public bool IsAbstract
        {
            get { return false; }
        }

        private void HandleRequestObberaHome(object sender, RoutedEventArgs e)
        {
            try
            {
                // Launch the browser with the NavigateUri.
                string url = ObberaHome.NavigateUri.ToString();
                // UseShellExecute lets the shell open the URL in the default browser. Handled is
                // still set if starting fails, though the exception propagates.
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            finally
            {
                e.Handled = true;
            }
        }

        private void HandleRequestObberaMail(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    // The link's URI is prefixed with mailto: so the shell opens the default mail
                    // client, and any failure to start it is swallowed.
                    Process.Start(new ProcessStartInfo("mailto:" + ObberaMail.NavigateUri.ToString()) { UseShellExecute = true });
                }
                catch (Exception)
                { }
            }
            finally
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Always returns true; it only fills the version label.
        /// </summary>
        internal bool Init()
        {
            this.LabelSoftwareVersion.Content = ProgramInfo.FileVersionFromAssembly();

            return true;
        }
    }
}
