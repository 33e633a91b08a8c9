using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SydaTia;
using T17BALib;
using Tcddka;

namespace HAL_Logger
{
	public class ObberaLogger174_2010 : ObberaLogger, IObberaLogger174_2010
	{
		#region members to support easy code migration
		IT17baInstrument _instrument;
		IT17baProg _prog;
		private IT17baInstrument Instrument
		{
			get { return _instrument; }
			set { _instrument = value; }
		}
		private tcusbserials USBSerials
		{
			get;
			set;
		}
		/// <summary>
		/// The serial number of the logger on USB; Connect opens the logger with it.
		/// </summary>
		public string USBSerialNumber
		{
			get;
			set;
		}
		private IT17baProg Prog
		{
			get { return _prog; }
			set { _prog = value; }
		}
		#endregion

		#region support independent methods

		internal int HumRForRH
		{
			get { return this.Instrument.HumRForRH; }
			set { this.Instrument.HumRForRH = value; }
		}

		internal override short MaxChannelNameLen
		{
			get { return this.Prog.MaxChannelNameLen; }
		}

		internal override int NrOfReadings
		{
			get { return this.Prog.NrOfReadings; }
			set { this.Prog.NrOfReadings = value; }
		}

		internal string Password
		{
			get
			{
				if (Instrument != null)
					return this.Instrument.Password;
				return "";
			}
		}

		internal short MaxPasswordLen
		{
			get { return this.Instrument.MaxPasswordLen; }
		}

		public override void StartMeasuring()
		{
			IsSameDevice("StartMeasuring");
			// Recording is started only when the logger is not already recording. Otherwise a mode
			// exception is thrown.
			if (LoggerMode.RECORD != this.Mode)
				this.Prog.Start();
			else
				throw new HAL_LoggerModeException("should be in record mode");
		}
		#endregion

		internal override string LoggerFamilyDisplayName
		{
			get { return "obbera174-2010"; }
		}

		internal int NumberMeasurementValues {
			get { return 0; }
		}

		internal override short MaxTitleLen
		{
			get { return this.Prog.MaxTitleLen; }
		}

		internal override string Comments
		{
			get { return this.Prog.Comments; }
			set { this.Prog.Comments = value; }
		}

		internal override short MaxCommentsLen
		{
			get { return this.Prog.MaxCommentsLen; }
		}

		internal override StartConditionValue StartCondition
		{
			get { return GetStartConditionValue(Prog.StartCondition); }
			set { Prog.StartCondition = GetStartConditionValue(value); }
		}

		/// <summary>
		/// Any start value other than DateTime or Key is stored as an immediate start.
		/// </summary>
		private _TStartCond GetStartConditionValue(StartConditionValue value)
		{
			switch (value)
			{
				case StartConditionValue.DateTime:
					return _TStartCond.csStartDateTime;
				case StartConditionValue.Key:
					return _TStartCond.csStartKey;
				default:
					return _TStartCond.csStartNow;
			}
		}

		private StartConditionValue GetStartConditionValue(_TStartCond startCondition)
		{
			switch (startCondition)
			{
				case _TStartCond.csStartDateTime:
					return StartConditionValue.DateTime;
				case _TStartCond.csStartKey:
					return StartConditionValue.Key;
				default:
					return StartConditionValue.PC;
			}
		}

		internal override StopConditionValue StopCondition
		{
			get { return GetStopConditionValue(Prog.StopCondition); }
			set { Prog.StopCondition = GetStopConditionValue(value); }
		}

		/// <summary>
		/// Any stop value not listed, including Full, is stored as a date/time stop.
		/// </summary>
		private _TStopCond GetStopConditionValue(StopConditionValue value)
		{
			switch (value)
			{
				case StopConditionValue.Key:
					return _TStopCond.csStopKey;
				case StopConditionValue.NrOfReadings:
					return _TStopCond.csStopReadings;
				default:
					return _TStopCond.csStopDateTime;
			}
		}

