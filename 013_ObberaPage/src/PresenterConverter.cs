/*
 * Converts unit codes and channel settings between the logger-side types and the page's view
 * model. ReadChannelSettings builds a VMChannelSettings from a ChannelSettings, clamps the
 * thresholds to a range and calls SetTresholdMinMaxValues to derive an input mask.
 * StoreChannelSettings copies the edited values back into a new ChannelSettings. Temperature
 * conversions throw on unknown input, while the humidity conversions fall back to code 0.
 */
using System;
using System.Windows;
using SydaTia;
namespace Obbera.Page
{
    /// <summary>
    /// provides methods to convert the values between logger and page.
    /// </summary>
    public static class PresenterConverter
    {
		public static int TemperatureUnitToInt(Unit unit)
		{
            // Units are matched by Ordinal, not by reference: Celsius gives 0, Fahrenheit gives 1,
            // and any other unit throws.
            if (unit.Ordinal == Unit.DegreeCelsius.Ordinal)       return 0;
			if (unit.Ordinal == Unit.DegreeFahrenheit.Ordinal)    return 1;
            throw new ArgumentException();
		}

        public static Unit IntToTemperatureUnit(int loggerValue)
        {
            // This is the inverse of TemperatureUnitToInt, so only codes 0 and 1 are accepted.
            switch (loggerValue)
            {
                case 0: return Unit.DegreeCelsius;
                case 1: return Unit.DegreeFahrenheit;
                default: throw new ArgumentException();
            }
        }

        private static int HumidityUnitToInt(HumidityUnit hum)
		{
            if (hum == HumidityUnit.PerCentRH)  return 0;
			if (hum == HumidityUnit.DewPointC)  return 1;
			if (hum == HumidityUnit.mg_per_m3)  return 2;
			// An unknown humidity unit falls back to code 0, the same as PerCentRH.
			return 0;
		}

		private static int IntToHumidityUnit(int intUnit)
		{
			// The enum value is returned cast to int, so callers get a number rather than a
			// HumidityUnit.
			if (intUnit == 0)  return (int)HumidityUnit.PerCentRH;
			if (intUnit == 1)  return (int)HumidityUnit.DewPointC;
			if (intUnit == 2)  return (int)HumidityUnit.mg_per_m3;
			// An unknown code falls back to PerCentRH instead of throwing.
			return (int)HumidityUnit.PerCentRH;
		}

        /// <summary>
        /// Restricts the value to minimum and maximum
        /// </summary>
        /// <returns>valueToCheck, minValue or maxValue</returns>
        public static double restrictValueToMinMax(double valueToCheck, double minValue, double maxValue)
        {
            // A value below the range returns minValue and one above returns maxValue, e.g. (150,
            // 0, 100) gives 100 and (-5, 0, 100) gives 0; no check is made that minValue is at
            // most maxValue.
            if (valueToCheck < minValue) return minValue;
            if (valueToCheck > maxValue) return maxValue;
            return valueToCheck;
        }

