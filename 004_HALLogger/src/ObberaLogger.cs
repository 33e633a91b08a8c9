using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using SydaTia;
using Obbera.Model;
using Tcddka;

namespace HAL_Logger
{
    public abstract class ObberaLogger : IObberaLogger
    {
        #region static Members

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        #endregion

        // Fields

        protected const string AbgeschaltetString = "abgeschaltet";
        protected ProtocolMeasurement protocolMeasurement;

        private short comPort;
        private tcddk toolbox;

        /// <summary>
        /// Ident is the UnInQue/DevID string of the logger. It is initialized null and set during the call to Connect. 
        /// It is used to validate the logger is still acting as that device when connected multiple times.
        /// </summary>
        private string _connectedIdent;

        #region Constructor

        /// <summary>
        /// Named after the runtime type, so each subclass logs under its own name.
        /// </summary>
        public ObberaLogger()
        {
            Logger = log4net.LogManager.GetLogger(GetType().FullName);
        }

        #endregion

        #region " Public Properties "

        /// <summary>
        /// Gets the number of the COM Port used to connect to the logger.
        /// </summary>
        public Int16 ComPort
        {
            get { return comPort; }
            protected set { comPort = value; }
        }

        /// <summary>
        /// Flags whether or not logger is connected.
        /// </summary>
        public bool IsConnected { get; protected set; }


        #endregion

        #region Public & Protected Methods

        /// <summary>
        /// connects to a logger via the serial com port and to the tool box
        /// </summary>
        /// <param name="port">the number of the com port to connect to</param>
        /// <returns>True if connects successfully. Else boolean is derived from stored value.</returns>
        public abstract bool Connect(int port);

        /// <summary>
        /// The common part of Connect: openDevice creates the family's vendor objects on the port,
        /// then the toolbox is opened there and its ident kept to recognise the device later. A
        /// port where no logger of the family answers fails with LoggerConnectionException.
        /// </summary>
        /// <param name="port">the number of the com port (0 for a USB logger)</param>
        /// <param name="usbSerial">the USB serial number of the logger, "" on a com port</param>
        /// <param name="openDevice">creates the family's vendor objects on the port</param>
        /// <returns>True if connects successfully.</returns>
        protected bool Connect(int port, string usbSerial, Action openDevice)
        {
            try
            {
                ComPort = Convert.ToInt16(port);
                openDevice();
                tcddkClass toolbox = new tcddkClass();
                toolbox.Open(port, usbSerial);
                Toolbox = toolbox;
                ConnectedIdent = Toolbox.Ident;
                HideToolBoxServerWindow();
                IsConnected = true;
            }
            catch (COMException ex)
            {
                Logger.Error("problem during Connect(" + port + ")");
                Logger.Error(Format.Exception(ex));
                IsConnected = false;
                throw new LoggerConnectionException("no logger answers on port " + port);
            }
            return IsConnected;
        }

        /// <summary>
        /// Disconnects the logger and releases the toolbox.
        /// </summary>
        /// <returns>True if operation is successful. Else boolean is derived from stored value.</returns>
        public virtual bool Disconnect()
        {
            bool result = false;

            try
            {
                // ComPort 0 skips the port check. Otherwise ComPort 3 must appear as "COM3". If
                // the port has vanished, the toolbox is neither exited nor released, and result
                // stays false.
                if (ComPort == 0 || SerialPort.GetPortNames().Contains("COM" + ComPort.ToString()))
                {
                    result = Toolbox.Exit();
                    // Released right after Exit. Nulling the property keeps later calls from
                    // touching the released wrapper.
                    if (Marshal.IsComObject(Toolbox))
                        Marshal.ReleaseComObject(Toolbox);
                    Toolbox = null;
                }
                // Required if we are reconnecting immediately as it allows the toolbox time to release the com port. Otherwise we get a port open failure.
                Thread.Sleep(500);
            }
            catch (Exception ex)
            {
                Logger.Error("problem during Disconnect()");
                Logger.Error(Format.Exception(ex));
            }

            // Cleared even after an exception or a missing port.
            IsConnected = false;
            return result;
        }

        /// <summary>
        /// Hides ToolBox serverwindow.
        /// </summary>
        [System.Diagnostics.Conditional("Release")]
        protected void HideToolBoxServerWindow()
        {
            // hide toolbox server window
            IntPtr handle = FindWindow("DeviceServer", "");
            // Calls to this method are only compiled when the Release symbol is defined.
            // ShowWindow with 0 hides the window, and nothing is done if no DeviceServer window is
            // found.
            if (handle != IntPtr.Zero)
            {
                ShowWindow(handle, 0);
            }
        }