		/// <summary>
		/// The logger can report a memory-full stop, but GetStopEvents does not offer it and the
		/// reverse mapping sends it to DateTime, so it cannot be written back as memory-full.
		/// </summary>
		private StopConditionValue GetStopConditionValue(_TStopCond stopCondition)
		{
			switch (stopCondition)
			{
				case _TStopCond.csStopFull:
					return StopConditionValue.Full;
				case _TStopCond.csStopKey:
					return StopConditionValue.Key;
				case _TStopCond.csStopReadings:
					return StopConditionValue.NrOfReadings;
				default:
					return StopConditionValue.DateTime;
			}
		}

		public override System.Collections.Generic.List<StopConditionValue> GetStopEvents()
		{
			return new System.Collections.Generic.List<StopConditionValue>() { StopConditionValue.NrOfReadings, StopConditionValue.DateTime, StopConditionValue.Key };
		}

		internal override int CountChannels
		{
			get
			{
				string deviceType = this.DeviceType;
				// Only the exact types "174T" (temperature) and "174H" (temperature and humidity)
				// are known. Any other type, including the empty type of a detached logger,
				// throws.
				if ("174T" == deviceType) return 1;
				if ("174H" == deviceType) return 2;
				throw new HAL_LoggerChannelException("device type not found");
			}
		}

		internal override int BatRemaining
		{
			get
			{
				if (Instrument != null)
					return this.Instrument.BatRemaining;
				return 0;
			}
		}

		internal override int BatRemainingInPercent
		{
			get
			{
				// Any device type not starting with "174T" is scaled as a 174H, and an empty type
				// when no instrument is attached takes that branch too.
				if (DeviceType.StartsWith("174T"))
				{	//obbera174T
					// The raw battery count is scaled against 500 for a 174T and 365 for any other
					// type. For example, 250 remaining on a 174T gives 50, and 73 on a 174H gives
					// 20.
					return this.BatRemaining * 100 / 500;
				}
				else
				{	//obbera174H
					return this.BatRemaining * 100 / 365;
				}
			}
		}



		private const int g_cMaxChannels = 2;
		private const int cminInterval = 60;
		private const int cmaxInterval = 24 * 3600;

		// private methods
		#region private methods

		internal override int Interval
		{
			get { return this.Prog.Interval; }
			set
			{
				// The interval is in seconds. It is clamped to at least 60, rounded down to a
				// whole minute and capped at one day. For example, 150 becomes 120, 30 becomes 60
				// and 90000 becomes 86400.
				int val = value;
				if (val < cminInterval)
					val = cminInterval;
				else if (val % cminInterval > 0)
					val -= val % cminInterval;
				if (val > cmaxInterval)
					val = cmaxInterval;
				this.Prog.Interval = val;
			}
		}

		internal override int MinInterval
		{
			get { return cminInterval; }
		}

		internal override int MaxInterval
		{
			get { return cmaxInterval; }
		}

		public override string DeviceType
		{
			get
			{
				if (Instrument == null)
					return string.Empty;
				return Instrument.Type;
			}
		}

		internal override string DeviceName
		{
			get
			{
				if (Prog == null || Prog.Title == null)
					return string.Empty;
				return Prog.Title;
			}
			set
			{
				if (Prog != null)
					Prog.Title = value;
			}
		}

		internal override string DeviceComments
		{
			get
			{
				if (Prog == null || Prog.Comments == null)
					return string.Empty;
				return Prog.Comments;
			}
			set
			{
				if (Prog != null)
					Prog.Comments = value;
			}
		}

		public override LoggerMode Mode
		{
			get
			{
				if (Instrument == null)
					return LoggerMode.UNKNOWN;
				switch (Instrument.Mode)
				{
					case _T17baMode.T17baModeWaiting:
						return LoggerMode.WAIT;
					case _T17baMode.T17baModeRecording:
						return LoggerMode.RECORD;
					case _T17baMode.T17baModeFinished:
						return LoggerMode.END;
					default:
						return LoggerMode.UNKNOWN;
				}
			}
		}

		protected override string FirmwareVersion
		{
			get { return this.Instrument.VerFw; }
		}
		#endregion

		// public methods
		#region public methods
		public ObberaLogger174_2010()
		{
		}

