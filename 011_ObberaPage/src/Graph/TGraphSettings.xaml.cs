/*
 * Settings view for a graph that keeps a presenter and an identifier, shows a view model through
 * DataContext, and reports colour changes and submit clicks to the presenter by passing itself.
 * SetModel and SetPresenter must run before either handler fires, because both handlers use the
 * stored presenter and the colour handler casts DataContext to VMGraphSettings.
 */
using System;

using System.Windows.Controls;

using C1.WPF;

namespace Obbera.Page.Graph
{
    /// <summary>
    /// Interaction logic for TGraphSettings.xaml
    /// </summary>
    public partial class TGraphSettings : UserControl, ITGraphSettings
    {
        IPresenterAnalyse _presenter;        
        Guid _id;

        /// <summary>
        /// Each instance made this way gets a fresh Guid, so two such controls never share an ID.
        /// </summary>
        public TGraphSettings()
            : this(Guid.NewGuid())
        {
        }

        public TGraphSettings(Guid id)
        {
            _id = id;
            InitializeComponent();
        }

        #region ITGraphSettings Members

        public void SetModel(SydaTia.IViewModel model)
        {
            DataContext = model;
        }

        public void SetPresenter(SydaTia.IPresenter presenter)
        {
            // The cast throws if the presenter does not implement IPresenterAnalyse.
            _presenter = (IPresenterAnalyse)presenter;
        }

        #endregion

        #region ITGraphSettings Members


        public Guid ID
        {
            get { return _id; }
        }

        #endregion

        public void DisableLimitsCheckBox()
        {
            // Hidden keeps the layout space of both elements, unlike Collapsed.
            CheckShowLimits.Visibility = System.Windows.Visibility.Hidden;
            ShowLimitsTextBlock.Visibility = System.Windows.Visibility.Hidden;
        }




        public System.Windows.Media.Color C1ChartColor
        {
            get
            {
                return c1Color.SelectedColor;
            }
            set
            {
                c1Color.SelectedColor = value;
            }
        }

        private void c1Color_SelectedColorChanged(object sender, PropertyChangedEventArgs<System.Windows.Media.Color> e)
        {
            ((VMGraphSettings)DataContext).C1ChartColor = e.NewValue;
            // The view model gets the new colour before the presenter is notified.
            _presenter.AddObberaGraphSettingsView_PropertyChanged(this);
        }

        private void ButtonSubmit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            _presenter.AddObberaGraphSettingsView_PropertyChanged(this);
        }
    }
}
