using System;
using System.Collections.Generic;
using System.IO;

namespace Obbera.Model
{
    /// <summary>
    /// Base of the family models that ModelLogger forwards every operation to. Each family does
    /// the jobs on its own hardware layer and keeps its templates in _irepository. The mode rules,
    /// writing, read-out and templates go straight to the hardware layer (HALLoggerBase) unless a
    /// family overrides them. ClearMem, GetNumberOfProtocols, SetTempRange and IsCorrectPassword
    /// throw CommandNotSupportedException for a family that has none.
    /// </summary>
    public abstract class ModelLoggerBase : IModelLoggerBase
    {
        /// <summary>
        /// The templates, in the user's settings file ComSoftBasicSettings.xml.
        /// </summary>
        protected REP_Logger.IRepository _irepository;

        public ModelLoggerBase()
        {
            _irepository = new REP_Logger.Repository();
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Obbera", "ComSoftBasic");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            _irepository.FileName = Path.Combine(path, "ComSoftBasicSettings.xml");
        }

        #region logger

        public abstract string LoggerFamilyDisplayName { get; }

        public abstract string DeviceFamilyType { get; }

        /// <summary>
        /// The family's hardware layer.
        /// </summary>
        protected abstract HAL_Logger.IObberaLogger HALLoggerBase { get; }

        public string DeviceName
        {
            get { return HALLoggerBase.DeviceName; }
            set { HALLoggerBase.DeviceName = value; }
        }

        public string DeviceType
        {
            get { return HALLoggerBase.DeviceType; }
        }

        /// <summary>
        /// The serial number of a logger on USB.
        /// </summary>
        public string USBSerialNumber { get; set; }

        /// <summary>
        /// The protocol to import from a logger holding several.
        /// </summary>
        public int ProtocolIndex { get; set; }

        internal virtual Base.LoggerMode LoggerMode
        {
            get { return HALLoggerBase.Mode; }
        }

        internal abstract List<Base.StopConditionValue> GetStopEvents();

        public abstract bool Connect();

        public virtual void Disconnect()
        {
            HALLoggerBase.Disconnect();
        }

        #endregion

        #region configuration and measuring

        public abstract Base.LoggerSettingsBase ReadConfigurationDataFromLogger();

        /// <summary>
        /// Writes the settings only where the mode allows it (CanWriteData).
        /// </summary>
        public virtual bool StoreConfigurationDataToLogger(Base.LoggerSettingsBase settings)
        {
            if (settings != null)
            {
                if (CanWriteData())
                {
                    HALLoggerBase.StoreConfigurationDataToLogger(settings);
                    return true;
                }
            }
            return false;
        }

        public virtual Base.LoggerSettingsBase CreateEmptyLoggerSettings()
        {
            return HALLoggerBase.CreateEmptyLoggerSettings();
        }

        /// <summary>
        /// A waiting logger starts, a recording one stops; in any other mode both throw.
        /// </summary>
        public virtual void StartMeasuring()
        {
            if (Base.LoggerMode.WAIT == HALLoggerBase.Mode)
                HALLoggerBase.StartMeasuring();
            else
                throw new Base.HAL_LoggerModeException("Should be WAIT to start the measuring");
        }

        public virtual void StopMeasuring()
        {
            if (Base.LoggerMode.RECORD == HALLoggerBase.Mode)
                HALLoggerBase.StopMeasuring();
            else
                throw new Base.HAL_LoggerModeException("Should be RECORD to stop the measuring");
        }

        public virtual bool CanStartMeasuring()
        {
            return Base.LoggerMode.WAIT == HALLoggerBase.Mode;
        }

        public virtual bool CanStopMeasuring()
        {
            return Base.LoggerMode.RECORD == HALLoggerBase.Mode;
        }

        /// <summary>
        /// Only Record blocks writing; a mode not listed gives false.
        /// </summary>
        public virtual bool CanWriteData()
        {
            switch (HALLoggerBase.Mode)
            {
                case Base.LoggerMode.RECORD:
                    return false;
                case Base.LoggerMode.WAIT:
                case Base.LoggerMode.END:
                case Base.LoggerMode.THERMOMETER:
                case Base.LoggerMode.RESET:
                case Base.LoggerMode.LOW_BATTERY:
                    return true;
            }
            return false;
        }

        public virtual bool CanLoadData()
        {
            return Base.LoggerMode.LOW_BATTERY != HALLoggerBase.Mode;
        }

        public virtual void SetTempRange(string tempRange)
        {
            throw new Base.CommandNotSupportedException("SetTempRange");
        }

        public virtual bool IsCorrectPassword(string password)
        {
            throw new Base.CommandNotSupportedException("IsCorrectPassword");
        }

        #endregion

        #region import

        /// <summary>
        /// Reads the memory out through the hardware layer, which reports its completion.
        /// </summary>
        public virtual ProtocolMeasurement ImportDataFromLogger()
        {
            HALLoggerBase.CompletedEvent += HALLogger_CompletedEvent;
            return HALLoggerBase.ImportDataFromLogger();
        }

        public virtual ProtocolMeasurement ImportDataFromLogger(Action<short, short> action)
        {
            HALLoggerBase.CompletedEvent += HALLogger_CompletedEvent;
            return HALLoggerBase.ImportDataFromLogger(action);
        }

        private void HALLogger_CompletedEvent(object sender, EventArgs e)
        {
            CallCompletedEvent();
            HALLoggerBase.CompletedEvent -= HALLogger_CompletedEvent;
        }

        public abstract bool CanImportDataWithProgress();

        public virtual int GetNumberOfProtocols()
        {
            throw new Base.CommandNotSupportedException("GetNumberOfProtocols");
        }

        public virtual void ClearMem()
        {
            throw new Base.CommandNotSupportedException("ClearMem");
        }

        public event EventHandler<EventArgs> ImportDataCompletedEvent;

        /// <summary>
        /// Raises ImportDataCompletedEvent once the hardware layer has finished an import.
        /// </summary>
        protected void CallCompletedEvent()
        {
            if (ImportDataCompletedEvent != null)
                ImportDataCompletedEvent(this, new EventArgs());
        }

        #endregion

        #region templates

        /// <summary>
        /// The templates of this family are those of the type GetLoggerTemplate returns.
        /// </summary>
        public virtual Base.LoggerTemplateBase ReadSettingsData(string name, string deviceType)
        {
            return _irepository.ReadSettingsData(GetLoggerTemplate().GetType(), name, deviceType);
        }

        public virtual bool StoreSettingsData(Base.LoggerTemplateBase settings, string name, string deviceType)
        {
            return _irepository.StoreSettingsData(settings, name, deviceType);
        }

        public virtual bool RemoveSettingsData(string name, string deviceType)
        {
            return _irepository.RemoveSettingsData(GetLoggerTemplate().GetType(), name, deviceType);
        }

        public virtual List<string> GetTemplateNames(string deviceType)
        {
            return _irepository.GetTemplateNames(GetLoggerTemplate().GetType(), deviceType);
        }

        public abstract Base.LoggerTemplateBase GetLoggerTemplate();

        #endregion
    }

    /// <summary>
    /// A family model whose logger is reached on a com port; USB loggers use port 0.
    /// </summary>
    public abstract class ModelLoggerSerial : ModelLoggerBase
    {
        public short ComPort { get; set; }
    }
}
