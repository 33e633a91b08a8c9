using System;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace Obbera.Page
{
    /// <summary>
    /// View model for the time axis: automatic or manual bounds, the crosshair channel, and the
    /// texts for the XScaleSettings view.
    /// </summary>
    public class VMXScaleSettings : Base.ViewModelBase
    {

        #region public IPresenterAnalyse Presenter
        /// <summary>
        /// this property returns the presenter
        /// </summary>
        public IPresenterAnalyse Presenter { get; set; }
        #endregion

        #region Declarations
        /// <summary>
        /// Automatic scaling is on by default, so the date editors start disabled.
        /// </summary>
        private bool _automatic = true;
        #region public bool Automatic
        /// <summary>
        /// this variable returns if the automatic scaling is selevted
        /// </summary>
        public bool Automatic
        {
            get
            {
                return _automatic;
            }
            set
            {
                // Manual is derived from this flag, so both names are raised. The date and time
                // editors take their IsEnabled from Manual.
                _automatic = value;
                OnPropertyChanged("Automatic");
                OnPropertyChanged("Manual");

            }
        }
        #endregion

        #region public bool Manual
        /// <summary>
        /// this variable returns if manual scaling is selected
        /// </summary>
        public bool Manual
        {
            get
            {
                return !_automatic;
            }
        }
        #endregion

        /// <summary>
        /// The minimum and maximum start at the full DateTime range until manual bounds are
        /// entered.
        /// </summary>
        private DateTime _minValueDate = DateTime.MinValue;
        #region public DateTime MinValueDate
        /// <summary>
        /// this variable return the minimum value
        /// </summary>
        public DateTime MinValueDate
        {
            get
            {
                return _minValueDate;
            }
            // The date editor and the time editor both bind to this single DateTime, so editing
            // either one replaces the whole value.
            set
            {
                _minValueDate = value;
                OnPropertyChanged("MinValueDate");
            }
        }
        #endregion

        private DateTime _maxValueDate = DateTime.MaxValue;
        #region public DateTime MaxValueDate
        /// <summary>
        /// this variable returns the maximum value
        /// </summary>
        public DateTime MaxValueDate
        {
            get
            {
                return _maxValueDate;
            }
            set
            {
                _maxValueDate = value;
                OnPropertyChanged("MaxValueDate");
            }
        }
        #endregion

        #region public string AutomaticScaling
        /// <summary>
        /// this variable returns the text AutomaticScaling
        /// </summary>
        public string AutomaticScaling { get; set; }
        #endregion

        #region public string Ok
        /// <summary>
        /// this variable returns the text Ok
        /// </summary>
        public string OK { get; set; }
        #endregion

        #region public string Crosshair
        /// <summary>
        /// this variable returns the text crosshair
        /// </summary>
        public string Crosshair { get; set; }
        #endregion

        #region public string Title
        /// <summary>
        /// this variable return the title of the x scale
        /// </summary>
        public string Title { get; set; }
        #endregion

        private bool _crosshairEnabled;
        #region public bool CrosshairEnabled
        /// <summary>
        /// This drives IsEnabled of the crosshair channel ComboBox.
        /// </summary>
        public bool CrosshairEnabled
        {
            get
            {
                return _crosshairEnabled;
            }
            set
            {
                _crosshairEnabled = value;
                OnPropertyChanged("CrosshairEnabled");
            }
        }
        #endregion

        #region public string ResetZoom
        /// <summary>
        /// this variable returns the text reset zoom
        /// </summary>
        public string ResetZoom { get; set; }
        #endregion

        #region public string MinValueText
        /// <summary>
        /// this variable returns the text for the minValue radio button
        /// </summary>
        public string MinValueText { get; set; }
        #endregion

        #region public string MaxValueText
        /// <summary>
        /// this variable returns the text for the maximum value radio button
        /// </summary>
        public string MaxValueText { get; set; }
        #endregion

        #region public string Cursor
        /// <summary>
        /// this variable returns the text cursor
        /// </summary>
        public string Cursor { get; set; }
        #endregion

        #region public ObservableCollection<string> Channels
        /// <summary>
        /// this property returns a list of all channels
        /// </summary>
        public ObservableCollection<string> Channels { get; private set; }
        #endregion

        /// <summary>
        /// This is an index into Channels, so it must stay within Channels.Count once channels are
        /// filled.
        /// </summary>
        private int _selectedIndexCrosshairChannel;
        #region public int SelectedIndexCrosshairChannel
        /// <summary>
        /// this list stores the selected index for the crosshair channel
        /// </summary>
        public int SelectedIndexCrosshairChannel
        {
            get
            {
                return _selectedIndexCrosshairChannel;
            }
            set
            {
                _selectedIndexCrosshairChannel = value;
                OnPropertyChanged("SelectedIndexCrosshairChannel");
            }
        }
        #endregion
        #endregion

        #region constructor
        public VMXScaleSettings()
        {
            this.Channels = new ObservableCollection<string>();
            // Both values are assigned through their properties so that PropertyChanged is raised.
            this.SelectedIndexCrosshairChannel = 0;
            this.CrosshairEnabled = true;
            
        }
        #endregion
    }
}
