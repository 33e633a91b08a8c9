/*
 * Connection port choices, with the same names and values as LoggerHardwareInterfaceType.
 */
using System.Xml.Serialization;

namespace SydaTia
{
    public enum LoggerConnectionPort
    {
        USB = 0,
        RS232 = 1
    }
}