		public static VMChannelSettings ReadChannelSettings(ChannelSettings channelSettings, int number, bool tempIsC)
		{
            VMChannelSettings vmChannelSettings = new VMChannelSettings();
            vmChannelSettings.TemperatureIsC = tempIsC;
			vmChannelSettings.Number = number;
			vmChannelSettings.Name = channelSettings.Name;
			vmChannelSettings.NameText = Localize.GetText("ChannelName");
			
			// By default the clamp range is the channel's own MinThreshold to MaxThreshold.
			double minimum = channelSettings.MinThreshold;
			double maximum = channelSettings.MaxThreshold;
            // For the units matching the localized "unit_129" or "unit_3" texts, the range is
            // forced to 0..100 whatever the stored limits are.
            if (channelSettings.ChannelUnit == Localize.GetText("unit_129"))
            {
                minimum = 0d;
                maximum = 100d;
            }
            else if (channelSettings.ChannelUnit == Localize.GetText("unit_3"))
            {
                minimum = 0d;
                maximum = 100d;
            }
            // Edit controls are hidden only when the unit equals the localized "unit_15" text.
            vmChannelSettings.ShowAllEditControls = channelSettings.ChannelUnit != Localize.GetText("unit_15");

            vmChannelSettings.UpperThreshold = restrictValueToMinMax(channelSettings.UpperThreshold, minimum, maximum);
			vmChannelSettings.UpperThresholdText = Localize.GetText("UpperThreshold");

            vmChannelSettings.LowerThreshold = restrictValueToMinMax(channelSettings.LowerThreshold, minimum, maximum);
			vmChannelSettings.LowerThresholdText = Localize.GetText("LowerThreshold");
			
			// The mask is derived from the channel's raw limits, and this call also writes those
			// limits into the view model. The next two lines then overwrite them with the possibly
			// forced 0..100 range, so this order leaves the mask based on the raw limits.
			SetTresholdMinMaxValues((float)channelSettings.MinThreshold, (float)channelSettings.MaxThreshold, 1, vmChannelSettings);
		    vmChannelSettings.MaxThreshold = maximum;
            vmChannelSettings.MinThreshold = minimum;
            
            vmChannelSettings.IsTemperatureChannel = channelSettings.IsTemperatureChannel;
            vmChannelSettings.IsPressureChannel = channelSettings.IsPressureChannel;
            vmChannelSettings.ChannelUnit = channelSettings.ChannelUnit;
            
            vmChannelSettings.ProbeTypeText = Localize.GetText("ProbeType");
            vmChannelSettings.ProbeTempRangeInfos = channelSettings.ProbeTempRangeInfos;
            // Probe types are appended to the view model's existing list.
            channelSettings.ProbeType.ForEach(a => vmChannelSettings.ProbeTypes.Add(a));
            int index = 0;
            // If the active type occurs more than once, the last match wins; if it is absent,
            // SelectedProbeTypeIndex is left unchanged.
            foreach (string type in channelSettings.ProbeType)
            {
               if (type == channelSettings.ActiveProbeType)
                {
                    vmChannelSettings.SelectedProbeTypeIndex = index;
                }
                index++;
            }

            vmChannelSettings.Active = channelSettings.Active;
            return vmChannelSettings;
        }

        /// <summary>
        /// Sets values for maximum and minimum of the threshold.
        /// </summary>
        /// <param name="decimalPlaces">number of decimal places</param>
        public static void SetTresholdMinMaxValues(float minValue, float maxValue, int decimalPlaces, VMChannelSettings channelSettings)
        {
            channelSettings.MinThreshold = minValue;
            channelSettings.MaxThreshold = maxValue;
            // With min -40 and max 125, checkMax starts at 125 and becomes 12.5, then 1.25, then
            // 0.125, so numberOfDigits ends at 4; the loop runs at most 10 times, so the count
            // caps at 11.
            float checkMax = Math.Max(Math.Abs(minValue), Math.Abs(maxValue));
            int numberOfDigits = 1;// 1 digit is needed for decimal seperator
            for (int loop = 0; loop < 10; loop++)
            {
                numberOfDigits++;
                checkMax = checkMax / 10;
                if (checkMax < 1)
                {
                    break;
                }
            }
            // The mask allows a minus sign only when minValue is negative.
            if (minValue >= 0)
            {
                channelSettings.ThresholdMask = string.Format("{{double:{0}.{1}:c}}", numberOfDigits, decimalPlaces);//":" in this string is important!
            }
            else
            {
                channelSettings.ThresholdMask = string.Format("{{double:-{0}.{1}:c}}", numberOfDigits, decimalPlaces);//":" in this string is important!
            }
        }

        public static ChannelSettings StoreChannelSettings(VMChannelSettings vmChannelSettings)
        {
            ChannelSettings channelSettings = new ChannelSettings();
            channelSettings.Name = vmChannelSettings.Name;
            // The thresholds are narrowed to float when stored.
            channelSettings.UpperThreshold = (float)vmChannelSettings.UpperThreshold;
            channelSettings.LowerThreshold = (float)vmChannelSettings.LowerThreshold;
            channelSettings.MaxThreshold = vmChannelSettings.MaxThreshold;
            channelSettings.MinThreshold = vmChannelSettings.MinThreshold;
            channelSettings.IsTemperatureChannel = vmChannelSettings.IsTemperatureChannel;
            channelSettings.ChannelUnit = vmChannelSettings.ChannelUnit;
            channelSettings.Active = vmChannelSettings.Active;
            // ActiveProbeType is set only when there are probe types, and SelectedProbeTypeIndex
            // must then lie within the list.
            if (vmChannelSettings.ProbeTypes.Count > 0)
            {
                channelSettings.ActiveProbeType = vmChannelSettings.ProbeTypes[vmChannelSettings.SelectedProbeTypeIndex];
                foreach (string title in vmChannelSettings.ProbeTypes)
                {
                    channelSettings.ProbeType.Add(title);
                }
            }
            return channelSettings;
        }
    }
}
