using System;
using System.Xml.Serialization;

namespace SydaTia
{
    /// <summary>
    /// Nine stop conditions numbered 0 to 8, with Full as the default; Key and PC have other values
    /// than in StartConditionValue.
    /// </summary>
    public enum StopConditionValue
    {
        Full = 0,
        NrOfReadings = 1,
        WrapAround = 2,
        DateTime = 3,
        MeasureMode = 4,
        Key = 5,
        PC = 6,
        BatteryEmpty = 7,
        DataMissing = 8
    }
}
