using System.Windows;

namespace QuaroVo
{
    /// <summary>
    /// Interaction logic for SplashWindow.xaml
    /// Shows:
    /// - company and copyright info
    /// - program name and version
    /// - startup progress while the rest of the app initializes
    /// </summary>
    public partial class SplashWindow : Window
    {
        /// <summary>
        /// Loading the XAML attaches the Loaded trigger that starts the endless progress animation.
        /// </summary>
        public SplashWindow()
        {
            InitializeComponent();
        }
    }
}
