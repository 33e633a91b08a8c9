/*
 * Options page of the Settings category that hosts the program-settings control. The constructor
 * sets the view model as DataContext, which the control inherits unless it sets its own. It then
 * adds the control with a reference back to this page and paints the button bar and triangle with
 * one theme brush.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Resources;

namespace Obbera.Page
{
    /// <summary>
    /// Interaction logic for ObberaPageProgramSettings.xaml
    /// </summary>
    public partial class ObberaPageProgramSettings : Obbera.Page.WeltaVia
    {
        private ObberaUserControlProgramSettings UserControlProgramSettings;

        public override CategoryName CategoryName
        {
            get { return CategoryName.Settings; }
        }

        public override String PageName
        {
            get { return "Options"; }
        }

        public override bool IsAbstract
        {
            get { return false; }
        }

        /// <summary>
        /// Hidden rather than Collapsed keeps the shadow's layout space, so showing or hiding it
        /// does not shift neighbouring elements.
        /// </summary>
        protected override void IconView(bool enable)
        {
            if (enable)
                this.PreviewShadow.Visibility = System.Windows.Visibility.Visible;
            else this.PreviewShadow.Visibility = System.Windows.Visibility.Hidden;
        }


        public ObberaPageProgramSettings()
        {
            InitializeComponent();
            DataContext = new ViewModel.VMProgramSettings();

            UserControlProgramSettings = new ObberaUserControlProgramSettings(this);
            GridPageProgramSettings.Children.Add(UserControlProgramSettings);

            // TryFindResource yields null when the key is not found, which leaves these brushes
            // unset instead of throwing.
            DockPanelButtons.Background = (System.Windows.Media.Brush)TryFindResource("TabButtonBackground");
            PolygonTriangularBackground.Stroke = (System.Windows.Media.Brush)TryFindResource("TabButtonBackground");
            PolygonTriangularBackground.Fill = (System.Windows.Media.Brush)TryFindResource("TabButtonBackground");
        }

    }
}
