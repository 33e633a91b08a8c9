/*
 * Holds the settings of one data logger model. LoggerSettingsBase carries every value that is
 * shown or written, and each derived class only fixes in its constructor which features that model
 * supports. The capability flags with protected setters are set there, while the values themselves
 * are public and filled by other code. Equals compares a chosen subset of values across any two
 * settings objects regardless of model. IsNotPasswordProtected is virtual, so some models report
 * the stored flag while others always report true.
 */
using System.Collections.Generic;
using System.Linq;

namespace SydaTia
{
    public abstract class LoggerSettingsBase
    {
        #region public properties
        public List<ChannelSettings> Channels { get; set; }
        public string FirmwareVersion { get; set; }
        public List<string> BatteryTypeList { get; set; }
        public int BatteryTypeIndex { get; set; }

        public bool LoggerInFactoryState { get; set; }
        public StartConditionValue StartCondition { get; set; }
        public StopConditionValue StopCondition { get; set; }
        public LoggerMode Mode { get; set; }
        public int BatRemaining { get; set; }
        public string BatRemainingUnit { get; set; }
        public int BatRemainingInPercent { get; set; }
        public bool BatteryTypeSupported { get; set; }
        public bool FormulaSupported { get; set; }

        public bool NumberMeasurementSupported { get; set; }
        public int NumberMeasurementValues { get; set; }
        public bool CanMeasurementNumber { get; set; }

        public bool CurrentValuesSupported { get; set; }
        public IList<ISettingsMeasurand> CurrentValues { get; set; }

        public TemperatureUnit TempUnit { get; set; }
        public int HumRForRH { get; set; }
        public int HumUnit { get; set; }
        public bool HumRForRHSupported;
        public bool HumUnitSupported;
        public bool PresUnitSupported;
        public int PresUnit { get; set; }
        public int NrOfReadings { get; set; }

        public int MeasuringInterval { get; set; }
        public int MinInterval { get; set; }
        public int MaxInterval { get; set; }
        public List<int> ChkInterval { get; set; }
        public int MeasInterval { get; set; }

        public string DeviceName { get; set; }
        public string DeviceComments { get; set; }
        public System.DateTime DeviceTime { get; set; }
        public string DeviceIdent { get; set; }       

        /// <summary>
        /// Capability flags with protected setters are assigned by each derived model constructor;
        /// any flag a constructor leaves unset stays false.
        /// </summary>
        public bool DisplaySupported { get; protected set; }
        public bool DisplayActive { get; set; }
        public bool StopDateTimeSupported { get; protected set; }
        public bool ActiveSupported { get; protected set; }

        /// <summary>
        /// Written by the base setter and read by the overriding getters of the 175/176, 174-2010
        /// and 175/177 models.
        /// </summary>
        protected bool _isNotPasswordProtected = false;
        /// <summary>
        /// The base getter ignores the stored field and always returns true, so models without an
        /// override, such as LoggerSettings174 and LoggerSettings580, report true even after false
        /// is assigned.
        /// </summary>
        public virtual bool IsNotPasswordProtected
        {
            get
            {
                return true;
            }
            set
            {
                _isNotPasswordProtected = value;
            }
        }
        public bool ProbeTypeSupported { get; protected set; }

        /// <summary>
        /// Unlike DisplaySupported and the other protected-set flags, the LED support flags have
        /// public setters, so code outside the model constructors can change them.
        /// </summary>
        public bool AlarmLEDSupported { get; set; }
        public bool AlarmLEDActive { get; set; }
        public bool OperationLEDSupported { get; set; }
        public bool OperationLEDActive { get; set; }

        public System.DateTime StartMeasureDate { get; set; }
        public System.DateTime StopMeasureDate { get; set; }

        public int NumberOfProtocols { get; set; }
        public string DeliveryAdress { get; set; }

        public int CapacityPerChannel { get; set; }

        private string deviceType;
        public string DeviceType
        {
            get
            {
                return deviceType;
            }
            set
            {
                deviceType = value;
            }
        }
       
        public int SelectedUnitIndex;
        public int FormulaCombinationSelectedIndex { get; set; }
        public double ScalingLowValue;
        public double ScalingHighValue;
        public bool IsSmallCurrentRange;
        public int ScaledNumDecimals;

        public DisplayActiveTriState DisplayActiveTriState { get; set; }
        public bool DoorContactSupported { get; set; }

        public bool CombineChannels { get; set; }
        #endregion

        #region Constructors and destructor
        /// <summary>
        /// Initializes a new instance of the LoggerSettings class. 
        /// </summary>
        public LoggerSettingsBase()
        {
            // Only Channels and CurrentValues start as empty lists; BatteryTypeList and
            // ChkInterval stay null until assigned.
            Channels = new List<ChannelSettings>();
            CurrentValues = new List<ISettingsMeasurand>();
        }
        #endregion

        #region public methods
        #endregion

        #region private methods
        #endregion

        #region override

        /// <summary>
        /// Compares fourteen values, among them channels, mode, LED and display state, measuring
        /// interval, dates and TempUnit. FirmwareVersion, battery type, humidity and pressure units
        /// and the capability flags are ignored. The runtime model does not count either, so a
        /// LoggerSettings174 can equal a LoggerSettings580.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            LoggerSettingsBase p = obj as LoggerSettingsBase;

