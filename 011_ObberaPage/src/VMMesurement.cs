using System;
using System.Collections.Generic;
using System.Windows;


using System.Windows.Controls;
using System.Drawing.Drawing2D;

using log4net;
using SydaTia;

namespace Obbera.Page
{
    /// <summary>
    /// this class is the viewModel for the Mesurement settings and displayings
    /// </summary>
    public class VMMesurement : Base.ViewModelBase          
    {
        #region Declarations

        #region private Dictionary<Guid, VMGraphSettings> _graphSettings
        /// <summary>
        /// this list contains all graphSettings for the mesurement
        /// </summary>
        private Dictionary<Guid, VMGraphSettings> _graphSettings;
        #endregion

        /// <summary>
        /// This stays null until SetVMSettingsXScale is called.
        /// </summary>
        private VMXScaleSettings vmSettingsXScale;
        /// <summary>
        /// this propertie returns the viewModel X_Scale Settings
        /// </summary>
        public VMXScaleSettings VMSettingsXScale
        {
            get {
                return vmSettingsXScale;
            }
        }

        /// <summary>
        /// This stays Guid.Empty until SetVMSettingsXScale is called.
        /// </summary>
        private Guid idVMSettingsXScale;
        /// <summary>
        /// this propertie returns the viewModelId of X_Scale Settings
        /// </summary>
        public Guid IDVMSettingsXScale
        {
            get
            {
                return idVMSettingsXScale;
            }
        }

        /// <summary>
        /// The id is stored as given. It is not read from the settings object.
        /// </summary>
        public void SetVMSettingsXScale(VMXScaleSettings vmSettings, Guid id)
        {
            vmSettingsXScale = vmSettings;
            idVMSettingsXScale = id;
        }

        
        #region private Guid _id
        /// <summary>
        /// this variable stores the id of the channel view
        /// </summary>
        private Guid _id = Guid.Empty;
        #endregion  

        #region private string _tableOrAlarmsName
        /// <summary>
        /// this string store the name of the tableOrAlarm button
        /// </summary>
        private string _tableOrAlarmsName;
        #endregion

        #region private string _copyToClipboardName
        /// <summary>
        /// this string store the name of the copyToClipboard button
        /// </summary>
        private string _copyToClipboardName;
        #endregion

        #region private string _sendMailName
        /// <summary>
        /// this string store the name of the sendMail button
        /// </summary>
        private string _sendMailName;
        #endregion

        #region private string _copyProtocol
        /// <summary>
        /// this string store the name of the copyProtocol button
        /// </summary>
        private string _CopyProtocolName;
        #endregion

        /// <summary>
        /// Entries follow ExportFormat order, so a list position equals the enum value: PDF 0, HTML
        /// 1, XLS 2, CSV 3. The texts are localized once, when the instance is created.
        /// </summary>
        private List<string> _tableFormats = new List<string>() { SydaTia.Localize.GetText(ExportFormat.PDF.ToString()),
            SydaTia.Localize.GetText(ExportFormat.HTML.ToString()),SydaTia.Localize.GetText(ExportFormat.XLS.ToString()),
            SydaTia.Localize.GetText(ExportFormat.CSV.ToString())};
        /// <summary>
        /// This is the same order without CSV, so positions 0 to 2 still match the enum values.
        /// </summary>
        private List<string> _graphFormats = new List<string>() { SydaTia.Localize.GetText(ExportFormat.PDF.ToString()),
            SydaTia.Localize.GetText(ExportFormat.HTML.ToString()),SydaTia.Localize.GetText(ExportFormat.XLS.ToString())};
        #endregion


        #region Constructors

        #region public VMMesurement(Guid id)
        /// <summary>
        /// this constructor creates a new VMMesurement class...
        /// </summary>
        /// <param name="id">the id of the new mesurement object</param>
        public VMMesurement(Guid id)
        {
            _id = id;
            _graphSettings = new Dictionary<Guid, VMGraphSettings>();
            // _reportType defaults to Chart, so the graph format list is the matching
            // start.
            ExportFormats = this._graphFormats;
        }
        #endregion

        #endregion

        #region Properties

        #region public Dictionary<Guid, VMGraphSettings> GraphSettings
        /// <summary>
        /// this propertie returns the graphSettings
        /// </summary>
        public Dictionary<Guid, VMGraphSettings> GraphSettings
        {
            get { return _graphSettings; }
        }
        #endregion

        #region public Guid ID
        /// <summary>
        /// this propertie returns the id
        /// </summary>
        public Guid ID
        {
            get { return _id; }
        }
        #endregion

        #region public bool VisibleTableOrAlarms
        /// <summary>
        /// this variable store the visibility of the TableOrAlarms button
        /// </summary>
        public bool VisibleTableOrAlarms { get; set; }
        #endregion

        #region public string TableOrAlarmsName
        /// <summary>
        /// this property store the name of the tableOrAlarm button
        /// </summary>
        public string TableOrAlarmsName
        {
            get
            {
                return _tableOrAlarmsName;
            }
            set
            {
                _tableOrAlarmsName = value;
                OnPropertyChanged("TableOrAlarmsName");
            }
        }
        #endregion

