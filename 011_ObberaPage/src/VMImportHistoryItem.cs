using System;

namespace Obbera.Page
{
    /// <summary>
    /// this class is the viewModel for history items
    /// </summary> 
    public class VMImportHistoryItem : Base.ViewModelBase
    {
        #region Declarations

        #region private Guid _id
        /// <summary>
        /// this variable stores the id of the channel view
        /// </summary>
        private Guid _id = Guid.Empty;
        #endregion

        /// <summary>
        /// These back the progress display of one running import. Each setter raises
        /// PropertyChanged under the public property name.
        /// </summary>
        private int percentageCompleted;
        private bool importProceeding;
        private string statusMessage;

        #region private string _deviceID
        /// <summary>
        /// this variable stores the device id
        /// </summary>
        private string _deviceID;
        #endregion

        #region private string _importDate
        /// <summary>
        /// this variable stores the import date
        /// </summary>
        private string _importDate;
        #endregion

        #region private string _deviceImage
        /// <summary>
        /// this variable stores the device image
        /// </summary>
        private string _deviceImage;
        #endregion

        #endregion

        #region Properties
        #region Propertie ID
        /// <summary>
        /// this propertie returns the ID
        /// </summary>
        public Guid ID
        {
            get { return _id; }
        }
        #endregion

        #region Constructor VMImportHistoryItem(Guid id)
        /// <summary>
        /// the constructor of the class
        /// </summary>
        /// <param name="id">the id of the history item (guid)</param>
        public VMImportHistoryItem(Guid id)
        {
            // The id is fixed here and matches this item's key in VMImport.HistoryItems.
            _id = id;
        }
        #endregion

        #region public int  PercentageCompleted
        /// <summary>
        /// this method store the percentage completed
        /// </summary>
        public int PercentageCompleted
        {
            get
            {
                return percentageCompleted;
            }
            set
            {
                percentageCompleted = value;
                OnPropertyChanged("PercentageCompleted");
            }
        }
        #endregion

        #region public bool ImportProceeding
        /// <summary>
        /// this variable returns if the import is proceeding
        /// </summary>
        public bool ImportProceeding
        {
            get
            {
                return importProceeding;
            }
            set
            {
                importProceeding = value;
                OnPropertyChanged("ImportProceeding");
            }
        }
        #endregion

        #region public string StatusMessage
        /// <summary>
        /// this message stores the status message
        /// </summary>
        public string StatusMessage
        {
            get
            {
                return statusMessage;
            }
            set
            {
                statusMessage = value;
                OnPropertyChanged("StatusMessage");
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

        #region Propertie ImportDat
        /// <summary>
        /// this variable returns the import dat
        /// </summary>
        public string ImportDat
        {
            get
            {
                return _importDate;
            }
            set
            {
                // The date is kept as a preformatted string. Any formatting happens before it is
                // assigned.
                _importDate = value;
                // The raised name is the property name "ImportDat", not the field name.
                OnPropertyChanged("ImportDat");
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
        #endregion
    }
}
