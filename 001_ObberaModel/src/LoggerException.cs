/*
 * Defines the exception hierarchy for logger failures. LoggerException is abstract, so one catch
 * of it handles all five concrete types below. Each subclass fixes how its message is built from
 * the text it receives.
 */
using System;

namespace SydaTia


{
    #region class LoggerException
    public abstract class LoggerException : Exception
    {
        public LoggerException(string message)
            : base(message)
        {
        }
    }
    #endregion //class LoggerException

    #region class ModelLogger.LoggerStateException
    public class LoggerStateException : LoggerException
    {
        /// <summary>
        /// For example, cmd "START" gives the message "State START wrong".
        /// </summary>
        public LoggerStateException(string cmd)
            : base("State " + cmd + " wrong")
        {
        }
    }
    #endregion //class ModelLogger.LoggerSateException

    #region class ModelLogger.CommandNotSupportedException
    public class CommandNotSupportedException : LoggerException
    {
        /// <summary>
        /// Wraps cmd in a fixed sentence that names the command as unsupported.
        /// </summary>
        public CommandNotSupportedException(string cmd)
            : base("The command " + cmd + " is not supported by this logger")
        {
        }
    }
    #endregion //class ModelLogger.CommandNotSupportedException

    #region class ModelLogger.LoggerConnectionException
    public class LoggerConnectionException : LoggerException
    {
        /// <summary>
        /// No space follows the colon, so ModelLogger's "no logger set" becomes "Connection
        /// problem:no logger set".
        /// </summary>
        public LoggerConnectionException(string connectionProblem)
            : base("Connection problem:" + connectionProblem)
        {
        }
    }
    #endregion //class ModelLogger.LinkException
    #region class ModelLogger.LinkException
    public class LoggerNotFoundException : LoggerException
    {
        /// <summary>
        /// Passes the message through unchanged, as NoMeasurementImportedException does.
        /// </summary>
        public LoggerNotFoundException(string message)
            : base(message)
        {
        }
    }
    #endregion //class ModelLogger.LinkException


    public class NoMeasurementImportedException : LoggerException
    {
        public NoMeasurementImportedException(string message)
            : base(message)
        {
        }
    }


}
