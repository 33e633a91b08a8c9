using System;
using System.Windows;
using System.Windows.Controls;
using SydaTia;
namespace Obbera.Page
{
    /// <summary>
    /// Interaction logic for ObberaUserControlDisplayLoggerStatus.xaml
    /// </summary>
    public partial class ObberaUserControlDisplayLoggerStatus : UserControl, IObberaUserControlDisplayLoggerStatus
    {

        #region Declarations

        #region private IPresenterAnalyse _presenter;
        /// <summary>
        /// Stays null until SetPresenter is called.
        /// </summary>
        IPresenterAnalyse _presenter;
        #endregion

        #region private Guid _id;
        Guid _id;
        #endregion
        #endregion


        #region Properties

        #region public bool IsAbstract
        /// <summary>
        /// this class is not abstract
        /// </summary>
        public bool IsAbstract
        {
            get { return false; }
        }
        #endregion

        #region public Guid ID
        /// <summary>
        /// Returns the id of this MVP-Triade
        /// </summary>
        public Guid ID
        {
            get { return _id; }
        }
        #endregion

        #endregion

        #region Constructors

        #region public ObberaUserControlDisplayLoggerStatus()
        /// <summary>
        /// Constructor
        /// </summary>
        public ObberaUserControlDisplayLoggerStatus()
        {
            this.InitializeComponent();
            // Each control instance gets a fresh id when it is created. The id is not passed in.
            _id = Guid.NewGuid();
        }
        #endregion

        #endregion

        #region Methods

        #region public void SetModel(IViewModel model)
        /// <summary>
        /// Sets a reference to the model
        /// </summary>
        /// <param name="model">The reference to the model</param>
        public void SetModel(IViewModel model)
        {
            // The XAML binds DeviceName, DeviceID, MeasuringLocation, NumberRecords and
            // NumberMeasurementSupported, which are the property names VMImport exposes.
            this.DataContext = model;
        }
        #endregion

        #region public void SetPresenter(IPresenter presenter)
        /// <summary>
        ///  Sets a reference to the presenter
        /// </summary>
        /// <param name="presenter">The reference to the presenter</param>
        public void SetPresenter(IPresenter presenter)
        {
            // The presenter must implement IPresenterAnalyse, otherwise this cast throws
            // InvalidCastException.
            _presenter = (IPresenterAnalyse)presenter;
        }
        #endregion

        #endregion
    }
}
