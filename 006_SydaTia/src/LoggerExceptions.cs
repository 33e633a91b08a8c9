using System;
using System.Collections.Generic;

namespace SydaTia
{
    /// <summary>
    /// The logger holds no measurement to read out.
    /// </summary>
    public class NoMeasurementDataException : Exception
    {
        public NoMeasurementDataException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The logger's battery was changed: the caller asks for a temperature range (and date) from
    /// TempRangeList and hands them to SetBatteryChangedDateAndTempRange.
    /// </summary>
    public class LoggerBatIsChangedException : Exception
    {
        public LoggerBatIsChangedException(string message, bool showTempRange)
            : base(message)
        {
            ShowTempRange = showTempRange;
            TempRangeList = new List<string>();
        }

        public bool ShowTempRange { get; set; }
        public List<string> TempRangeList { get; set; }
        public Action<string, DateTime> SetBatteryChangedDateAndTempRange { get; set; }
    }

    /// <summary>
    /// Another logger than the one connected answers on the port.
    /// </summary>
    public class HAL_LoggerChangedException : HAL_LoggerExceptions
    {
        public HAL_LoggerChangedException(string message, string serialAct, string serialOld)
            : base(message)
        {
            SerialAct = serialAct;
            SerialOld = serialOld;
        }

        public string SerialAct { get; private set; }
        public string SerialOld { get; private set; }
    }

    public class HAL_LoggerChannelException : HAL_LoggerExceptions
    {
        public HAL_LoggerChannelException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// A protocol (measurement) could not be read or is not usable.
    /// </summary>
    public class LoggerProtocolException : Exception
    {
        public LoggerProtocolException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// A key that no resource holds.
    /// </summary>
    public class TranslationNotFoundException : Exception
    {
        public TranslationNotFoundException(string key)
            : base("No translation found for " + key)
        {
        }
    }
}