		/// <summary>
		/// Connects to the obbera 174-2010 on USB (port 0) with the serial number USBSerialNumber:
		/// opens its instrument with the program, then the toolbox.
		/// </summary>
		/// <param name="port">0, the logger is on USB</param>
		/// <returns>true if the logger is connected.</returns>
		public override bool Connect(int port)
		{
			return Connect(port, USBSerialNumber, () =>
			{
				T17baInstrumentClass instrument = new T17baInstrumentClass();
				instrument.Open(USBSerialNumber);
				Instrument = instrument;
				Prog = Instrument.Prog;
			});
		}

		public override bool Disconnect()
		{
			// Both COM wrappers are released before the base disconnect, so no property on this
			// class reaches the device after the connection is closed.
			InteropHelper.ComCleanup(ref _prog);
			InteropHelper.ComCleanup(ref _instrument);
			bool ret = base.Disconnect();
			InteropHelper.Collect();
			if (OperatingSystem.IsWindows())
				InteropHelper.IsDebuggerPresent();
			return ret;
		}

		/// <summary>
		/// Get channel(s)
		/// </summary>
		/// <returns></returns>
		/// <remarks>
		/// Toolbox Visa is active object. After the call of 
		/// IProtocolDriverAccess.Close() (=> LoggerCommunication.Disconnect()) it returns 0 for the 
		/// NumCols property. Therefore the result during the call of the property must be the local member.
		/// <para>
		/// Toolbox Visa defect
		/// Solution: HAL communication specific code must also be removed from this method.
		/// </para>
		/// </remarks>
		public System.Collections.Generic.List<string> GetChannels()
		{
			// The column count is read from Toolbox on every pass. An empty list is returned when
			// Toolbox is null.
			System.Collections.Generic.List<string> channels = new System.Collections.Generic.List<string>();

			if (Toolbox != null)
			{
				for (short i = 0; i < Toolbox.NumCols; i++)
				{
					channels.Add(Prog.get_ChannelName(i));
				}
			}
			return channels;
		}

		public string CurrentProbeType(string channelName)
		{
			return channelName;
		}

		internal override float get_UpperLimit(short nChan)
		{
			if (Toolbox != null)
			{
				return Prog.get_UpperLimit(nChan);
			}
			// The limit is read from Prog, but the guard checks Toolbox. A null Toolbox is
			// reported as an unknown channel.
			throw new ChannelNotFoundException(nChan, DeviceType);
		}

		internal override float get_LowerLimit(short nChan)
		{
			if (Toolbox != null)
			{
				return Prog.get_LowerLimit(nChan);
			}
			throw new ChannelNotFoundException(nChan, DeviceType);
		}

		internal short ChannelIndex(string currentChannel)
		{
			if (Toolbox != null)
			{
				for (short i = 0; i < Toolbox.NumCols; i++)
				{
					if (Prog.get_ChannelName(i) == currentChannel)
						return i;
				}
			}
			// Matching is exact and case-sensitive. If two channels share a name, the first index
			// is returned.
			throw new ChannelNotFoundException(currentChannel, DeviceType);
		}


		internal override TemperatureUnit TempUnit
		{
			get
			{
				// [cor] = ° C
				// [fah] = ° F
				if (Instrument.TempCorF == 0)
					return TemperatureUnit.Fahrenheit;
				return TemperatureUnit.Celsius;
			}
			set
			{
				if (value == TemperatureUnit.Fahrenheit)
					Instrument.TempCorF = 0;
				else
					Instrument.TempCorF = 1;
			}
		}

		internal override void set_UpperLimit(short nChan, float limit)
		{
			Prog.set_UpperLimit(nChan, limit);
		}

		internal override void set_LowerLimit(short nChan, float limit)
		{
			Prog.set_LowerLimit(nChan, limit);
		}

		internal override DateTime StartMeasureDate
		{
			get { return this.Prog.StartTime; }
			set
			{
				// A given start time must lie at least one minute ahead of the local clock;
				// anything earlier is moved forward to now plus one minute.
				DateTime earliestStart = DateTime.Now;
				earliestStart += new TimeSpan(0, 1, 0);
				Prog.StartTime = value > earliestStart ? value : earliestStart;
			}
		}

