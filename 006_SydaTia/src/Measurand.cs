using System;

namespace SydaTia
{
    /// <summary>
    /// One current value of one settings channel, as TeldaNor.Measurand is for a measurement.
    /// </summary>
    public class Measurand : ISettingsMeasurand
    {
        public DateTime Time { get; set; }
        public object Value { get; set; }
        public ISettingsChannel Channel { get; set; }

        public Measurand(DateTime time, object value, ISettingsChannel channel)
        {
            Time = time;
            Value = value;
            Channel = channel;
        }
    }
}
