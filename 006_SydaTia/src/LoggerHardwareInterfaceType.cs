/*
 * Hardware interface kinds, numbered like LoggerConnectionPort: USB is 0 and RS232 is 1.
 */
using System.Xml.Serialization;

namespace SydaTia
{
    public enum LoggerHardwareInterfaceType
    {
        USB = 0,
        RS232 = 1
    }
}
