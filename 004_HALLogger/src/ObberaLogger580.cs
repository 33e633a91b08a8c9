namespace HAL_Logger
{
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Resources;
    using System.Diagnostics;
    using System.Linq;
    using SydaTia;
    using Obbera.Model;

    /// <summary>
    /// Class for Obbera580 logger
    /// </summary>
    public class ObberaLogger580 : ObberaLogger, IObberaLogger580
    {
        #region constants
        private const int _cmaxInterval = 86400;

        #endregion //constants

        /// <summary>
        /// Holds an instance of the instrument object
        /// </summary>
        private T177ALib.Itdstaimp _instrument;
        /// <summary>
        /// Connect sets it. Disconnect passes the backing field by ref, because
        /// a property cannot be a ref argument.
        /// </summary>
        private T177ALib.Itdstaimp Instrument
        {
            get { return _instrument; }
            set { _instrument = value; }
        }

        /// <summary>
        /// Stored values are the difference between the totals that MemStats reports. For example,
        /// memCount 8000 and memFree 6500 give 1500. Math.Abs keeps the result non-negative
        /// whatever order the two come in. Each read queries the device again.
        /// </summary>
        internal int NumberMeasurementValues
        {
            get
            {
                int memCount = 0;
                int memFree = 0;
				Instrument.MemStats(ref memCount, ref memFree);
                return Math.Abs(memCount - memFree);
            }
        }

        /// <summary>
        /// Total capacity is the memCount half of MemStats. memFree is read but discarded.
        /// ReadConfigurationDataFromLogger calls MemStats once for this and once for
        /// NumberMeasurementValues.
        /// </summary>
        internal int CapacityMeasurementValues
        {
            get
            {
                int memCount = 0;
                int memFree = 0;
                Instrument.MemStats(ref memCount, ref memFree);
                return memCount;
            }
        }

        protected override string FirmwareVersion
        {
            get
            {
                return Instrument.VerFw;
            }
        }

        internal override string LoggerFamilyDisplayName
        {
            get
            {
                return "obbera580";
            }
        }

        /// <summary>
        /// Determines whether a new battery was inserted or not after creating the USB connection
        /// </summary>
        /// <returns><c>true</c> if the logger has a new battery inserted; otherwise, <c>false</c>.</returns>
        public bool BatIsChanged()
        {
            return false;
        }

        /// <summary>
        /// Acquires a list of all of the temperature ranges in the logger
        /// </summary>
        /// <returns>A list of temperature ranges supported</returns>
        public List<string> TempRanges()
        {
            // A new list is returned on each call. It is empty, never null, so callers can
            // enumerate it without a check.
            return new List<string>();
        }

        /// <summary>
        /// Imports the data from logger.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns></returns>
        public ProtocolMeasurement ImportDataFromLogger(System.Action<short, short> action, int protocolIndex)
        {
            //check if the right logger type is connected
            this.IsSameDevice("ImportDataFromLogger");

            try
            {
                Logger.Debug(string.Format("Starting to import data from logger {0} - {1} in ObberaLogger.ImportDataFromLogger", this.DeviceType, this.DeviceName));
                Tcddka.Itcddk toolbox = Toolbox as Tcddka.Itcddk;

                Tcddka.ProtocolCollection protColl = toolbox.Protocols as Tcddka.ProtocolCollection;
                // An empty collection is reported as NoMeasurementDataException rather than as a
                // connection fault. This lets callers tell "nothing recorded" apart from "device
                // unreachable".
                if (protColl.Count == 0)
                {
                    throw new NoMeasurementDataException("No measurement data exist");
                }
                // The COM collection exposes its enumerator only through _NewEnum, so it is cast
                // to the non-generic IEnumerator.
                System.Collections.IEnumerator eProt = (System.Collections.IEnumerator)protColl._NewEnum;
                // protocolIndex is zero-based. MoveNext runs protocolIndex + 1 times, so index 0
                // lands on the first protocol and index 2 on the third.
                for (int i = 0; i < protocolIndex + 1; i++)
                {
                    eProt.MoveNext();
                }

                // A new progress sink is made for each import so the caller's callback belongs to
                // this transfer only. The Completed handler is attached before the transfer
                // starts, so a completion raised during GetWithProgress is not missed.
                this.progressEvent = new LoggerProgressEvent(action);
                protocolMeasurement = null;
                this.progressEvent.CompletedEvent += new EventHandler<EventArgs>(progressEvent_CompletedEvent);

                // The protocol is kept in a field. The ProtocolMeasurement is built from it by the
                // Completed handler or, if that has not run yet, after GetWithProgress has returned.
                this.p = (Tcddka.Protocol)eProt.Current;
                if (!this.p.GetWithProgress(progressEvent))
                {
                    throw new LoggerConnectionException("Problem retrieving protocols");
                }
            }
            catch (Exception)
            {
                throw;
            }
            return DownloadedProtocolMeasurement();
        }
        /// <summary>
        /// Gets the type of the device.
        /// </summary>
        /// <value>
        /// The type of the device.
        /// </value>
        public override string DeviceType
        {
            get
            {
                return "obbera 580";
            }
        }
        /// <summary>
        /// Gets the battery remaining.
        /// </summary>
        /// <value>
        /// The battery remaining.
        /// </value>
        internal override int BatRemaining
        {
            get
            {
                return Instrument.BatRemaining;
            }
        }
        /// <summary>
        /// Gets the battery remained in percent.
        /// </summary>
        /// <value>
        /// The battery remained in percent.
        /// </value>
        internal override int BatRemainingInPercent
        {
            get
            {
                // The device value is passed through unchanged, so the settings carry the same
                // number in both battery fields.
                return BatRemaining;
            }
        }
        /// <summary>
        /// Gets the Ident
        /// </summary>
        /// <value>
        /// The Ident
        /// </value>
        public override string Ident
        {
            get
            {
                return ConnectedIdent;
            }
        }
        /// <summary>
        /// Gets the number of stored profiles
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfProtocols()
        {
            int numberOfProtocols = 0;

            // Returns 0 instead of throwing when there is no toolbox or no protocol collection.
            // This lets ReadConfigurationDataFromLogger still complete.
            if (this.Toolbox != null)
            {
                Tcddka.ProtocolCollection protColl = this.Toolbox.Protocols as Tcddka.ProtocolCollection;

                if (protColl != null)
                {
                    numberOfProtocols = protColl.Count;
                    // The collection is released right after Count is read, because each call to
                    // Protocols hands out a new COM reference.
                    InteropHelper.ComCleanup<Tcddka.ProtocolCollection>(ref protColl);
                }
            }
            return numberOfProtocols;
        }

        /// <summary>
        /// Implements the ClearMem method call of the instrument object
        /// </summary>
        public void ClearMem()
        {
            this.Instrument.ClearMem();
        }

        /// <summary>
        /// Reads the configuration data from logger.
        /// </summary>
        /// <returns></returns>
        public override LoggerSettingsBase ReadConfigurationDataFromLogger()
        {
            this.IsSameDevice("ReadConfigurationDataFromLogger");

            return new LoggerSettings580()
            {
                BatRemaining = this.BatRemaining,
                BatRemainingInPercent = this.BatRemainingInPercent,
                DeviceIdent = this.Ident,
                NumberMeasurementValues = this.NumberMeasurementValues,
                DeviceType = this.DeviceType,
                DeviceName = this.DeviceName,
                CapacityPerChannel = this.CapacityMeasurementValues,
                FirmwareVersion = this.FirmwareVersion,
                NumberOfProtocols = this.GetNumberOfProtocols()
                
            };
        }

        /// <summary>
        /// Return all stop conditions for the previous logger
        /// </summary>
        /// <returns></returns>
        public override List<StopConditionValue> GetStopEvents()
        {
            // Unlike the 174, this family also offers Key as a stop condition.
            return new List<StopConditionValue>()
            {
                StopConditionValue.Full,
                StopConditionValue.DateTime,
                StopConditionValue.WrapAround,
                StopConditionValue.Key
            };
        }

        /// <summary>
        /// Opens the instrument and the toolbox on the 580 at the com port.
        /// </summary>
        public override bool Connect(int port)
        {
            return Connect(port, "", () =>
            {
                T177ALib.tdstaimpClass instrument = new T177ALib.tdstaimpClass();
                instrument.Open(Convert.ToInt16(port));
                Instrument = instrument;
            });
        }

        /// <summary>
        /// Releases the instrument COM object and disconnects the logger
        /// </summary>
        /// <returns></returns>
        public override bool Disconnect()
        {
            // Release input protocol and instrument COM objects
            InteropHelper.ComCleanup<T177ALib.Itdstaimp>(ref _instrument);

            // The instrument is released before the base disconnect, so the driver sees no live
            // reference when the connection is closed. Collect then runs after all references have
            // been dropped.
            bool result = base.Disconnect();
            InteropHelper.Collect();
            if (OperatingSystem.IsWindows())
                InteropHelper.IsDebuggerPresent();
            return result;
        }

        /// <summary>
        /// Creates an empty logger settings and return it to the caller
        /// </summary>
        /// <returns></returns>
        public override LoggerSettingsBase CreateEmptyLoggerSettings()
        {
            return new LoggerSettings580();
        }

        internal override DateTime StartMeasureDate
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override LoggerMode Mode
        {
            get { throw new NotImplementedException(); }
        }

        internal override TemperatureUnit TempUnit
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        internal override int Interval
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        internal override int MinInterval
        {
            get { throw new NotImplementedException(); }
        }

        internal override int MaxInterval
        {
            get { throw new NotImplementedException(); }
        }

        internal override short MaxTitleLen
        {
            get { throw new NotImplementedException(); }
        }

        internal override string Comments
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        internal override string DeviceName
        {
            get
            {
                // The name is always the device type. Assigned values are discarded, so stored
                // settings can never rename this logger.
                return DeviceType;
            }
            set
            {
            }
        }

        internal override string DeviceComments
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        internal override short MaxChannelNameLen
        {
            get { throw new NotImplementedException(); }
        }

        internal override short MaxCommentsLen
        {
            get { throw new NotImplementedException(); }
        }

        internal override int NrOfReadings
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        internal override StartConditionValue StartCondition
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        internal override StopConditionValue StopCondition
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        internal override int CountChannels
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Method to stop the measuring
        /// </summary>
        public override void StopMeasuring()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Method to start the measuring
        /// </summary>
        public override void StartMeasuring()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Programs a new series of logger measurements on the device
        /// </summary>
        /// <param name="settings"></param>
        public override void StoreConfigurationDataToLogger(LoggerSettingsBase settings)
        {
            throw new NotImplementedException();
        }

        internal override float get_LowerLimit(short nChan)
        {
            throw new NotImplementedException();
        }

        internal override float get_UpperLimit(short nChan)
        {
            throw new NotImplementedException();
        }

        internal override void set_LowerLimit(short nChan, float limit)
        {
            throw new NotImplementedException();
        }

        internal override void set_UpperLimit(short nChan, float limit)
        {
            throw new NotImplementedException();
        }
    }
}
