/*
 * Holds the editable settings of one measurement channel for a bound UI, and a pair type that
 * drives two such channels together. Each threshold setter raises a change notification and keeps
 * its first assigned value as a reference, which the reset methods restore or convert between
 * Celsius and Fahrenheit. The getters round to one decimal. Choosing a probe type through
 * SelectedProbeTypeIndex pulls that probe's range from ProbeTempRangeInfos, adjusts the thresholds
 * and recomputes Active. RefreshThresholdMask derives an input mask from the current bounds, and
 * SettingsPair writes its enabled state and name into both of its channels.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using SydaTia;

namespace Obbera.Page
{
    /// <summary>
    /// Most properties raise change notifications through ViewModelBase; the plain auto-properties
    /// such as NameText, ProbeTypeText and TemperatureIsC do not.
    /// </summary>
    public class VMChannelSettings : ViewModelBase
    {
        public VMChannelSettings()
        {
            ProbeTypes = new ObservableCollection<string>();
            // The ProbeTypeEnabled setter ignores its value and only raises a notification, so any
            // add or remove makes bindings re-read whether more than one probe type exists.
            ProbeTypes.CollectionChanged += (o, a) => { ProbeTypeEnabled = true; };
            // Assigns the field directly, so no notification is raised during construction.
            active = true;
        }

        private bool active;
        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                OnPropertyChanged("Active");
            }
        }

        private int _number;
        public int Number
        {
            get { return _number; }
            set
            {
                _number = value;
                OnPropertyChanged("Number");
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public string NameText { get; set; }


        public bool ShowAllEditControls { get; set; }

        public List<ProbeTempRangeInfo> ProbeTempRangeInfos { get; set; }

        public ObservableCollection<string> ProbeTypes { get; private set; }

        public bool ProbeTypeEnabled
        {
            get { return ProbeTypes.Count > 1; }
            set { OnPropertyChanged("ProbeTypeEnabled"); }
        }

        public string ProbeTypeText { get; set; }


        /// <summary>
        /// Each threshold keeps its first assigned value in a nullable field that later sets never
        /// overwrite, so the reset methods always return to the initial values, read in the unit
        /// given by TemperatureIsC.
        /// </summary>
        private double? _origUpperThreshold;
        private double upperThreshold;
        public double UpperThreshold
        {
            // Only the getter rounds and the field keeps full precision, e.g. a stored 23.46 reads
            // back as 23.5.
            get { return Math.Round(upperThreshold, 1); }
            set 
            { 
                upperThreshold = value;
                OnPropertyChanged("UpperThreshold");
                if (!_origUpperThreshold.HasValue)
                {
                    _origUpperThreshold =  value;       
                }
            }
        }
        public string UpperThresholdText { get; set; }

        private double? _origLowerThreshold;
        private double lowerThreshold;
        public double LowerThreshold
        {
            get { return Math.Round(lowerThreshold, 1) ; }
            set 
            { 
                lowerThreshold = value;
                OnPropertyChanged("LowerThreshold");
                if (!_origLowerThreshold.HasValue)
                {
                    _origLowerThreshold =  value;
                }
            }
        }
        public string LowerThresholdText { get; set; }

        private double? _origMinThreshold;
        private double _minThreshold;
        public double MinThreshold
        {
            get { return Math.Round(_minThreshold, 1); }
            set 
            {
                _minThreshold = value;
                OnPropertyChanged("MinThreshold");
                // The tooltip text is built from Min and Max, so both of their setters also notify
                // TooltipString.
                OnPropertyChanged("TooltipString");
                if (!_origMinThreshold.HasValue)
                {
                    _origMinThreshold =  value;
                }
            }
        }

        private double? _origMaxThreshold;
        private double _maxThreshold;
        public double MaxThreshold
        {
            get { return Math.Round(_maxThreshold, 1); }
            set 
            { 
                _maxThreshold = value;
                OnPropertyChanged("MaxThreshold");
                OnPropertyChanged("TooltipString");
                if (!_origMaxThreshold.HasValue)
                {
                    _origMaxThreshold =   value;
                }
            }
        }

        private string _thresholdMask;
        public string ThresholdMask
        {
            get { return _thresholdMask; }
            set
            {
                _thresholdMask = value;
                OnPropertyChanged("ThresholdMask");
            }
        }


        /// <summary>
        /// -1 means no probe type has been chosen yet.
        /// </summary>
        private int selectedProbeTypeIndex = -1;
        public int SelectedProbeTypeIndex
        {
            get
            {
                return selectedProbeTypeIndex;
            }
            set
            {
                selectedProbeTypeIndex = value;
                // This runs before Active is recomputed and indexes ProbeTypes with the new value.
                // When range infos are set and the channel is not a pressure channel, the index
                // must therefore lie within ProbeTypes.
                UpdateMinMaxAfterComboboxChange();
                // The last probe type entry deactivates the channel unless it is the only entry.
                // With three entries, index 2 gives false and index 0 or 1 gives true; with one
                // entry the result is true.
                Active = ProbeTypes.Count == 1 || selectedProbeTypeIndex != ProbeTypes.Count - 1;
                OnPropertyChanged("SelectedProbeTypeIndex");
            }
        }

        void UpdateMinMaxAfterComboboxChange() 
        {
            if(isPressureChannel) return;
            if(this.ProbeTempRangeInfos == null) return;
            var probe = ProbeTypes[selectedProbeTypeIndex];
            // Looks up the range by an exact, culture-invariant name match; an unknown name leaves
            // all thresholds unchanged.
            ProbeTempRangeInfo info = ProbeTempRangeInfos.FirstOrDefault(a => String.Equals(a.ProbeTypeName, probe, StringComparison.InvariantCulture));
            if (info == null) return;                        
            // Range info values are used as Celsius and are converted when the display unit is
            // Fahrenheit.
            if (TemperatureIsC)
            {
                MinThreshold = info.MinValue;
                MaxThreshold = info.MaxValue;
            }
            else
            {
                MinThreshold = info.MinValue.CelsiusToFahrenheit();
                MaxThreshold = info.MaxValue.CelsiusToFahrenheit();
            }
            // Passes the unrounded lower and upper fields through restrictValueToMinMax against
            // the new, rounded bounds. Min and Max are set first so that the new range is the one
            // applied.
            LowerThreshold = PresenterConverter.restrictValueToMinMax(lowerThreshold, MinThreshold, MaxThreshold);
            UpperThreshold = PresenterConverter.restrictValueToMinMax(upperThreshold, MinThreshold, MaxThreshold);
        }


        bool isTemperatureChannel;
        public bool IsTemperatureChannel
        {
            get { return isTemperatureChannel; }
            set
            {
                isTemperatureChannel = value;
                OnPropertyChanged("IsTemperatureChannel");
            }
        }

        bool isPressureChannel;
        public bool IsPressureChannel
        {
            get { return isPressureChannel; }
            set
            {
                isPressureChannel = value;
                OnPropertyChanged("IsPressureChannel");
            }
        }

        string channelUnit;
        public string ChannelUnit
        {
            get { return channelUnit; }
            set
            {
                channelUnit = value;
                OnPropertyChanged("ChannelUnit");
            }
        }

        public string TooltipString
        {
            // Formats with the current culture, e.g. a min of -40 and a max of 125 give
            // [-40...125].
            get { return string.Format("[{0}...{1}]", MinThreshold, MaxThreshold); }
        }

        public void Initialize_PercentRH()
        {
            ChannelUnit = Localize.GetText("unit_3");
        }

        public void Initialize_and_resetPercentRH()
        {
            ChannelUnit = Localize.GetText("unit_3");
            // The chained assignment gives both properties the literal 0, with MinThreshold set
            // first. The originals are recorded only if these thresholds were never set before.
            LowerThreshold = MinThreshold = 0;
            UpperThreshold = MaxThreshold = 100;
        }

        public void Initialize_td_F()
        {
            ChannelUnit = Localize.GetText("unit_8");
            ResetMinMaxThresholdToF();
        }

        public void Initialize_td_C()
        {
            ChannelUnit = Localize.GetText("unit_7");
            ResetMinMaxThresholdToC();
        }

        public void Initialize_gpm3()
        {
            ChannelUnit = Localize.GetText("unit_129");
        }

        public void Initialize_and_resetgpm3()
        {
            ChannelUnit = Localize.GetText("unit_129");
            LowerThreshold = MinThreshold = 0;
            UpperThreshold = MaxThreshold = 100;
            RefreshThresholdMask();
        }

        public bool TemperatureIsC { get; set;}

        /// <summary>
        /// All four thresholds must have been set at least once, since .Value on an unset original
        /// throws InvalidOperationException.
        /// </summary>
        public void ResetMinMaxThresholdToC()
        {
            // Originals taken in Celsius are restored directly, with lower and upper passed
            // through restrictValueToMinMax. Otherwise the originals were Fahrenheit, and each one
            // is converted to Celsius.
            if (TemperatureIsC)
            {
                LowerThreshold = PresenterConverter.restrictValueToMinMax(_origLowerThreshold.Value, _origMinThreshold.Value, _origMaxThreshold.Value);
                UpperThreshold = PresenterConverter.restrictValueToMinMax(_origUpperThreshold.Value, _origMinThreshold.Value, _origMaxThreshold.Value);
                MinThreshold = _origMinThreshold.Value;
                MaxThreshold = _origMaxThreshold.Value;
            }
            else
            {
                LowerThreshold = _origLowerThreshold.Value.FahrenheitToCelsius();
                UpperThreshold = _origUpperThreshold.Value.FahrenheitToCelsius();
                MinThreshold = _origMinThreshold.Value.FahrenheitToCelsius();
                MaxThreshold = _origMaxThreshold.Value.FahrenheitToCelsius();
            }
            RefreshThresholdMask();
        }

        public void ResetMinMaxThresholdToF()
        {
            // Mirrors ResetMinMaxThresholdToC: originals in Celsius are converted, and originals
            // in Fahrenheit are restored directly.
            if (TemperatureIsC)
            {
                LowerThreshold = _origLowerThreshold.Value.CelsiusToFahrenheit();
                UpperThreshold = _origUpperThreshold.Value.CelsiusToFahrenheit();
                MinThreshold = _origMinThreshold.Value.CelsiusToFahrenheit();
                MaxThreshold = _origMaxThreshold.Value.CelsiusToFahrenheit();
            }
            else
            {
                LowerThreshold = PresenterConverter.restrictValueToMinMax(_origLowerThreshold.Value, _origMinThreshold.Value, _origMaxThreshold.Value);
                UpperThreshold = PresenterConverter.restrictValueToMinMax(_origUpperThreshold.Value, _origMinThreshold.Value, _origMaxThreshold.Value);
                MinThreshold = _origMinThreshold.Value;
                MaxThreshold = _origMaxThreshold.Value;
            }
            RefreshThresholdMask();
        }

        void RefreshThresholdMask()
        {
            // Uses the unrounded fields, and the larger magnitude of the two bounds decides how
            // many integer digits the mask must hold.
            double max = Math.Max(Math.Abs(_minThreshold), Math.Abs(_maxThreshold));
            const int decimals = 1;
            const int maxDigits = 10;
            int width = decimals;
            // Width starts at the one decimal digit and grows by one per integer digit, up to ten.
            // For bounds of -40 and 125, the value 125 needs three divisions to fall below 1,
            // giving a width of 4; a magnitude of 0 still gives a width of 2.
            for (int i = 0; i < maxDigits; ++i)
            {
                width++;
                max = max / 10;
                if (max < 1)  break;
            }
            // A negative minimum adds a leading minus to the mask, and the doubled braces become
            // literal braces. For example, -40..125 gives {double:-4.1:c} and 0..100 gives
            // {double:4.1:c}.
            if (_minThreshold >= 0) 
            {
                ThresholdMask = String.Format("{{double:{0}.{1}:c}}", width, decimals);
            }
            else 
            {
                ThresholdMask = String.Format("{{double:-{0}.{1}:c}}", width, decimals);
            }
        }
    }

    /// <summary>
    /// Drives two channel settings as one unit; First and Second must be set before any member
    /// other than ActivatedText is used.
    /// </summary>
    public class SettingsPair :  ViewModelBase
    {
        public VMChannelSettings First { get; set; }

        public VMChannelSettings Second { get; set; }

        public bool IsEnabled
        {
            get
            {
                // Enabled means the first probe type is selected on First.
                return First.SelectedProbeTypeIndex == 0;
            }
            set
            {
                // Writes index 0 or 1 into both channels, which runs each channel's range lookup
                // and recomputes Active. With two probe types, index 1 is the last entry and so
                // deactivates the channel.
                First.SelectedProbeTypeIndex = value ? 0 : 1;
                Second.SelectedProbeTypeIndex = value ? 0 : 1;
                OnPropertyChanged("IsEnabled");
            }
        }

        public String Name 
        {
            get
            {
                // Reads from First only, while the setter keeps both channels in step.
                return First.Name;
            }
            set
            {
                First.Name = value;
                Second.Name = value;
                OnPropertyChanged("Name");
            }
        }

        public int Number
        {
            // Uses integer division, e.g. a Second.Number of 7 gives 3.
            get { return Second.Number/2; }
        }

        public String ActivatedText
        {
            get { return Localize.GetText("Activated"); }
        }
    }

}
