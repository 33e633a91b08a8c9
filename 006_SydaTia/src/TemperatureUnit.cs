/*
 * Values 1 and 2 equal the DegreeCelsius and DegreeFahrenheit Unit ordinals; there is no zero
 * member.
 */
using System.Xml.Serialization;

namespace SydaTia
{
    public enum TemperatureUnit
    {
        Celsius = 1,
        Fahrenheit = 2
    }
}
