/*
 * Fronts whichever ModelLoggerBase is plugged in, so callers use one object while ChangeLoggerTo
 * swaps the concrete logger family. Almost every operation goes through the CurrentLogger
 * property, which throws LoggerConnectionException when no logger is set and otherwise forwards
 * the call. Connect, Disconnect and ChangeLoggerTo keep the Connected flag in step with the inner
 * logger, and each of them resets the cached Measurement and LastDataImport. Imports store their
 * result and time here and relay the inner logger's completion event to this object's own
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using log4net;
using SydaTia;
using TeldaNor;

namespace Obbera.Model
{
    public class ModelLogger : ModelDevice, IModelLoggerBase
    {
        #region private ModelLoggerBase CurrentLogger 
        /// <summary>
        /// This is the only backing field for the wrapped logger. Connect and Disconnect read it
        /// directly, so they run with no logger set instead of throwing.
        /// </summary>
        private ModelLoggerBase internalLoggerForConnectAndDisconnect;
        internal ModelLoggerBase CurrentLogger 
        {
            get
            {
                if (internalLoggerForConnectAndDisconnect == null)
                    throw new LoggerConnectionException("no logger set");
                // The read value is discarded; only evaluating Connected on the base class matters
                // before the logger is handed out.
                var _ = this.Connected; // throws exceptions!;
                return internalLoggerForConnectAndDisconnect;
            }
            set { internalLoggerForConnectAndDisconnect = value; }
        }
        #endregion private Logger LoggerData

        #region public int ProtocolIndex
        /// <summary>
        /// The index is kept here as well as on the wrapped logger.
        /// </summary>
        private int _protocolIndex;
        public int ProtocolIndex
        {
            get { return _protocolIndex; }
            set
            {
                // The local field is written first, so if CurrentLogger throws because no logger
                // is set, the getter still returns the new value.
                _protocolIndex = value;
                this.CurrentLogger.ProtocolIndex = value;
            }
        }
        #endregion

        #region public DateTime LastDataImport

        /// <summary>
        /// DateTime.MinValue means there has been no import since construction or since the last
        /// connect, disconnect or logger change.
        /// </summary>
        private DateTime mLastDataImport;
        public DateTime LastDataImport
        {
            get { return mLastDataImport; }
            private set { mLastDataImport = value; }
        }
        #endregion public DateTime LastDataImport

        #region public string DeviceName

        public override string DeviceName
        {
            get
            {
                 return CurrentLogger.DeviceName;
            }
            set
            {
                CurrentLogger.DeviceName = value;
            }
        }
        #endregion public string DeviceName

        #region public string DeviceType

        public override string DeviceType
        {
            get
            {
                return CurrentLogger.DeviceType;
            }
        }

        public string DeviceFamilyType
        {
            get
            {
                return CurrentLogger.DeviceFamilyType;
            }
        }


        public override string DeviceTypeName
        {
            get
            {
                // For example, DeviceType "T" and DeviceName "Lab" give "T - Lab"; each part
                // fetches CurrentLogger again.
                return CurrentLogger.DeviceType + " - " + CurrentLogger.DeviceName;
            }
        }

        #endregion

        #region public IMeasurement Protocol
        /// <summary>
        /// Holds the result of the last import; CleanUpOnDisconnect sets it back to null.
        /// </summary>
        private IMeasurement mMeasurement;
        public IMeasurement Measurement
        {
            get { return mMeasurement; }
            private set { mMeasurement = value; }
        }
        #endregion


        #region public LoggerMode LoggerMode { get; set; }

        /// <summary>
        /// This auto property is stored only here and is never read from or passed to the wrapped
        /// logger.
        /// </summary>
        public Base.LoggerMode LoggerMode { get; set; }
        #endregion public Modus Modus

        #region public ModelLogger()
        public ModelLogger()
        {
            // Starts with no logger, Measurement null and LastDataImport at DateTime.MinValue.
            CleanUpOnDisconnect();
        }
        #endregion public Logger()

        #region public bool Connect()

        public override bool Connect()
        {
            // Runs even when already connected, so calling Connect again drops the cached
            // measurement and import time.
            CleanUpOnDisconnect();
            // An existing connection is kept and reported as true, without calling the wrapped
            // logger again.
            if (!Connected)
            {
                // Uses the field rather than CurrentLogger, so a missing logger yields false
                // instead of an exception.
                if (internalLoggerForConnectAndDisconnect != null)
                    Connected = internalLoggerForConnectAndDisconnect.Connect();
                else 
                    Connected = false;
            }
            return Connected;
        }

        #endregion public bool IModelLoggerBase.Connect()

        #region public void Disconnect()

        public override void Disconnect()
        {
            // The wrapped logger is told to disconnect only when one is set and the flag says
            // connected; the flag and the cache are reset in every case.
            if (internalLoggerForConnectAndDisconnect != null && Connected)
                internalLoggerForConnectAndDisconnect.Disconnect();

            Connected = false;
            CleanUpOnDisconnect();
        }
        #endregion

        public void ChangeLoggerTo(ModelLoggerBase newLogger)
        {
            // Disconnects the old logger before the swap. The new one starts unconnected and needs
            // Connect.
            if (Connected)
                CurrentLogger.Disconnect();

            // A null argument is accepted, and later CurrentLogger reads then throw
            // LoggerConnectionException.
            CurrentLogger = newLogger;
            Connected = false;
            CleanUpOnDisconnect();
        }
        #region public int GetNumberOfProtocols()
        /// <summary>
        /// Gets the number of protocols on logger.
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfProtocols()
        {
            // Returns 0 while not connected instead of asking the wrapped logger.
            int noOfProtocols = 0;
            if (Connected)
            {
                noOfProtocols = CurrentLogger.GetNumberOfProtocols();
            }
            return noOfProtocols;
        }
        #endregion

        public void ClearMem()
        {
            // Like the forwarding members below, this throws LoggerConnectionException when no
            // logger is set.
            this.CurrentLogger.ClearMem();
        }
        private void CleanUpOnDisconnect()
        {
            this.Measurement = null;
            this.LastDataImport = DateTime.MinValue;

        }

        #region public DataTable GetValues(DateTime timeStart, DateTime timeEnd)
        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="timeStart">The time start.</param>
        /// <param name="timeEnd">The time end.</param>
        /// <returns></returns>
        public DataTable GetValues(DateTime timeStart, DateTime timeEnd)
        {
            DataTable ret = new DataTable("Values");
            ret.Columns.Add("DateTime", typeof(DateTime));
            ret.Columns.Add("Value", typeof(float));

            DataRow row = ret.NewRow();
            row[0] = DateTime.Now;
            row[1] = 1.5;

            ret.Rows.Add(row);

            row = ret.NewRow();
            row[0] = DateTime.Now;
            row[1] = 15.7;

            ret.Rows.Add(row);

            return ret;
        }
        #endregion public DataTable GetValues(DateTime timeStart, DateTime timeEnd)

        public void StartMeasuring()
        {
            this.CurrentLogger.StartMeasuring();
        }

        public void StopMeasuring()
        {
            this.CurrentLogger.StopMeasuring();
        }

        public List<StopConditionValue> GetStopEvents()
        {
            return this.CurrentLogger.GetStopEvents();
        }

        #region public bool CanWriteData()

        public bool CanWriteData()
        {
            return this.CurrentLogger.CanWriteData();
        }
        #endregion //bool CanWriteData()

        #region public bool CanLoadData()

        public bool CanLoadData()
        {
            return this.CurrentLogger.CanLoadData();
        }
        #endregion //bool CanLoadData()

        #region public bool CanStartMeasuring()

        public bool CanStartMeasuring()
        {
            return this.CurrentLogger.CanStartMeasuring();
        }
        #endregion //bool CanLoadData()

        #region public bool CanStopMeasuring()

        public bool CanStopMeasuring()
        {
            return this.CurrentLogger.CanStopMeasuring();
        }
        #endregion //bool CanStopMeasuring()

        #region public void ReadConfigurationDataFromLogger()
        /// <summary>
        /// Reads the configuration data from logger.
        /// </summary>
        public Base.LoggerSettingsBase ReadConfigurationDataFromLogger()
        {
            return CurrentLogger.ReadConfigurationDataFromLogger();
        }
        #endregion

        /// <summary>
        /// Stores the configuration settings to logger.
        /// </summary>
        /// <param name="settings">The settings.</param>
        public bool StoreConfigurationDataToLogger(Base.LoggerSettingsBase settings)
        {
            return CurrentLogger.StoreConfigurationDataToLogger(settings);
        }

        #region public ProtocolMeasurement ImportDataFromLogger()

        /// <summary>
        /// Reads the protocol from logger.
        /// </summary>
        /// <returns></returns>
        public ProtocolMeasurement ImportDataFromLogger()
        {
            // Subscribes before the import starts, so a completion raised during the call is
            // relayed; the handler removes itself once it has fired.
            CurrentLogger.ImportDataCompletedEvent += CurrentLogger_ImportDataCompletedEvent;
            ProtocolMeasurement ret = CurrentLogger.ImportDataFromLogger();
            // These lines run only when the import returns, so an exception leaves the previous
            // Measurement and time in place.
            LastDataImport = DateTime.Now;
            Measurement = ret;
            return ret;
        }


        #region public ProtocolMeasurement ImportDataFromLogger(Action action)
        /// <summary>
        /// Reads the protocol from logger.
        /// </summary>
        /// <returns></returns>
        public ProtocolMeasurement ImportDataFromLogger(Action<short,short> action)
        {
            // Same sequence as the overload without progress, with the action passed through
            // unchanged.
            CurrentLogger.ImportDataCompletedEvent += CurrentLogger_ImportDataCompletedEvent;
            ProtocolMeasurement ret = CurrentLogger.ImportDataFromLogger(action);
            LastDataImport = DateTime.Now;
            Measurement = ret;
            return ret;
        }
        #endregion

        public bool CanImportDataWithProgress()
        {
            return CurrentLogger.CanImportDataWithProgress();
        }

        #endregion

        public event EventHandler<EventArgs> ImportDataCompletedEvent;
        /// <summary>
        /// Re-raises the event with this object as sender, so subscribers never see the wrapped
        /// logger. It then drops the subscription made by the import, so each import adds a fresh
        /// one.
        /// </summary>
        void CurrentLogger_ImportDataCompletedEvent(object sender, EventArgs e)
        {
            if (ImportDataCompletedEvent != null)
                ImportDataCompletedEvent(this, new EventArgs());
            CurrentLogger.ImportDataCompletedEvent -= CurrentLogger_ImportDataCompletedEvent;

        }


        /// <summary>
        /// The template and settings calls below go to the wrapped logger, whose family decides the
        /// concrete types returned.
        /// </summary>
        public LoggerSettingsBase CreateEmptyLoggerSettings()
        {
            return CurrentLogger.CreateEmptyLoggerSettings();
        }


        public LoggerTemplateBase ReadSettingsData(string name, string deviceType)
        {
            return CurrentLogger.ReadSettingsData(name, deviceType);
        }

        public bool RemoveSettingsData(string name, string deviceType)
        {
            return CurrentLogger.RemoveSettingsData(name, deviceType);
        }

        public List<string> GetTemplateNames(string deviceType)
        {
            return CurrentLogger.GetTemplateNames(deviceType);
        }

        public bool StoreSettingsData(LoggerTemplateBase settings, string name, string deviceType)
        {
            return CurrentLogger.StoreSettingsData(settings, name, deviceType);
        }


        /// <summary>
        /// Returns a new empty Template for this specific Logger
        /// </summary>
        /// <returns></returns>
        public LoggerTemplateBase GetLoggerTemplate()
        {
            return CurrentLogger.GetLoggerTemplate();
        }

        /// <summary>
        /// The wrapped logger may reject this call; the 174 family throws NotSupportedException.
        /// </summary>
        public void SetTempRange(string tempRange)
        {
            CurrentLogger.SetTempRange(tempRange);
        }

        /// <summary>
        /// Forwarded as it is; the check itself happens in the wrapped logger.
        /// </summary>
        public bool IsCorrectPassword(string password)
        {
            return CurrentLogger.IsCorrectPassword(password);
        }
    }
}
