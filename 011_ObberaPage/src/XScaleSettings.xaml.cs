/*
 * Code-behind for the x-axis settings control. It keeps a Guid ID and receives its view model as
 * DataContext. It forwards submit and reset-zoom clicks to the analysis presenter, passing itself.
 * SetPresenter must be called before either button is clicked. The parameterless constructor also
 * applies the current cultures to the control's four date and time inputs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SydaTia;
using System.Drawing.Drawing2D;
using System.Windows.Media.Effects;
using System.Threading;
using System.Globalization;
using Obbera.Page;


namespace Obbera.Page
{
    /// <summary>
    /// Interaction logic for XScaleSettings.xaml
    /// </summary>
    public partial class XScaleSettings : System.Windows.Controls.UserControl, IXScaleSettings
    {
        #region Declarations

        #region private IPresenterAnalyse _presenter
        /// <summary>
        /// Set only by SetPresenter and null until then, so a click before that call throws
        /// NullReferenceException.
        /// </summary>
        private IPresenterAnalyse _presenter;
        #endregion

        #region private Guid _id
        private Guid _id;
        #endregion
        #endregion

        #region Properties

        #region public Guid ID
        /// <summary>
        /// this propertie returns the id
        /// </summary>
        public Guid ID
        {
            get { return _id; }
        }
        #endregion

        #endregion

        #region Constructors

        #region public XScaleSettings()
        /// <summary>
        /// The chained constructor assigns the new Guid and runs InitializeComponent before this
        /// body runs.
        /// </summary>
        public XScaleSettings() : this(Guid.NewGuid())
        {
            InitializeComponent();
            // Culture setup happens only on this path; a control built with an explicit Guid never
            // goes through InitControls.
            InitControls();
        }
        #endregion

        #region public XScaleSettings(Guid id)
        /// <summary>
        /// Keeps the caller's Guid as ID instead of generating one.
        /// </summary>
        public XScaleSettings(Guid id)
        {
            this._id = id;
            this.InitializeComponent();
        }
        #endregion       

        #endregion

        #region Methods
        #region public void SetPresenter(IPresenter presenter)
        /// <summary>
        /// Sets a reference to a presenter object
        /// </summary>
        /// <param name="presenter">The reference to the presenter</param>
        public void SetPresenter(IPresenter presenter)
        {
            // The cast throws InvalidCastException if the presenter does not implement
            // IPresenterAnalyse.
            this._presenter = (IPresenterAnalyse)presenter;
        }
        #endregion

        #region public void SetModel(IViewModel model)
        public void SetModel(IViewModel model)
        {
            this.DataContext = model;
        }
        #endregion

        private void ButtonSubmit_Click(object sender, RoutedEventArgs e)
        {
            // Passes the control itself, so the presenter receives the calling view.
            _presenter.RefreshChart(this);
        }

        private void ButtonResetZoom_Click(object sender, RoutedEventArgs e)
        {
            _presenter.ResetZoom(this);
        }

        /// <summary>
        /// Run once per control, after InitializeComponent, because the named inputs exist only
        /// after that call.
        /// </summary>
        private void InitControls()
        {
            // Each input formats values with CurrentCulture, but takes its language from
            // CurrentUICulture's name; these two cultures can differ.
            MinValueDate.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            MinValueDate.Language = System.Windows.Markup.XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);

            MinValueTime.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            MinValueTime.Language = System.Windows.Markup.XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);

            MaxValueDate.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            MaxValueDate.Language = System.Windows.Markup.XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);

            MaxValueTime.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            MaxValueTime.Language = System.Windows.Markup.XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);
        }
        #endregion       
    }
}
