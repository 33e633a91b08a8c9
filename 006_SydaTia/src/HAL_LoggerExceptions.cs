/*
 * Exception types for missing channels, already-open files and logger mode or value errors, plus
 * Format, which turns an exception and its inner exceptions into one report string.
 */
using System;

namespace SydaTia
{
    public class ChannelNotFoundException : Exception
    {
        public ChannelNotFoundException(string channelName, string deviceName)
            : base("Channel with name " + channelName + " not found on device " + deviceName)
        { }
        public ChannelNotFoundException(Int16 nIndex, string deviceName)
            : base("Channel with index " + nIndex + " not found on device " + deviceName)
        { }
    }

    public class FileAlreadyOpenException : Exception
    {
        public FileAlreadyOpenException()
        { }
    }

    public class Format
    {
        public static string Exception(Exception e)
        {
            return "Exception thrown: " + Exception(e, "");
        }

        /// <summary>
        /// Writes type, message and stack trace, then recurses into InnerException with one more
        /// tab of indent. An outer exception with one inner gives "Exception thrown: " and the
        /// outer text, a blank line, then a tab, "Inner exception: " and the inner text.
        /// </summary>
        private static String Exception(Exception e, string indent)
        {
            string result =
                e.GetType().ToString() + " saying " + e.Message +
                "\n" + indent + e.StackTrace;

            if (e.InnerException != null)
            {
                indent = indent + "\t";
                result +=
                    "\n\n" + indent + "Inner exception: ";
                e = e.InnerException;

                result += Format.Exception(e, indent);
            }

            return result;
        }
    }

    /// <summary>
    /// Abstract; the two subclasses here prefix their message, e.g. HAL_LoggerValueException("x")
    /// has the message "Value: x".
    /// </summary>
    public abstract class HAL_LoggerExceptions : Exception
    {
        public HAL_LoggerExceptions(string message)
            : base(message)
        { }
    }

    public class HAL_LoggerModeException : HAL_LoggerExceptions
    {
        public HAL_LoggerModeException(string cmd)
            : base("Mode: " + cmd) { }
    }

    public class HAL_LoggerValueException : HAL_LoggerExceptions
    {
        public HAL_LoggerValueException(string cmd)
            : base("Value: " + cmd) { }
    }
}
