/*
 * Three-valued display setting, numbered 0 to 2; On is the default value.
 */
using System.Xml.Serialization;

namespace SydaTia
{
    public enum DisplayActiveTriState
    {
        On = 0,
        On5Sec = 1,
        Off = 2
    }
}
