/*
 * Humidity units; 3, 7, 8 and 129 equal Unit ordinals, while 41 matches no Unit.
 */
using System.Xml.Serialization;

namespace SydaTia
{
    public enum HumidityUnit
    {
        PerCentRH = 3,
        DewPointC = 7,
        DewPointF = 8,
        WetBulb = 41,
        mg_per_m3 = 129
    }
}
