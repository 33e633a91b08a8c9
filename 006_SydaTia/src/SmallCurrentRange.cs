/*
 * FourMA has the value 1, so casting it to int does not give 4.
 */
using System.Xml.Serialization;

namespace SydaTia
{
    public enum SmallCurrentRange
    {
        ZeroMA = 0,
        FourMA = 1
    }
}