		public override void StopMeasuring()
		{
			IsSameDevice("StopMeasuring");
			// Stop is only allowed while recording. In any other mode a mode exception is thrown.
			if (LoggerMode.RECORD == this.Mode)
				Prog.Stop();
			else
				throw new HAL_LoggerModeException("Should be record");
		}

		internal List<StopConditionValue> get_StopEvents()
		{
			return new List<StopConditionValue>() { StopConditionValue.NrOfReadings, StopConditionValue.DateTime, StopConditionValue.Key };
		}


		public override LoggerSettingsBase ReadConfigurationDataFromLogger()
		{
			IsSameDevice("ReadConfigurationDataFromLogger");
			LoggerSettings174_2010 ret = new LoggerSettings174_2010();
			// Channel
			for (short i = 0; i < this.CountChannels; i++)
			{
				ChannelSettings channelSetting = new ChannelSettings();
				channelSetting.Name = Prog.get_ChannelName(i);
				if (i == 0)
				{
					channelSetting.ProbeType.Add(Localize.GetText("Temperature"));
					channelSetting.ActiveProbeType = Localize.GetText("Temperature");
					if (this.DeviceType == "174T")
					{
						channelSetting.MinThreshold = this.TempUnit == SydaTia.TemperatureUnit.Fahrenheit ? -22.0f : -30.0f;
						ret.HumRForRHSupported = false;
					}
					else
					{
						channelSetting.MinThreshold = this.TempUnit == SydaTia.TemperatureUnit.Fahrenheit ? -4.0f : -20.0f;
						ret.HumRForRHSupported = true;
					}
					channelSetting.MaxThreshold = this.TempUnit == SydaTia.TemperatureUnit.Fahrenheit ? 158.0f : 70.0f;
				}
				else if (i == 1)
				{
					channelSetting.ProbeType.Add(Localize.GetText("Humidity"));
					channelSetting.ActiveProbeType = Localize.GetText("Humidity");
					channelSetting.MinThreshold = 0.0f;
					channelSetting.MaxThreshold = 100.0f;
					channelSetting.IsHumidityChannel = true;
				}
				channelSetting.LowerThreshold = Prog.get_LowerLimit(i);
				channelSetting.UpperThreshold = Prog.get_UpperLimit(i);
				// The channel counts as a temperature channel when the toolbox unit id maps to
				// Celsius or Fahrenheit. In that case the shown unit follows TempUnit rather than
				// the unit stored for the column.
				channelSetting.IsTemperatureChannel = (Unit.getUnitByOrdinal((int)Toolbox.get_UnitId(i)) == Unit.DegreeCelsius || Unit.getUnitByOrdinal((int)Toolbox.get_UnitId(i)) == Unit.DegreeFahrenheit) ? true : false;
				if (channelSetting.IsTemperatureChannel)
					channelSetting.ChannelUnit = TempUnit == TemperatureUnit.Fahrenheit ? Localize.GetText("unit_2") : Localize.GetText("unit_1") ; // temperature symbol
				else
					channelSetting.ChannelUnit = Unit.getUnitByOrdinal((int)Toolbox.get_UnitId(i)).ToString();
				channelSetting.Active = true;
				ret.Channels.Add(channelSetting);
			}

			// Total storage is shared equally between channels. A 174T keeps 16000 readings on its
			// single channel, and a 174H keeps 8000 on each.
			ret.CapacityPerChannel = (16000 / ret.Channels.Count);

			// Mode
			LoggerMode logger_mode = this.Mode;

			// DeviceName
			ret.DeviceName = DeviceName;

			// Ident
			ret.DeviceIdent = this.Ident;

			// DeviceComments
			ret.DeviceComments = DeviceComments;

			// StartCondition
			try
			{
				// A COMException while reading the start condition is taken as a logger in factory
				// state. Reading then carries on with the remaining settings.
				ret.StartCondition = this.StartCondition;
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				ret.LoggerInFactoryState = true;
			}

			// StopCondition
			ret.StopCondition = this.StopCondition;

			// if stop on nr of mesaurement values was choosen, read number of measurement values
			if (ret.StopCondition == StopConditionValue.NrOfReadings)
				ret.NrOfReadings = this.NrOfReadings;

			// measuring interval
			ret.MeasuringInterval = this.Interval;

			ret.MinInterval = this.MinInterval;
			ret.MaxInterval = this.MaxInterval;

			//Mode
			ret.Mode = logger_mode;

			// Start measure date
			ret.StartMeasureDate = this.StartMeasureDate;

			// Temperature Unit
			ret.TempUnit = this.TempUnit;

			// Humidity R for RH
			ret.HumRForRH = this.HumRForRH;

			// NumberMeasurementValues
			ret.NumberMeasurementValues = NumberMeasurementValues;

			// BatRemaining
			ret.BatRemaining = this.BatRemaining;

			// BatRemainingInPercent
			ret.BatRemainingInPercent = this.BatRemainingInPercent;

			ret.DeviceType = DeviceType;

			// flag if the logger is not password protected
			ret.IsNotPasswordProtected = ("" == Password);

			// chk interval
			List<int> chk_interval = new List<int>(2);
			chk_interval.Add(cminInterval);
			chk_interval.Add(cmaxInterval);
			ret.ChkInterval = chk_interval;

			ret.FirmwareVersion = FirmwareVersion;


			return ret;
		}