        /// <summary>
        /// Copies all content from a logger to the PC.
        /// </summary>
        /// <returns>A protocol measurement instance</returns>
        public virtual ProtocolMeasurement ImportDataFromLogger()
        {
            // Unlike the overload taking a callback, this one does not call IsSameDevice.
            ProtocolCollection protocolCollection = (ProtocolCollection)Toolbox.Protocols;
            if (protocolCollection.Count == 0)
            {
                throw new NoMeasurementDataException("No measurement data exist");
            }

            System.Collections.IEnumerator protocolEnumerator = (System.Collections.IEnumerator)protocolCollection._NewEnum;
            // The result is not checked because Count > 0 guarantees a first element.
            protocolEnumerator.MoveNext();
            progressEvent = new LoggerProgressEvent(null);
            protocolMeasurement = null;
            // Subscribed before GetWithProgress so the completion is not missed. progressEvent and
            // p are fields because the completion handler and later calls use them.
            progressEvent.CompletedEvent += progressEvent_CompletedEvent;
            p = (Tcddka.Protocol)protocolEnumerator.Current;

            if (!p.GetWithProgress(progressEvent))
            {
                throw new LoggerConnectionException("Problem retrieving protocols");
            }

            // Checked only after the first protocol has been downloaded. A second protocol throws
            // even though the first one was read.
            if (protocolEnumerator.MoveNext())
            {
                throw new NotImplementedException("LoggerSerial currently doesn't support logger with more than one protocol");
            }

            // progressEvent_CompletedEvent reads this field when it logs and calls InitChannels.
            return DownloadedProtocolMeasurement();
        }

        /// <summary>
        /// Copies all content from a logger to the PC.
        /// </summary>
        /// <returns>A protocol measurement instance</returns>
        public virtual ProtocolMeasurement ImportDataFromLogger(Action<short, short> action)
        {
            // Outside the try, so a changed device throws HAL_LoggerChangedException before the
            // toolbox is used.
            IsSameDevice("ImportDataFromLogger");
            try
            {
                Logger.Debug(string.Format("Starting to import data from logger {0} - {1} in ObberaLogger.ImportDataFromLogger", DeviceType, DeviceName));
                ProtocolCollection protocolCollection = (ProtocolCollection)Toolbox.Protocols;
                if (protocolCollection.Count == 0)
                {
                    throw new NoMeasurementDataException("No measurement data exist");
                }

                System.Collections.IEnumerator protocolEnumerator = (System.Collections.IEnumerator)protocolCollection._NewEnum;
                protocolEnumerator.MoveNext();
                // The callback is passed on to LoggerProgressEvent. A null callback is what the
                // other overload passes.
                progressEvent = new LoggerProgressEvent(action);
                protocolMeasurement = null;
                progressEvent.CompletedEvent += progressEvent_CompletedEvent;
                p = (Tcddka.Protocol)protocolEnumerator.Current;
                if (!p.GetWithProgress(progressEvent))
                {
                    throw new LoggerConnectionException("Problem retrieving protocols");
                }

                if (protocolEnumerator.MoveNext())
                {
                    throw new NotImplementedException("LoggerSerial currently doesn't support logger with more than one protocol");
                }
            }
            catch (Exception)
            {
                throw;
            }
            return DownloadedProtocolMeasurement();
        }

        /// <summary>
        /// Prepares logger for measuring.
        /// </summary>
        /// <param name="settings">The settings to program into the logger.</param>
        public abstract void StoreConfigurationDataToLogger(SydaTia.LoggerSettingsBase settings);

        /// <summary>
        /// Stops Measuring.
        /// </summary>
        public abstract void StopMeasuring();

        /// <summary>
        /// Start Measuring.
        /// </summary>
        public abstract void StartMeasuring();

        /// <summary>
        /// Reads the logger configuration data and returns it in a LoggerSettingsBase object.
        /// </summary>
        /// <returns>LoggerSettingsBase object</returns>
        public abstract LoggerSettingsBase ReadConfigurationDataFromLogger();

        public abstract LoggerSettingsBase CreateEmptyLoggerSettings();

        public abstract List<StopConditionValue> GetStopEvents();
        #endregion

        #region " Protected & Internal Properties "

        // Fields
        protected log4net.ILog Logger;
        internal tcddk Toolbox
        {
            get { return toolbox; }
            set { toolbox = value; }
        }

        internal abstract DateTime StartMeasureDate { get; set; }

        #region Abstract Properties


        #region CombinedProperties

        /// <summary>
        /// Gets the Operation Mode for this instance.
        /// </summary>
        public abstract SydaTia.LoggerMode Mode { get; }

        internal abstract SydaTia.TemperatureUnit TempUnit { get; set; }

