/*
 * Pressure units; 23, 24, 25 and 79 equal Unit ordinals, but Invalid is 0 here and 99 in Unit.
 */
using System.Xml.Serialization;

namespace SydaTia
{
    public enum PressureUnit
    {
        Invalid = 0,
        mbar = 23,
        hPa = 24,
        psi = 25,
        inw = 79
    }
}
