using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using SydaTia;
using Obbera.Page;
using System.Timers;


namespace Obbera.Page
{
    /// <summary>
    /// this class is the viewModel for the import wizard
    /// </summary>
    public class VMImport : Base.ViewModelBase
    {
        #region Declarations

        #region private string _importFileName
        /// <summary>
        /// this variable stores the import file name
        /// </summary>
        private string _importFileName = "";
        #endregion

        #region private Dictionary<Guid, VMImportHistoryItem> _historyItems
        /// <summary>
        /// this list stores the history items
        /// </summary>
        private Dictionary<Guid, VMImportHistoryItem> _historyItems;
        #endregion       

        #region private string _importButtonToolTip
        /// <summary>
        /// this variable returns the tool tip of the import button
        /// </summary>
        private string _importButtonToolTip;
        #endregion

        #region private bool _importButtonToolTipEnabled
        /// <summary>
        /// this variable returns if the import button tool tip is enabled
        /// </summary>
        private bool _importButtonToolTipEnabled;
        #endregion

        #region private bool _importButtonEnabled
        /// <summary>
        /// this variable returns if the import button is enabled
        /// </summary>
        private bool _importButtonEnabled;
        #endregion

        #region private string _deviceName
        /// <summary>
        /// this variable stores the device name
        /// </summary>
        private string _deviceName;
        #endregion

        #region private string _deviceID
        /// <summary>
        /// this variable stores the device id
        /// </summary>
        private string _deviceID;
        #endregion

        #region private string _deviceImage
        /// <summary>
        /// this variable stores the device image
        /// </summary>
        private string _deviceImage;
        #endregion

        #region private string _measuringLocation
        /// <summary>
        /// this variable stores the measuring location
        /// </summary>
        private string _measuringLocation;
        #endregion

        #region private int _numberRecords
        /// <summary>
        /// this variable stores the number of measurements
        /// </summary>
        private int _numberRecords;
        #endregion

        #region private Visibility numberMeasurementSupported
        /// <summary>
        /// this variable store the visibility of the number of measurement label
        /// </summary>
        private Visibility numberMeasurementSupported;
        #endregion

        #endregion

        #region Constructors

        #region Constructor VMImport
        /// <summary>
        /// the contructor
        /// </summary>
        public VMImport() : base()
        {
            // History items are keyed by their Guid, the same id that VMImportHistoryItem.ID
            // returns.
            _historyItems = new Dictionary<Guid, VMImportHistoryItem>();
        }
        #endregion

        #endregion

        #region Properties

        #region Propertie HistoryItems
        /// <summary>
        /// this propertie returns the history list
        /// </summary>
        public Dictionary<Guid, VMImportHistoryItem> HistoryItems
        {
            get { return _historyItems; }
        }
        #endregion

        #region Propertie ImportButtonToolTip
        /// <summary>
        /// this variable returns the tool tip of the import button
        /// </summary>
        public string ImportButtonToolTip
        {
            get
            {
                return _importButtonToolTip;
            }
            set
            {
                _importButtonToolTip = value;
                OnPropertyChanged("ImportButtonToolTip");
            }
        }
        #endregion

        #region Propertie ImportButtonToolTipEnabled
        /// <summary>
        /// this variable returns if the import button tool tip is enabled
        /// </summary>
        public bool ImportButtonToolTipEnabled
        {
            get
            {
                return _importButtonToolTipEnabled;
            }
            set
            {
                // This flag is kept apart from ImportButtonEnabled, so the tooltip and the button
                // state are set independently.
                _importButtonToolTipEnabled = value;
                OnPropertyChanged("ImportButtonToolTipEnabled");
            }
        }
        #endregion

        #region Propertie ImportButtonEnabled
        /// <summary>
        /// this variable returns if the import button is enabled
        /// </summary>
        public bool ImportButtonEnabled
        {
            get
            {
                return _importButtonEnabled;
            }
            set
            {
                _importButtonEnabled = value;
                OnPropertyChanged("ImportButtonEnabled");
            }
        }
        #endregion

        #region Propertie ImportFileName
        /// <summary>
        /// this list stores the import file name
        /// </summary>
        public string ImportFileName
        {
            set
            {
                // Null becomes an empty string, so readers of ImportFileName never get null.
                if (value == null)
                    _importFileName = "";
                else
                    _importFileName = value;
                OnPropertyChanged("ImportFileName");
            }
            get
            {
                return _importFileName;
            }
        }
        #endregion

        #region Propertie DeviceName
        /// <summary>
        /// this variable stores the device name
        /// </summary>
        public string DeviceName
        {
            get
            {
                return _deviceName;
            }
            set
            {
                _deviceName = value;
                // The string passed to OnPropertyChanged must equal the property name, or the
                // logger-status labels bound to it will not refresh.
                OnPropertyChanged("DeviceName");
            }
        }
        #endregion

        #region Propertie DeviceID
        /// <summary>
        /// this variable stores the device id
        /// </summary>
        public string DeviceID
        {
            get
            {
                return _deviceID;
            }
            set
            {
                _deviceID = value;
                OnPropertyChanged("DeviceID");
            }
        }
        #endregion

        #region Propertie DeviceImage
        /// <summary>
        /// this variable stores the device image
        /// </summary>
        public string DeviceImage
        {
            get
            {
                return _deviceImage;
            }
            set
            {
                _deviceImage = value;
                OnPropertyChanged("DeviceImage");
            }
        }
        #endregion

        #region Propertie MeasuringLocation
        /// <summary>
        /// this variable stores the measuring location
        /// </summary>
        public string MeasuringLocation
        {
            get
            {
                return _measuringLocation;
            }
            set
            {
                _measuringLocation = value;
                OnPropertyChanged("MeasuringLocation");
            }
        }
        #endregion

        #region Propertie NumberRecords
        /// <summary>
        /// this variable stores the number of records
        /// </summary>
        public int NumberRecords
        {
            get
            {
                return _numberRecords;
            }
            set
            {
                // The label bound to this value is shown only while NumberMeasurementSupported is
                // Visible.
                _numberRecords = value;
                OnPropertyChanged("NumberRecords");
            }
        }
        #endregion
        #region Propertie NumberMeasurementSupported
        /// <summary>
        /// this propertie stores the visibility of the number of measurement label
        /// </summary>
        public Visibility NumberMeasurementSupported
        {
            get
            {
                return numberMeasurementSupported;
            }
            set
            {
                // The backing field defaults to Visibility.Visible, the enum value 0, so the
                // record-count label shows until this is set.
                numberMeasurementSupported = value;
                OnPropertyChanged("NumberMeasurementSupported");
            }
        }
        #endregion

        #endregion
    }
}
