/*
 * Logger modes numbered 1 to 9; no member is 0, so an unset LoggerMode field holds an unnamed
 * value.
 */
using System.Xml.Serialization;

namespace SydaTia
{
    public enum LoggerMode
    {
        WAIT = 1,
        RECORD = 2,
        END = 3,
        THERMOMETER = 4,
        RESET = 5,
        LOW_BATTERY = 6,
        END_ERROR = 7,
        UNKNOWN = 8,
        RING_MEMORY = 9
    }
}
