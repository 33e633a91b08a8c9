/*
 * Picks which of two uses applies to a USB event argument.
 */
using System.Xml.Serialization;

namespace SydaTia
{
    public enum LoggerUSBEventArgumentType
    {
        UseAsSerialNo = 0,
        UseAsComPortNo = 1
    }
}
