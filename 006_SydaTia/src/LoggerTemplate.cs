/*
 * Describes logger configurations saved as templates. LoggerTemplateBase holds the device-wide
 * values and a list of ChannelTemplate entries, and the model-specific subclasses add nothing
 * beyond their type. Equality is by value on a subset of fields, and the template's Equals
 * compares its channel lists element by element through ChannelTemplate.Equals. Mode is kept as an
 * int here.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SydaTia
{
    /// <summary>
    /// Base class for logger templates that are saved to a file
    /// </summary>
    public class LoggerTemplateBase
    {
        #region public properties
        public string Name { get; set; }
        public List<ChannelTemplate> Channels { get; set; }

        public TemperatureUnit TempUnit { get; set; }
        public int HumRForRH { get; set; }
        public int HumidityUnit { get; set; }
        public int PressureUnit { get; set; }

        public int NrOfReadings { get; set; }
        public int MeasuringInterval { get; set; }
        public int MeasInterval { get; set; }

        public List<int> ChkInterval { get; set; }
        public DateTime DeviceTime { get; set; }
        public string DeviceType { get; set; }
        public bool DisplayActive { get; set; }
        public DisplayActiveTriState DisplayActiveTriState { get; set; }

        public bool AlarmLEDActive { get; set; }
        public bool OperationLEDActive { get; set; }

        public DateTime StartMeasureDate { get; set; }
        public DateTime StopMeasureDate { get; set; }

        public StartConditionValue StartCondition;
        public StopConditionValue StopCondition;

        public int Mode { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of class LoggerTemplateBase 
        /// </summary>
        public LoggerTemplateBase()
        {
            // Channels starts empty, never null, so Equals can compare Channels safely on a
            // new template.
            Channels = new List<ChannelTemplate>();
        }
        #endregion
        #region override

        /// <summary>
        /// Compares the same values as the settings class except BatRemaining and DeviceName, which
        /// templates lack. Name, the units other than TempUnit, NrOfReadings, MeasInterval and
        /// ChkInterval are ignored, so two templates saved under different names can be equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            LoggerTemplateBase p = obj as LoggerTemplateBase;
            if ((System.Object)p == null)
            {
                return false;
            }

            // Channel lists are equal only when they have the same length and each pair at the
            // same position passes ChannelTemplate.Equals, so reordered channels make templates
            // unequal.
            return (AlarmLEDActive == p.AlarmLEDActive)
                && (Channels == p.Channels || (Channels != null && p.Channels != null && Channels.SequenceEqual(p.Channels)))
                && DeviceTime == p.DeviceTime
                && DisplayActive == p.DisplayActive
                && MeasuringInterval == p.MeasuringInterval
                && Mode == p.Mode
                && OperationLEDActive == p.OperationLEDActive
                && StartCondition == p.StartCondition
                && StartMeasureDate == p.StartMeasureDate
                && StopCondition == p.StopCondition
                && StopMeasureDate == p.StopMeasureDate
                && TempUnit == p.TempUnit;
        }

        public override int GetHashCode()
        {
            // Reference-based hash from object, not derived from the compared values.
            return base.GetHashCode();
        }
        #endregion
    }

    /// <summary>
    /// Represents a template for logger 175/176
    /// </summary>
    public class LoggerTemplate175_176 : LoggerTemplateBase
    {
        #region Constructors
        #endregion
    }

    /// <summary>
    /// Represents a template for the 580-series
    /// </summary>
    public class LoggerTemplate580 : LoggerTemplateBase
    {
        #region Constructors
        #endregion
    }

    /// <summary>
    /// Represents a template for logger 174/175 2010
    /// </summary>
    public class LoggerTemplate174_2010 : LoggerTemplateBase
    {
        #region Constructors
        #endregion
    }

    /// <summary>
    /// Represents a template for logger 175/177
    /// </summary>
    public class LoggerTemplate175_177 : LoggerTemplateBase
    {
        #region Constructors
        #endregion
    }

    /// <summary>
    /// Represents a template for logger 174
    /// </summary>
    public class LoggerTemplate174 : LoggerTemplateBase
    {
        #region Constructors
        #endregion
    }

    /// <summary>
    /// A channel template.
    /// </summary>
    public class ChannelTemplate
    {
        #region public properties
        public bool Active { get; set; }
        public string Name { get; set; }
        public List<string> ProbeType { get; set; }

        public float UpperThreshold { get; set; }
        public float LowerThreshold { get; set; }
        public string ActiveProbeType { get; set; }

        public bool IsTemperatureChannel { get; set; }
        public string ChannelUnit { get; set; }
        /// <summary>
        /// Unlike UpperThreshold and LowerThreshold, which are float, these are double and are left
        /// out of Equals.
        /// </summary>
        public double MaxThreshold { get; set; }
        public double MinThreshold { get; set; }
        public int DecimalPlaces { get; set; }

        public bool FormulaIsDefined { get; set; }
        public bool FormulaIsEnabled { get; set; }
        public double FormulaValue { get; set; }
        public int FormulaOperatorSelectedIndex { get; set; }
        public string FormulaUnit { get; set; }
        #endregion

        #region constructor
        public ChannelTemplate()
        {
            // ProbeType starts empty instead of null and DecimalPlaces starts at 1; the other
            // numbers start at 0 and the strings at null.
            ProbeType = new List<string>();
            DecimalPlaces = 1;
        }
        #endregion

        #region override
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            ChannelTemplate p = obj as ChannelTemplate;
            if ((System.Object)p == null)
            {
                return false;
            }

            // Matches on activity, active probe type, both float thresholds with exact ==, the
            // probe type list in order, the temperature flag and ChannelUnit. Name, the min and
            // max thresholds, DecimalPlaces and all formula fields are ignored, so renaming a
            // channel keeps it equal.
            return Active == p.Active
                && ActiveProbeType == p.ActiveProbeType
                && LowerThreshold == p.LowerThreshold
                && (ProbeType == p.ProbeType || (ProbeType != null && p.ProbeType != null && ProbeType.SequenceEqual(p.ProbeType)))
                && UpperThreshold == p.UpperThreshold
                && IsTemperatureChannel == p.IsTemperatureChannel
                && ChannelUnit == p.ChannelUnit;
        }

        public override int GetHashCode()
        {
            // Uses object's reference-based hash, like the template class.
            return base.GetHashCode();
        }
        #endregion
    }
}