		public override LoggerSettingsBase CreateEmptyLoggerSettings()
		{
			LoggerSettingsBase ret = new LoggerSettings174_2010();
			// New empty settings carry the family type "174" rather than a specific 174T or 174H
			// type.
			ret.DeviceType = "174";
			return ret;
		}

		public override void StoreConfigurationDataToLogger(LoggerSettingsBase settings)
		{
			IsSameDevice("StoreConfigurationDataToLogger");
			// The settings must be a LoggerSettings174_2010. Any other type gives null here, and
			// the first property access then throws.
			LoggerSettings174_2010 local_settings = settings as LoggerSettings174_2010;
			// DeviceName
			DeviceName = local_settings.DeviceName;
			// DeviceComments
			DeviceComments = local_settings.DeviceComments;
			// StartCondition
			StartCondition = local_settings.StartCondition;
			// StopCondition
			StopCondition = local_settings.StopCondition;
			// if stop on nr of mesaurement values was choosen, read number of measurement values
			if (local_settings.StopCondition == StopConditionValue.NrOfReadings)
				NrOfReadings = local_settings.NrOfReadings;
			// measuring interval
			this.Interval = local_settings.MeasuringInterval;
			// Start measure date
			if (StartConditionValue.DateTime == local_settings.StartCondition)
				StartMeasureDate = local_settings.StartMeasureDate;
			// Temperature Unit
			TempUnit = local_settings.TempUnit;
			// Humidity R for RH
			HumRForRH = local_settings.HumRForRH;
			// channel(s)
			short i = 0;
			// Channels are written by position in the list, so the list order must match the
			// logger's channel indices.
			foreach (ChannelSettings ch_set in local_settings.Channels)
			{
				Prog.set_ChannelName(i, ch_set.Name.ToString());
				Prog.set_LowerLimit(i, ch_set.LowerThreshold);
				Prog.set_UpperLimit(i, ch_set.UpperThreshold);
				++i;
			}
			// Save
			Prog.Save();
			if (Marshal.IsComObject(Toolbox.Protocols))
				Marshal.ReleaseComObject(Toolbox.Protocols);
		}

		internal string get_ChannelName(short nChan)
		{
			return this.Prog.get_ChannelName(nChan);
		}

		internal void set_ChannelName(short nChan, string strVal)
		{
			this.Prog.set_ChannelName(nChan, strVal);
		}

		/// <summary>
		/// Checks the password
		/// if user entered no password and logger has password
		/// or user entered password and logger has no password
		/// the method returns false 
		/// otherwise the user entered password is checked
		/// receiving a false from this method means the user should type a correct password
		/// Receiving a true means the password is correct(or both logger and user have no password)
		/// </summary>
		/// <param name="password"></param>
		/// <returns></returns>
		public bool IsCorrectPassword(string password)
		{
			// Logger supports no password, but has one set 
			//If logger has no password but the user has typed one from last log, should return wrong password first
			if (password == Password)
			{
				return true;
			}
			return false;
		}

		#endregion
	}

}