        internal abstract int Interval { get; set; }

        internal abstract int MinInterval { get; }
        internal abstract int MaxInterval { get; }

        internal abstract string LoggerFamilyDisplayName { get; }

        internal abstract int CountChannels { get; }

        #endregion

        #region GenericProperties

        /// <summary>
        /// Gets the current battery level as an integer.
        /// </summary>
        internal abstract int BatRemaining { get; }

        internal abstract int BatRemainingInPercent { get; }

        /// <summary>
        /// The Type of Logger such a 175T2 or 174T
        /// </summary>
        public abstract string DeviceType { get; }

        /// <summary>
        /// The name of the device stored on the logger.
        /// </summary>
        internal abstract string DeviceName { get; set; }

        string IObberaLogger.DeviceName
        {
            get { return DeviceName; }
            set { DeviceName = value; }
        }

        /// <summary>
        /// The comments stored on the logger.
        /// </summary>
        internal abstract string DeviceComments { get; set; }

        /// <summary>
        /// The number of readings for this logger.
        /// </summary>
        internal abstract int NrOfReadings { get; set; }

        internal abstract StartConditionValue StartCondition { get; set; }

        internal abstract StopConditionValue StopCondition { get; set; }

        #endregion

        #endregion // Abstract Properties

        #region Virtual Members

        /// <summary>
        /// The Maximum characters for the Title for this logger.
        /// </summary>
        internal virtual short MaxTitleLen { get { return 0; } }

        internal virtual string Comments { get; set; }

        internal virtual short MaxChannelNameLen { get { return 0; } }

        internal virtual short MaxCommentsLen { get { return 0; } }

        /// <summary>
        /// Equates to UnInQue string with version info. It doesn't seem to be stored in device - only gets created during device server instantiation.
        /// </summary>
        public virtual string Ident
        {
            get
            {
                // Reads from the toolbox every time. After Disconnect sets Toolbox to null,
                // reading this throws.
                return Toolbox.Ident;
            }
        }

        /// <summary>
        /// The _connectedIdent is the Ident when connected to the logger; it is assigned on Connect().
        /// </summary>
        protected string ConnectedIdent
        {
            get { return _connectedIdent; }
            set { _connectedIdent = value; }
        }

        protected void IsSameDevice(string message)
        {
            // Plain string comparison. Before Connect sets ConnectedIdent, any non-null Ident
            // counts as a different device.
            if (Ident != ConnectedIdent)
            {
                Logger.Error("Device Changed " + message);
                throw new HAL_LoggerChangedException(message, Ident, ConnectedIdent);
            }
        }

        /// <summary>
        /// The firmware version for the logger.  Not currently implemented.
        /// </summary>
        protected virtual string FirmwareVersion
        {
            get { return "not implemented"; }
        }
        #endregion // Virtual Members

        #endregion // Protected & Internal Properties

        #region internal Methods

        internal abstract float get_LowerLimit(short nChan);

        internal abstract float get_UpperLimit(short nChan);

        internal abstract void set_LowerLimit(short nChan, float limit);

        internal abstract void set_UpperLimit(short nChan, float limit);

        #endregion // Internal Methods


        #region delegate functions for Toolbox events

        public event EventHandler<EventArgs> CompletedEvent;

        /// <summary>
        /// Shared by all imports. Each import replaces them, so only the latest import is tracked.
        /// </summary>
        protected LoggerProgressEvent progressEvent;
        protected Tcddka.Protocol p;

        /// <summary>
        /// The measurement of the current download, built from p once per import by whichever comes
        /// first: the Completed handler or the import method after GetWithProgress has returned.
        /// Each import clears protocolMeasurement before it starts the download.
        /// </summary>
        protected ProtocolMeasurement DownloadedProtocolMeasurement()
        {
            if (protocolMeasurement == null)
                protocolMeasurement = new ProtocolMeasurement(p);
            return protocolMeasurement;
        }

        protected void progressEvent_CompletedEvent(object sender, EventArgs e)
        {
            // Unsubscribed first, so each import's handler runs at most once. Each import
            // subscribes again on a new LoggerProgressEvent.
            progressEvent.CompletedEvent -= progressEvent_CompletedEvent;
            // With no CompletedEvent subscriber, nothing is logged and InitChannels is not called.
            if (CompletedEvent != null)
            {
                DownloadedProtocolMeasurement();
                Logger.Debug(string.Format("Finished importing data ({0} values) from logger {1} - {2} in ObberaLogger.progressEvent_CompletedEvent", protocolMeasurement.NumberOfRows, DeviceType, DeviceName));
                protocolMeasurement.InitChannels();
                CompletedEvent(this, new EventArgs());
            }
        }

        #endregion


    }

}
