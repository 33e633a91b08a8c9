/*
 * Plain data holders for one channel and for the range of each probe type. The constructor fills
 * both lists, so a new ChannelSettings starts with empty lists rather than null ones.
 */
using System.Collections.Generic;

namespace SydaTia
{
    /// <summary>
    /// The settings of one logger channel as read from or written to the device.
    /// </summary>
    public class ChannelSettings
    {
        public string Name { get; set; }
        /// <summary>
        /// When the 175/177 layer programs a logger, an inactive channel gets the
        /// AbgeschaltetString probe instead of ActiveProbeType.
        /// </summary>
        public bool Active { get; set; }
        /// <summary>
        /// If null, the 175/177 layer writes no probe type for the channel; channels are written
        /// 1-based in list order.
        /// </summary>
        public string ActiveProbeType { get; set; }
        public List<string> ProbeType { get; set; }
        public float UpperThreshold { get; set; }
        public float LowerThreshold { get; set; }
        public double MinThreshold { get; set; }
        public double MaxThreshold { get; set; }
        public bool IsTemperatureChannel { get; set; }
        public bool IsHumidityChannel { get; set; }
        public bool IsPressureChannel { get; set; }
        public string ChannelUnit { get; set; }
        public bool FormulaIsDefined { get; set; }
        public bool FormulaIsEnabled { get; set; }
        public int FormulaOperatorSelectedIndex { get; set; }
        public double FormulaValue { get; set; }
        public string FormulaUnit { get; set; }
        public List<ProbeTempRangeInfo> ProbeTempRangeInfos { get; set; }

        /// <summary>
        /// Empty lists let callers add probe types and ranges without a null check.
        /// </summary>
        public ChannelSettings()
        {
            ProbeType = new List<string>();
            ProbeTempRangeInfos = new List<ProbeTempRangeInfo>();
        }
    }

    /// <summary>
    /// The temperature range (°C) of one probe type.
    /// </summary>
    public class ProbeTempRangeInfo
    {
        public string ProbeTypeName { get; set; }
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
    }
}