            if ((System.Object)p == null)
            {
                return false;
            }

            // Channels match when both are the same list or both null, or when both are non-null
            // with equal counts and pairwise Equals in order; one null and one empty list are
            // unequal.
            return (AlarmLEDActive == p.AlarmLEDActive)
                && (BatRemaining == p.BatRemaining)
                && (Channels == p.Channels || (Channels != null && p.Channels != null && Channels.SequenceEqual(p.Channels)))
                && DeviceName == p.DeviceName
                && DeviceTime == p.DeviceTime
                && DisplayActive == p.DisplayActive
                && MeasuringInterval == p.MeasuringInterval
                && Mode == p.Mode
                && OperationLEDActive == p.OperationLEDActive
                && StartCondition == p.StartCondition
                && StartMeasureDate == p.StartMeasureDate
                && StopCondition == p.StopCondition
                && StopMeasureDate == p.StopMeasureDate
                && TempUnit == p.TempUnit;
        }
     
        /// <summary>
        /// Keeps object's reference-based hash rather than one derived from the compared values.
        /// </summary>
        public override int GetHashCode()
        {
          return base.GetHashCode();
        }

        #endregion
    }

    #region loggersettings derived classes

    /// <summary>
    /// Represents the settings for logger 175/176
    /// </summary>
    public class LoggerSettings175_176 : LoggerSettingsBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the Settings175_176 class. 
        /// </summary>
        public LoggerSettings175_176()
        {
            // Same feature set as LoggerSettings175_177 except that no stop date and time is
            // supported.
            DisplaySupported = true;
            ActiveSupported = true;
            StopDateTimeSupported = false;
            ProbeTypeSupported = true;
            AlarmLEDSupported = true;
            OperationLEDSupported = true;
            NumberMeasurementSupported = true;
            CurrentValuesSupported = true;
            CanMeasurementNumber = true;
        }
        #endregion

        #region public properties

        /// <summary>
        /// Reads the stored flag instead of the base's constant true; writes still go through the
        /// base setter, which is where the field is stored.
        /// </summary>
        public override bool IsNotPasswordProtected 
        {
            get
            {
                return _isNotPasswordProtected;
            }
            set
            {
                base.IsNotPasswordProtected = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Represents the settings for logger 174
    /// </summary>
    public class LoggerSettings174 : LoggerSettingsBase
    {
        /// <summary>
        /// Temperature only, with display and stop date; no probe types, LEDs or current values.
        /// </summary>
        public LoggerSettings174()
        {
            DisplaySupported = true;
            ActiveSupported = false;
            StopDateTimeSupported = true;
            ProbeTypeSupported = false;
            AlarmLEDSupported = false;
            OperationLEDSupported = false;
            NumberMeasurementSupported = true;
            CurrentValuesSupported = false;
            CanMeasurementNumber = true;
        }
    }

    /// <summary>
    /// Represents the settings for logger 174-2010
    /// </summary>
    public class LoggerSettings174_2010 : LoggerSettingsBase
    {
        /// <summary>
        /// Stop date and measurement count, no display, LEDs or probe types; password protected.
        /// </summary>
        public LoggerSettings174_2010()
        {
            DisplaySupported = false;
            ActiveSupported = false;
            StopDateTimeSupported = true;
            ProbeTypeSupported = false;
            AlarmLEDSupported = false;
            OperationLEDSupported = false;
            NumberMeasurementSupported = true;
            CurrentValuesSupported = false;
            CanMeasurementNumber = true;
        }

        /// <summary>
        /// Same override as in LoggerSettings175_176: the stored flag is reported, so a value
        /// assigned as false reads back false.
        /// </summary>
        public override bool IsNotPasswordProtected
        {
            get { return _isNotPasswordProtected; }
            set { base.IsNotPasswordProtected = value; }
        }
    }

    /// <summary>
    /// Represents the settings for logger 175/177
    /// </summary>
    public class LoggerSettings175_177 : LoggerSettingsBase
    {
        /// <summary>
        /// Display, both LEDs, probe types, stop date, measurement count and current values; password
        /// protected.
        /// </summary>
        public LoggerSettings175_177()
        {
            DisplaySupported = true;
            ActiveSupported = true;
            StopDateTimeSupported = true;
            ProbeTypeSupported = true;
            AlarmLEDSupported = true;
            OperationLEDSupported = true;
            NumberMeasurementSupported = true;
            CurrentValuesSupported = true;
            CanMeasurementNumber = true;
        }

        public override bool IsNotPasswordProtected
        {
            get { return _isNotPasswordProtected; }
            set { base.IsNotPasswordProtected = value; }
        }
    }

    /// <summary>
    /// Represents the settings for the 580-series
    /// </summary>
    public class LoggerSettings580 : LoggerSettingsBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the LoggerSettings580 class. 
        /// </summary>
        public LoggerSettings580()
        {
            // Measurement count is supported, yet CanMeasurementNumber is false, making this the
            // only model here where those two flags differ.
            DisplaySupported = false;
            ActiveSupported = false;
            StopDateTimeSupported = false;
            ProbeTypeSupported = false;
            AlarmLEDSupported = false;
            OperationLEDSupported = false;
            NumberMeasurementSupported = true;
            CurrentValuesSupported = false;
            CanMeasurementNumber = false;
        }
        #endregion
    }
    #endregion
}
