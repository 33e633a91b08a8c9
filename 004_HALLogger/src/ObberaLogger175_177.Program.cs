using System;
using System.Collections;
using System.Collections.Generic;
using SydaTia;
using T177ALib;

namespace HAL_Logger
{
    /// <summary>
    /// The other half of ObberaLogger175_177: connecting, programming the logger, the probe types
    /// of the sockets and the scaling of the scaled loggers (175-S1, 175-S2).
    /// </summary>
    public partial class ObberaLogger175_177
    {
        /// <summary>
        /// Connects to the obbera 175 or 177 at the com port: opens its instrument with the
        /// program, the configuration and the sockets, then the toolbox.
        /// </summary>
        /// <param name="port">the number of the com port</param>
        /// <returns>true if the logger is connected.</returns>
        public override bool Connect(int port)
        {
            return Connect(port, "", () =>
            {
                T177aInstrumentClass instrument = new T177aInstrumentClass();
                instrument.Open(Convert.ToInt16(port));
                Instrument = instrument;
                Prog = Instrument.Prog;
                Conf = Prog.Conf;
                SocketColl = Prog.Sockets;
                enumerator = (IEnumerator)SocketColl._NewEnum;
            });
        }

        /// <summary>
        /// Programs the logger with the settings, the counterpart of ReadConfigurationDataFromLogger.
        /// </summary>
        /// <param name="settings">The logger's configuration, a LoggerSettings175_177.</param>
        public override void StoreConfigurationDataToLogger(LoggerSettingsBase settings)
        {
            IsSameDevice("StoreConfigurationDataToLogger");
            LoggerSettings175_177 par = settings as LoggerSettings175_177;

            DeviceName = par.DeviceName;
            DeviceComments = par.DeviceComments;
            DeliveryAdress = par.DeliveryAdress;
            LoggerAlarmLED = par.AlarmLEDActive;
            LoggerStatusLED = par.OperationLEDActive;
            try
            {
                LoggerDisplay = par.DisplayActive;
            }
            catch (NotImplementedException)
            {
            }
            TempUnit = par.TempUnit;
            Interval = par.MeasuringInterval;
            if (par.DoorContactSupported)
            {
                IntervalDoorContact = par.MeasInterval;
            }
            StopCondition = par.StopCondition;
            if (par.StopCondition == StopConditionValue.Full)
            {
                NrOfReadings = par.NrOfReadings;
            }
            SetStartCondition(par.StartCondition, par.StartMeasureDate);

            try
            {
                ScalingLowValue = par.ScalingLowValue;
                ScalingHighValue = par.ScalingHighValue;
                ScaledNumDecimals = par.ScaledNumDecimals;
                IsSmallCurrentRange = par.IsSmallCurrentRange;
                SelectedUnitIndex = par.SelectedUnitIndex;
            }
            catch (NotSupportedException) { }

            // Channels are written with 1-based indexes, as ReadConfigurationDataFromLogger reads
            // them; a switched-off channel gets the AbgeschaltetString probe.
            short nCol = 1;
            foreach (ChannelSettings channelSettings in par.Channels)
            {
                set_ChannelName(nCol, channelSettings.Name);
                set_LowerLimit(nCol, channelSettings.LowerThreshold);
                set_UpperLimit(nCol, channelSettings.UpperThreshold);
                if (channelSettings.ActiveProbeType != null)
                {
                    set_CurrentProbeType(nCol, channelSettings.Active ? channelSettings.ActiveProbeType : AbgeschaltetString);
                }
                nCol++;
            }

            Prog.Save();
        }

        /// <summary>
        /// Gets the probe types the socket of the channel takes.
        /// </summary>
        /// <param name="channelIndex">The channel index.</param>
        /// <returns>the probe types, empty if there is no such channel.</returns>
        internal List<string> GetProbeTypes(int channelIndex)
        {
            List<string> probeTypes = new List<string>();
            if (FindChannel(channelIndex))
            {
                for (short index = 0; index < Socket.NumAltProbes; index++)
                {
                    probeTypes.Add(Socket.get_AltProbe(index));
                }
            }
            return probeTypes;
        }

        /// <summary>
        /// Gets the probe type plugged into the socket of the channel.
        /// </summary>
        /// <param name="channelIndex">The channel index.</param>
        /// <returns>the probe type, empty if there is no such channel.</returns>
        public string get_CurrentProbeType(int channelIndex)
        {
            string currentProbe = string.Empty;
            if (FindChannel(channelIndex))
            {
                currentProbe = Socket.CurrentProbe;
            }
            return currentProbe;
        }

        /// <summary>
        /// Sets the probe type of the socket of the channel.
        /// </summary>
        /// <param name="channelIndex">The channel index.</param>
        /// <param name="probeType">One of the socket's probe types.</param>
        public void set_CurrentProbeType(int channelIndex, string probeType)
        {
            if (FindChannel(channelIndex))
            {
                Socket.CurrentProbe = probeType;
            }
        }

        /// <summary>
        /// Gets or sets the value the lower end of the input range is scaled to.
        /// </summary>
        /// <exception cref="NotSupportedException">The logger is not scaled.</exception>
        internal double ScalingLowValue
        {
            get
            {
                CheckScaled();
                return Prog.ScalingLow;
            }
            set
            {
                CheckScaled();
                Prog.ScalingLow = value;
            }
        }

        /// <summary>
        /// Gets or sets the value the upper end of the input range is scaled to.
        /// </summary>
        /// <exception cref="NotSupportedException">The logger is not scaled.</exception>
        internal double ScalingHighValue
        {
            get
            {
                CheckScaled();
                return Prog.ScalingHigh;
            }
            set
            {
                CheckScaled();
                Prog.ScalingHigh = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of decimals of the scaled values.
        /// </summary>
        /// <exception cref="NotSupportedException">The logger is not scaled.</exception>
        internal int ScaledNumDecimals
        {
            get
            {
                CheckScaled();
                return Prog.ScaledNumDecimals;
            }
            set
            {
                CheckScaled();
                Prog.ScaledNumDecimals = Convert.ToInt16(value);
            }
        }

        /// <summary>
        /// Gets or sets the unit of the scaled values, as the unit's ordinal.
        /// </summary>
        /// <exception cref="NotSupportedException">The logger is not scaled.</exception>
        internal int SelectedUnitIndex
        {
            get
            {
                CheckScaled();
                return Prog.ScaledUnitId;
            }
            set
            {
                CheckScaled();
                Prog.ScaledUnitId = Convert.ToInt16(value);
            }
        }

        private void CheckScaled()
        {
            if (!IsScaled)
            {
                throw new NotSupportedException("Logger is not scaled: " + DeviceType);
            }
        }
    }
}