        #region public string CopyToClipboardName
        /// <summary>
        /// this propertie store the name of the copyToClipboard button
        /// </summary>
        public string CopyToClipboardName
        {
            get
            {
                return _copyToClipboardName;
            }
            set
            {
                _copyToClipboardName = value;
                OnPropertyChanged("CopyToClipboardName");
            }
        }
        #endregion

        #region public string SendMailName
        /// <summary>
        /// this propertie store the name of the sendMail button
        /// </summary>
        public string SendMailName
        {
            get
            {
                return _sendMailName;
            }
            set
            {
                _sendMailName = value;
                OnPropertyChanged("SendMailName");
            }
        }

        #region public string CopyProtocolName
        /// <summary>
        /// this propertie return the name of the copyProtocol button
        /// </summary>
        public string CopyProtocolName
        {
            get
            {
                return _CopyProtocolName;
            }
            set
            {
                _CopyProtocolName = value;
                OnPropertyChanged("CopyProtocolName");
            }
        }
        #endregion
        #endregion

        #region public string DescriptionCopyProtocol
        /// <summary>
        /// this propertie returns the label Protocol description
        /// </summary>
        public string DescriptionCopyProtocol { get; set; }
        #endregion

        #region public string DescriptionCopyToClipboard
        /// <summary>
        /// this propertie returns the label Clipboard description
        /// </summary>
        public string DescriptionCopyToClipboard { get; set;}
        #endregion


        #region public string SelectReport
        /// <summary>
        /// this propertie returns the generate report text
        /// </summary>
        public string SelectReport
        {
            get
            {
                // The text is looked up on every read rather than cached.
                return SydaTia.Localize.GetText("SelectReport");
            }
        }
        #endregion

        #region public enum ReportType
        /// <summary>
        /// The member order must match ReportTypes, because the selected index is cast straight to
        /// this enum.
        /// </summary>
        public enum ReportType
        {
            Chart, 
            Table,
            TableAndChart
        }
        #endregion

        #region public List<string> ReportTypes
        /// <summary>
        /// this propertie returns a list containing all reports
        /// </summary>
        public List<string> ReportTypes
        {
            get
            {
                // Listed in ReportType order: Chart (0), Table (1), TableAndChart (2).
                return new List<string>() { SydaTia.Localize.GetText(ReportType.Chart.ToString()),
            SydaTia.Localize.GetText(ReportType.Table.ToString()), SydaTia.Localize.GetText(ReportType.TableAndChart.ToString()) };
            }
        }
        #endregion

        #region public int ReportTypeSelectedIndex
        /// <summary>
        /// this variable stores the type of the report
        /// </summary>
        private ReportType _reportType;

        /// <summary>
        /// this propertie stores the ReportTypeSelectedIndex
        /// </summary>
        public int ReportTypeSelectedIndex
        {
            get
            {
                return (int)_reportType;
            }
            set
            {
                // The index is cast without a range check. Table switches to the four-entry list
                // that includes CSV; every other value uses the three-entry graph list.
                _reportType = (ReportType)value;
                if (_reportType == ReportType.Table)
                {
                    this.ExportFormats = this._tableFormats;                    
                }
                else
                {
                    this.ExportFormats = this._graphFormats;
                }
                // Only ExportFormats is raised, because ExportFormats has a private setter that
                // raises no notification.
                this.OnPropertyChanged("ExportFormats");
            }
        }
        #endregion

        #region public string ExportSelectedTableItems
        /// <summary>
        /// this propertie returns the text for the select extended table items lable
        /// </summary>
        public string ExportSelectedTableItems
        {
            get
            {
                return SydaTia.Localize.GetText("ExportSelectedTableItems");
            }
        }
        #endregion

        #region public string SelectExportFormat
        /// <summary>
        /// this propertie returns the text for the select export format lable
        /// </summary>
        public string SelectExportFormat
        {
            get
            {
                return SydaTia.Localize.GetText("SelectExportFormat");
            }
        }
        #endregion

        #region public enum ExportFormat
        /// <summary>
        /// The member order must stay aligned with _tableFormats and _graphFormats, since
        /// ExportFormatSelectedIndex casts a list position to this enum.
        /// </summary>
        public enum ExportFormat
        {
            PDF,
            HTML,
            XLS,
            CSV
        }
        #endregion

        #region public List<string> ExportFormats
        /// <summary>
        /// this propertie returns a list of all possible export formats
        /// </summary>
        public List<string> ExportFormats { get; private set; }
        #endregion 

        /// <summary>
        /// Example: position 3 gives CSV, which only the table list offers.
        /// </summary>
        private ExportFormat _exportFormat;
        #region public int ExportFormatSelectedIndex
        /// <summary>
        /// this variable stores the format of the report
        /// </summary>
        public int ExportFormatSelectedIndex
        {
            get
            {
                return (int)_exportFormat;
            }
            set
            {
                // The value is cast without a range check and raises no PropertyChanged.
                _exportFormat = (ExportFormat)value;
            }
        }
        #endregion


        #endregion
    }
}
