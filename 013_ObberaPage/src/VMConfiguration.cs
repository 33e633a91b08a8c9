using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

using SydaTia;

namespace Obbera.Page
{
    /// <summary>
    /// View model behind the logger setup page: start and stop conditions, measuring interval,
    /// units, display and LED options, channels and device details. Every settable property raises
    /// a change notification with its own name, so renaming a property also means changing the
    /// string passed to OnPropertyChanged.
    /// </summary>
    public class VMConfiguration : ViewModelBase
    {
        #region Properties

        #region Startcondition
        private StartConditionValue startConditionValue;
        /// <summary>
        /// Gets or sets the start trigger condition.
        /// </summary>
        public StartConditionValue StartConditionValue
        {
            get
            {
                return this.startConditionValue;
            }
            set
            {
                this.startConditionValue = value;
                this.OnPropertyChanged("StartConditionValue");
            }
        }
        #endregion Startcondition

        #region Stopcondition
        private DateTime _stopMeasureDate;
        /// <summary>
        /// Gets or sets the date a ByDateTime-measurement should stop.
        /// </summary>
        public DateTime StopMeasureDate
        {
            get
            {
                return _stopMeasureDate;
            }
            set
            {
                _stopMeasureDate = value;
                OnPropertyChanged("StopMeasureDate");
            }
        }

        private DateTime _stopMeasureTime;
        /// <summary>
        /// Gets or sets the time a ByDateTime-measurement should stop.
        /// </summary>
        public DateTime StopMeasureTime
        {
            get
            {
                return _stopMeasureTime;
            }
            set
            {
                _stopMeasureTime = value;
                OnPropertyChanged("StopMeasureTime");
            }
        }

        private StopConditionValue stopConditionValue;
        /// <summary>
        /// Gets or sets the stop trigger condition.
        /// </summary>
        public StopConditionValue StopConditionValue
        {
            get
            {
                return this.stopConditionValue;
            }
            set
            {
                this.stopConditionValue = value;
                this.OnPropertyChanged("StopConditionValue");
            }
        }

        private Visibility stopDateTimeSupported;
        /// <summary>
        /// Gets or sets whether ByDateTime stop conditions are supported.
        /// </summary>
        public Visibility StopDateTimeSupported
        {
            get
            {
                return this.stopDateTimeSupported;
            }
            set
            {
                this.stopDateTimeSupported = value;
                this.OnPropertyChanged("StopDateTimeSupported");
            }
        }

        private bool stopDateTimeEnabled;
        /// <summary>
        /// Gets or sets whether the ByDateTime stop conditions shall be shown on the page.
        /// </summary>
        public bool StopDateTimeEnabled
        {
            get
            {
                return this.stopDateTimeEnabled;
            }
            set
            {
                this.stopDateTimeEnabled = value;
                this.OnPropertyChanged("StopDateTimeEnabled");
            }
        }

        /// <summary>
        /// Gets or sets that the logger supports the ByDateTime stop condition.
        /// </summary>
        internal bool StopDateTimeSupportedValue { get; set; }
        #endregion Stopcondition

        #region StartMeasureDate/Time
        private DateTime startMeasureDate;
        /// <summary>
        /// Gets or sets the date a ByDateTime-measurement should start.
        /// </summary>
        public DateTime StartMeasureDate
        {
            get
            {
                return this.startMeasureDate;
            }
            set
            {
                this.startMeasureDate = value;
                this.OnPropertyChanged("StartMeasureDate");
            }
        }

        private DateTime startMeasureTime;
        /// <summary>
        /// Gets or sets the time a ByDateTime-measurement should start.
        /// </summary>
        public DateTime StartMeasureTime
        {
            get
            {
                return this.startMeasureTime;
            }
            set
            {
                this.startMeasureTime = value;
                this.OnPropertyChanged("StartMeasureTime");
            }
        }
        #endregion StartMeasureDate/Time

        #region Password
        private bool startMeasureDateActive;
        /// <summary>
        /// Gets or sets whether the Startdate is activated.
        /// </summary>
        public bool StartMeasureDateActive
        {
            get
            {
                return this.startMeasureDateActive;
            }
            set
            {
                this.startMeasureDateActive = value;
                this.OnPropertyChanged("StartMeasureDateActive");
            }
        }

        private bool notPasswordProtected;
        public bool NotPasswordProtected
        {
            get
            {
                return this.notPasswordProtected;
            }
            set
            {
                this.notPasswordProtected = value;
                this.OnPropertyChanged("NotPasswordProtected");
            }
        }

        private bool stopMeasureDateActive;
        /// <summary>
        /// Gets or sets whether the Stopdate is activated.
        /// </summary>
        public bool StopMeasureDateActive
        {
            get
            {
                return this.stopMeasureDateActive;
            }
            set
            {
                this.stopMeasureDateActive = value;
                this.OnPropertyChanged("StopMeasureDateActive");
            }
        }
        #endregion Password

        #region Unit

        private TemperatureUnit temperatureUnit;
        /// <summary>
        /// Gets or sets the temperature unit.
        /// </summary>
        public TemperatureUnit TempUnit
        {
            get
            {
                return this.temperatureUnit;
            }
            set
            {
                // The notification is raised even when the unit is unchanged, so bindings always
                // refresh. Unlike HumUnit and PresUnit, no channel or formula values are converted
                // here.
                if (this.temperatureUnit != value)
                {
                    this.temperatureUnit = value;
                }
                this.OnPropertyChanged("TempUnit");
            }
        }

        private int humRForRH;
        /// <summary>
        /// Gets or sets selected humidity unit.
        /// 0 = rH
        /// 1 = RH
        /// </summary>
        public int HumRForRH
        {
            get
            {
                return this.humRForRH;
            }
            set
            {
                this.humRForRH = value;
                // Channel units are rewritten before the notification, so bound views already see
                // the new unit text when HumRForRH changes.
                UpdateRF_RH();
                this.OnPropertyChanged("HumRForRH");
            }
        }

        /// <summary>
        /// If a channel with a humidity unit is displayed, its unit must be updated to the new RF/RH setting.
        /// </summary>
        void UpdateRF_RH()
        {
            var newUnitRH = SydaTia.Localize.GetText("unit_3");
            var newUnitRF = "%rH";

            foreach (var channel in this.VmChannelSettings)
            {
                // Only channels whose unit text is exactly one of the two humidity spellings are
                // touched; any other unit, including a differently localized one, is left alone.
                if (channel.ChannelUnit == newUnitRH || channel.ChannelUnit == newUnitRF)
                {
                    // The value 0 selects the fixed "%rH" text; every other value selects the
                    // localized unit_3 text.
                    channel.ChannelUnit = this.humRForRH == 0 ? newUnitRF : newUnitRH;
                }
            }
        }

        private Visibility humRForRHSupported;
        /// <summary>
        /// Gets or sets whether rF/rH selection is supported by the datalogger.
        /// </summary>
        public Visibility HumRForRHSupported
        {
            get
            {
                return this.humRForRHSupported;
            }
            set
            {
                this.humRForRHSupported = value;
                this.OnPropertyChanged("HumRForRHSupported");
            }
        }

        private HumidityUnit humUnit;
        /// <summary>
        /// Gets or sets the humidity unit.
        /// </summary>
        public HumidityUnit HumUnit
        {
            get
            {
                return this.humUnit;
            }
            set
            {
                if (this.humUnit != value)
                {
                    this.humUnit = value;
                    // Formula units follow only a real change of unit; assigning the same value
                    // again leaves them untouched.
                    this.UpdateFormulaHumidityUnits();
                }
                this.OnPropertyChanged("HumUnit");
            }
        }
        /// <summary>
        /// Rewrites the unit of every formula channel that currently shows a humidity unit so it
        /// matches HumUnit. Only the unit text changes; formula values are not converted.
        /// </summary>
        void UpdateFormulaHumidityUnits()
        {
            foreach (var formulaChannel in VmFormulaSettings.VmFormulaChannelSettings)
            {
                if (  Localize.GetText("unit_3")   == formulaChannel.FormulaUnit ||//%RH
                      Localize.GetText("unit_4")   == formulaChannel.FormulaUnit ||//%rH
                      Localize.GetText("unit_7")   == formulaChannel.FormulaUnit ||//°Ctd
                      Localize.GetText("unit_8")   == formulaChannel.FormulaUnit ||//°Ftd
                      Localize.GetText("unit_129") == formulaChannel.FormulaUnit )//rF/rh
                {
                    // The dew-point unit depends on the temperature unit: Celsius gives °Ctd and any
                    // other temperature unit gives °Ftd. TempUnit should therefore be set before
                    // HumUnit, or this choice uses the old temperature unit.
                    if ( humUnit == HumidityUnit.DewPointC )
                    {
                        if (temperatureUnit == TemperatureUnit.Celsius)
                        {
                            formulaChannel.FormulaUnit = Localize.GetText("unit_7");//°Ctd
                        }
                        else
                        {
                            formulaChannel.FormulaUnit = Localize.GetText("unit_8");//°Ftd
                        }
                    }
                    else
                    {
                        // The enum value is used directly as the localization key number, for
                        // example value 4 looks up "unit_4". Each HumidityUnit member must
                        // therefore match a "unit_N" resource.
                        formulaChannel.FormulaUnit = Localize.GetText("unit_" + ((int)humUnit).ToString());
                    }
                }
            }
        }

        private Visibility humUnitSupported;
        /// <summary>
        /// Gets or sets whether humidity unit selection is supported by the datalogger.
        /// </summary>
        public Visibility HumUnitSupported
        {
            get
            {
                return this.humUnitSupported;
            }
            set
            {
                this.humUnitSupported = value;
                this.OnPropertyChanged("HumUnitSupported");
            }
        }

        private PressureUnit presUnit;
        /// <summary>
        /// Gets or sets the pressure unit.
        /// </summary>
        public PressureUnit PresUnit
        {
            get
            {
                return this.presUnit;
            }
            set
            {
                if (this.presUnit != value)
                {
                    var prevPresUnit = this.presUnit;
                    this.presUnit = value;
                    // No conversion is done when the previous unit is Invalid, so the first real
                    // assignment just takes over values already stored in the new unit. Converting
                    // from Invalid would garble the thresholds.
                    if (prevPresUnit != PressureUnit.Invalid)
                    {
                        this.UpdatePressureUnits(prevPresUnit);
                    }
                }
                this.OnPropertyChanged("PresUnit");
            }
        }

        /// <summary>
        /// Converts the limits of pressure channels and the values of pressure formula channels
        /// into the current PresUnit, then relabels them. It must run after presUnit has been
        /// updated, because it reads the target unit from PresUnit.
        /// </summary>
        void UpdatePressureUnits(PressureUnit prevPresUnit)
        {
            // The enum value is the localization key number, as with humidity, for example "unit_"
            // plus the enum value.
            var presUnitString = "unit_" + ((int)this.PresUnit).ToString();
            presUnitString = Localize.GetText(presUnitString);
            foreach (var channel in this.VmChannelSettings)
            {
                if (channel.IsPressureChannel)
                {
                    // All four limits are converted from the same previous unit. A channel that
                    // was not actually stored in prevPresUnit would be scaled wrongly.
                    channel.MinThreshold = PressureUnitConverter.Convert(channel.MinThreshold, prevPresUnit, this.PresUnit);
                    channel.MaxThreshold = PressureUnitConverter.Convert(channel.MaxThreshold, prevPresUnit, this.PresUnit);
                    channel.LowerThreshold = PressureUnitConverter.Convert(channel.LowerThreshold, prevPresUnit, this.PresUnit);
                    channel.UpperThreshold = PressureUnitConverter.Convert(channel.UpperThreshold, prevPresUnit, this.PresUnit);
                    channel.ChannelUnit = presUnitString;
                }
            }
            foreach (var formulaChannel in VmFormulaSettings.VmFormulaChannelSettings)
            {
                // Formula channels carry no unit flag, so the source unit is recognized from the
                // localized unit text. Only mbar, hPa, psi and inH2O are recognized; any other text
                // keeps its value and unit.
                var presUnitType = PressureUnit.Invalid;
                if (Localize.GetText("unit_23") == formulaChannel.FormulaUnit)//mbar
                {
                    presUnitType = PressureUnit.mbar;
                }
                else if (Localize.GetText("unit_24") == formulaChannel.FormulaUnit)//hPa
                {
                    presUnitType = PressureUnit.hPa;
                }
                else if (Localize.GetText("unit_25") == formulaChannel.FormulaUnit)//psi
                {
                    presUnitType = PressureUnit.psi;
                }
                else if (Localize.GetText("unit_79") == formulaChannel.FormulaUnit)//inH2O
                {
                    presUnitType = PressureUnit.inw;
                }

                if (presUnitType != PressureUnit.Invalid)
                {
                    // The source unit comes from the formula's own text rather than prevPresUnit,
                    // so formulas that were already in a different pressure unit are still
                    // converted correctly.
                    formulaChannel.FormulaValue = PressureUnitConverter.Convert(formulaChannel.FormulaValue, presUnitType, this.PresUnit);
                    formulaChannel.FormulaUnit = presUnitString;
                }
            }
        }

        private Visibility presUnitSupported;
        /// <summary>
        /// Gets or sets whether pressure unit selection is supported by the datalogger.
        /// </summary>
        public Visibility PresUnitSupported
        {
            get
            {
                return this.presUnitSupported;
            }
            set
            {
                this.presUnitSupported = value;
                this.OnPropertyChanged("PresUnitSupported");
            }
        }

        #endregion Unit

        #region Channels


        /// <summary>
        /// Gets the VM for the selected channels.
        /// </summary>
        public ObservableCollection<VMChannelSettings> VmChannelSettings
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the paired channels.
        /// </summary>
        public ObservableCollection<object> ChannelPairs
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the VM for the 175S settings.
        /// </summary>
        public ObservableCollection<VMConfiguration> Vm175SSettings
        {
            get;
            private set;
        }

        private Visibility _vmIs175S;
        /// <summary>
        /// Gets or sets if this configuration is for 175S.
        /// </summary>
        public Visibility VmIs175S
        {
            get
            {
                return _vmIs175S;
            }

            set
            {
                _vmIs175S = value;
                OnPropertyChanged("VmIs175S");
            }
        }
        #endregion Channels

        #region Measinterval
        /// <summary>
        /// Gets if the logger support individual measintervals per channel.
        /// </summary>
        public Visibility ActiveSupported
        {
            get
            {
                return this.activeSupported;
            }
            set
            {
                this.activeSupported = value;
                this.OnPropertyChanged("ActiveSupported");
            }
        }
        private Visibility activeSupported;

        /// <summary>
        /// Gets the allowed hours for interval.
        /// </summary>
        public ObservableCollection<int> IntervalAllowedHours { get; private set; }
        private int _selectedHour;
        /// <summary>
        /// Gets or sets the selected hour for interval.
        /// </summary>
        public int SelectedHour
        {
            get
            {
                return _selectedHour;
            }

            set
            {
                _selectedHour = value;
                OnPropertyChanged("SelectedHour");
            }
        }

        /// <summary>
        /// Gets the allowed minutes for interval.
        /// </summary>
        public ObservableCollection<int> IntervalAllowedMinutes { get; private set; }
        private int _selectedMinutes;
        /// <summary>
        /// Gets or sets the selected minutes for interval.
        /// </summary>
        public int SelectedMinutes
        {
            get
            {
                return _selectedMinutes;
            }

            set
            {
                _selectedMinutes = value;
                OnPropertyChanged("SelectedMinutes");
            }
        }

        /// <summary>
        /// Gets the allowed seconds for interval.
        /// </summary>
        public ObservableCollection<int> IntervalAllowedSeconds { get; private set; }
        private int _selectedSeconds;
        /// <summary>
        /// Gets or sets the selected seconds for interval.
        /// </summary>
        public int SelectedSeconds
        {
            get
            {
                return _selectedSeconds;
            }

            set
            {
                _selectedSeconds = value;
                OnPropertyChanged("SelectedSeconds");
            }
        }

        private Visibility _secondsVisible;
        /// <summary>
        /// Gets or sets the visibility of the ComboBox seconds.
        /// </summary>
        public Visibility SecondsVisible
        {
            get
            {
                return _secondsVisible;
            }

            set
            {
                _secondsVisible = value;
                OnPropertyChanged("SecondsVisible");
            }
        }

        /// <summary>
        /// Holds the values for seconds.
        /// </summary>
        public IEnumerable<int> MeasIntervalSeconds { get; private set; }

        /// <summary>
        /// Holds the values for minutes.
        /// </summary>
        public IEnumerable<int> MeasIntervalMinutes { get; private set; }

        /// <summary>
        /// Holds the values for hours.
        /// </summary>
        public IEnumerable<int> MeasIntervalHours { get; private set; }

        private int _selectedMeasIntervalSeconds;
        /// <summary>
        /// Gets or sets the selected seconds value.
        /// </summary>
        public int SelectedMeasIntervalSeconds
        {
            get
            {
                return _selectedMeasIntervalSeconds;
            }

            set
            {
                _selectedMeasIntervalSeconds = value;
                OnPropertyChanged("SelectedMeasIntervalSeconds");
            }
        }

        private int _selectedMeasIntervalMinutes;
        /// <summary>
        /// Gets or sets the selected minutes value.
        /// </summary>
        public int SelectedMeasIntervalMinutes
        {
            get
            {
                return _selectedMeasIntervalMinutes;
            }

            set
            {
                _selectedMeasIntervalMinutes = value;
                OnPropertyChanged("SelectedMeasIntervalMinutes");
            }
        }

        private int _selectedMeasIntervalHours;
        /// <summary>
        /// Gets or sets the selected hours value.
        /// </summary>
        public int SelectedMeasIntervalHours
        {
            get
            {
                return _selectedMeasIntervalHours;
            }

            set
            {
                _selectedMeasIntervalHours = value;
                OnPropertyChanged("SelectedMeasIntervalHours");
            }
        }

        #endregion Measinterval

        #region Numberoflogs
        private bool _numberOfLogsEnabled;
        /// <summary>
        /// Gets or sets if the Numberoflogs settings shall be shown on the setup page.
        /// </summary>
        public bool NumberOfLogsEnabled
        {
            get
            {
                return _numberOfLogsEnabled;
            }

            set
            {
                _numberOfLogsEnabled = value;
                OnPropertyChanged("NumberOfLogsEnabled");
            }
        }

        private int? _numberOfLogs;
        /// <summary>
        /// Gets or sets the number of logs (null = ring-buffer).
        /// </summary>
        public int? NumberOfLogs
        {
            get
            {
                return _numberOfLogs;
            }

            set
            {
                _numberOfLogs = value;
                OnPropertyChanged("NumberOfLogs");
            }
        }

        #endregion Numberoflogs

        #region DisplayLED
        private int _displayActive;
        /// <summary>
        /// Gets or sets the display state.
        /// </summary>
        public int DisplayActive
        {
            get
            {
                return _displayActive;
            }

            set
            {
                _displayActive = value;
                OnPropertyChanged("DisplayActive");
            }
        }

        private DisplayActiveTriState _displayActiveTriState;
        /// <summary>
        /// Gets or sets the display state (tri state).
        /// </summary>
        public DisplayActiveTriState DisplayActiveTriState
        {
            get
            {
                return _displayActiveTriState;
            }

            set
            {
                _displayActiveTriState = value;
                OnPropertyChanged("DisplayActiveTriState");
            }
        }

        private Visibility _displaySupported;
        /// <summary>
        /// Gets or sets whether the display option shall be shown on the page.
        /// </summary>
        public Visibility DisplaySupported
        {
            get
            {
                return _displaySupported;
            }

            set
            {
                _displaySupported = value;
                OnPropertyChanged("DisplaySupported");
            }
        }

        private Visibility alarmLEDSupported;
        /// <summary>
        /// Gets or sets whether the LED option shall be shown on the page.
        /// </summary>
        public Visibility AlarmLEDSupported
        {
            get
            {
                return this.alarmLEDSupported;
            }
            set
            {
                this.alarmLEDSupported = value;
                this.OnPropertyChanged("AlarmLEDSupported");
            }
        }

        private int alarmLEDActive;
        /// <summary>
        /// Gets or sets the alarm LED status.
        /// </summary>
        public int AlarmLEDActive
        {
            get
            {
                return this.alarmLEDActive;
            }
            set
            {
                this.alarmLEDActive = value;
                this.OnPropertyChanged("AlarmLEDActive");
            }
        }

        private Visibility operationLEDSupported;
        /// <summary>
        /// Gets or sets whether the LED option shall be shown on the page.
        /// </summary>
        public Visibility OperationLEDSupported
        {
            get
            {
                return this.operationLEDSupported;
            }
            set
            {
                this.operationLEDSupported = value;
                this.OnPropertyChanged("OperationLEDSupported");
            }
        }

        private int operationLEDActive;
        /// <summary>
        /// Gets or sets the operation LED status.
        /// </summary>
        public int OperationLEDActive
        {
            get
            {
                return this.operationLEDActive;
            }
            set
            {
                this.operationLEDActive = value;
                this.OnPropertyChanged("OperationLEDActive");
            }
        }

        private Visibility displayOrLEDSupported;
        /// <summary>
        /// Gets or sets if the display or LED option shall be shown on the setup page.
        /// </summary>
        public Visibility DisplayOrLEDSupported
        {
            get
            {
                return displayOrLEDSupported;
            }
            set
            {
                displayOrLEDSupported = value;
                OnPropertyChanged("DisplayOrLEDSupported");
            }
        }
        #endregion DisplayLED

        #region DeviceName
        private string _deviceName;
        /// <summary>
        /// Gets or sets the device name.
        /// </summary>
        public string DeviceName
        {
            get
            {
                return _deviceName;
            }

            set
            {
                _deviceName = value;
                OnPropertyChanged("DeviceName");
            }
        }
        #endregion DeviceName

        #region DeviceComments
        private string _deviceComments;
        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        public string DeviceComments
        {
            get
            {
                return _deviceComments;
            }

            set
            {
                _deviceComments = value;
                OnPropertyChanged("DeviceComments");
            }
        }

        #endregion DeviceComments

        #region DeliveryTo
        private string _deliveryAdress;
        /// <summary>
        /// Gets or sets the delivery address.
        /// </summary>
        public string DeliveryAdress
        {
            get
            {
                return _deliveryAdress;
            }

            set
            {
                _deliveryAdress = value;
                OnPropertyChanged("DeliveryAdress");
            }
        }
        #endregion DeliveryTo

        #region Template
        /// <summary>
        /// Holds the available templates.
        /// </summary>
        public ObservableCollection<string> Templates { get; private set; }

        private string _templateValue;
        /// <summary>
        /// Gets or sets the template.
        /// </summary>
        public string TemplateValue
        {
            get
            {
                return _templateValue;
            }

            set
            {
                _templateValue = value;
                OnPropertyChanged("TemplateValue");
            }
        }

        private string _selectedTemplateValue;
        /// <summary>
        /// Gets or sets the selected template.
        /// </summary>
        public string SelectedTemplateValue
        {
            get
            {
                return _selectedTemplateValue;
            }

            set
            {
                _selectedTemplateValue = value;
                OnPropertyChanged("SelectedTemplateValue");
            }
        }
        #endregion Template
        #region Channel scale

        private Visibility _isObbera175S;
        /// <summary>
        /// Gets or sets if Obbera175S.
        /// </summary>
        public Visibility IsObbera175S
        {
            get
            {
                return _isObbera175S;
            }

            set
            {
                _isObbera175S = value;
                OnPropertyChanged("IsObbera175S");
            }
        }

        /// <summary>
        /// Gets the title of the channel scaling stuff.
        /// </summary>
        public string Scaling
        {
            get
            {
                return Localize.GetText("Scaling");
            }
        }

        private double _scalingLowValue;
        /// <summary>
        /// Gets or sets the low scaling value.
        /// </summary>
        public double ScalingLowValue
        {
            get
            {
                return _scalingLowValue;
            }

            set
            {
                _scalingLowValue = value;
                OnPropertyChanged("ScalingLowValue");
            }
        }

        private double _scalingHighValue;
        /// <summary>
        /// Gets or sets the high scaling value.
        /// </summary>
        public double ScalingHighValue
        {
            get
            {
                return _scalingHighValue;
            }

            set
            {
                _scalingHighValue = value;
                OnPropertyChanged("ScalingHighValue");
            }
        }

        /// <summary>
        /// Gets the 'from'-string for channel scaling
        /// </summary>
        public string FromText
        {
            get
            {
                return Localize.GetText("From");
            }
        }

        /// <summary>
        /// Gets the 'to'-string for channel scaling
        /// </summary>
        public string ToText
        {
            get
            {
                return Localize.GetText("To");
            }
        }

        /// <summary>
        /// Gets the 'unit'-string for channel scaling
        /// </summary>
        public string UnitText
        {
            get
            {
                return Localize.GetText("Unit");
            }
        }

        private Unit _selectedUnit;
        /// <summary>
        /// Gets or sets the selected unit.
        /// </summary>
        public Unit SelectedUnit
        {
            get
            {
                return _selectedUnit;
            }

            set
            {
                _selectedUnit = value;
                OnPropertyChanged("SelectedUnit");
            }
        }

        /// <summary>
        /// Gets the units.
        /// </summary>
        public IEnumerable<Unit> Units
        {
            get
            {
                // Units whose text form is empty are left out of the selectable list.
                return Unit.KnownIsoUnits.Values.Where(a => a.ToString() != string.Empty);
            }
        }

        /// <summary>
        /// Gets the decimal places string for channel scaling.
        /// </summary>
        public string DecimalPlaces
        {
            get
            {
                return Localize.GetText("DecimalPlaces");
            }
        }

        private int _scaledNumDecimals;
        /// <summary>
        /// Gets or sets the scaled num decimals.
        /// </summary>
        public int ScaledNumDecimals
        {
            get
            {
                return _scaledNumDecimals;
            }

            set
            {
                _scaledNumDecimals = value;
                OnPropertyChanged("ScaledNumDecimals");
            }
        }
        #endregion Channel scale

        #region Channels
        IEnumerable<object> _channels;

        /// <summary>
        /// Gets or sets the channels to show on the Settings-Page.
        /// With 175S there can be two channels per ComboBox.
        /// </summary>
        public IEnumerable<object> Channels
        {
            get
            {
                return _channels;
            }

            set
            {
                _channels = value;
                OnPropertyChanged("Channels");
            }
        }
        #endregion Channels

        #region CurrentInput
        /// <summary>
        /// Gets the items which will be displayed.
        /// </summary>
        public List<string> CurrentInputItems
        {
            get
            {
                // The list index is what IsSmallCurrentRange holds: 0 is the first entry and 1 is
                // the second.
                return new List<string> { Localize.GetText("ZeroMA"), Localize.GetText("FourMA") };
            }
        }

        /// <summary>
        /// Gets the text for the current input.
        /// </summary>
        public string CurrentInputText
        {
            get
            {
                return Localize.GetText("CurrentInputText");
            }
        }

        private int _isSmallCurrentRange;
        /// <summary>
        /// Gets or sets the value for the current input.
        /// </summary>
        public int IsSmallCurrentRange
        {
            get
            {
                return _isSmallCurrentRange;
            }

            set
            {
                _isSmallCurrentRange = value;
                OnPropertyChanged("IsSmallCurrentRange");
            }
        }
        #endregion CurrentInput

        #region BatterieType

        public List<string> BatteryTypeList
        {
            get
            {
                return batteryType;
            }

            set
            {
                batteryType = value;
                OnPropertyChanged("BatteryTypeList");
            }
        }

        public int BatteryTypeIndex
        {
            get
            {
                return batteryTypeIndex;
            }

            set
            {
                batteryTypeIndex = value;
                OnPropertyChanged("BatteryTypeIndex");
            }
        }

        public bool BatteryTypeSupported
        {
            get
            {
                return batteryTypeSupported;
            }
            set
            {
                batteryTypeSupported = value;
                OnPropertyChanged("BatteryTypeSupported");
            }
        }

        private List<string> batteryType;
        private int batteryTypeIndex;
        private bool batteryTypeSupported = false;

        #endregion BatterieType

        #region Formula
        private Visibility _formulaSupported;
        public Visibility FormulaSupported
        {
            get
            {
                return this._formulaSupported;
            }
            set
            {
                this._formulaSupported = value;
                this.OnPropertyChanged("FormulaSupported");
            }
        }
        /// <summary>
        /// This is a public field, not a property, so it raises no change notification. The unit
        /// updates above assume it stays non-null, and the constructor always sets it.
        /// </summary>
        public VMFormulaSettings VmFormulaSettings;
        #endregion Formula

        bool _DoorChannelSupported;
        /// <summary>
        /// Gets or sets if the door channel is supported.
        /// </summary>
        public bool DoorChannelSupported
        {
            get
            {
                return _DoorChannelSupported;
            }
            set
            {
                _DoorChannelSupported = value;
                OnPropertyChanged("DoorChannelSupported");
            }
        }


        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VMConfiguration"/> class.
        /// </summary>
        public VMConfiguration()
        {
            // These collections are created before anything else reads them, because the unit
            // setters iterate VmChannelSettings and the formula settings.
            this.VmChannelSettings = new ObservableCollection<VMChannelSettings>();
            this.ChannelPairs = new ObservableCollection<object>();
            this.Vm175SSettings = new ObservableCollection<VMConfiguration>();

            //Set the channels to single ones
            this.Channels = this.VmChannelSettings;

            this.IntervalAllowedHours = new ObservableCollection<int>();
            this.IntervalAllowedMinutes = new ObservableCollection<int>();
            this.IntervalAllowedSeconds = new ObservableCollection<int>();
            this.SecondsVisible = System.Windows.Visibility.Visible;
            this.Templates = new ObservableCollection<string>();

            // The formula settings must exist before HumUnit or PresUnit is set, because both
            // update formula channels.
            this.VmFormulaSettings = new VMFormulaSettings();

            this.InitMeasIntervalValues();
        }

        /// <summary>
        /// Initialize the selectable values for the measuring interval.
        /// </summary>
        private void InitMeasIntervalValues()
        {
            // Each range covers every valid value of its part of a time of day: 0 to 59 seconds
            // and minutes, 0 to 23 hours.
            this.MeasIntervalSeconds = Enumerable.Range(0, 60);
            this.MeasIntervalMinutes = Enumerable.Range(0, 60);
            this.MeasIntervalHours = Enumerable.Range(0, 24);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Refresh the desired representation of channels (single or paired).
        /// </summary>
        public void RefreshCombinedChannels()
        {
            // Determine the compare count
            var compareCount = this.VmChannelSettings.Count % 2 == 0
                                    ? this.VmChannelSettings.Count
                                    : this.VmChannelSettings.Count - 1;
            // A count of 0 is even and is kept as is, so compareCount is never negative here; the
            // clamp only guards against that case.
            if (compareCount < 0)
            {
                compareCount = 0;
            }
            // Clear the channel pairs list
            this.ChannelPairs.Clear();

            // Fill the combined channels (always 2 channels)
            for (var i = 0; i < compareCount; i = i + 2)
            {
                var settingsPair = new SettingsPair()
                                       {
                                           First = this.VmChannelSettings[i],
                                           Second = this.VmChannelSettings[i + 1]
                                       };

                this.ChannelPairs.Add(settingsPair);
            }

            // Check for unpaired channels
            if (compareCount < this.VmChannelSettings.Count)
            {
                this.ChannelPairs.Add(this.VmChannelSettings[compareCount]);

                // Revalidate the numbers for pairing order.
                // After deleting the last channel with 175S configuration:
                // e.g. two sensors, 4 channels -> delete 3x -> 3 channels remain the single channel has the wrong index
                this.VmChannelSettings[compareCount].Number = (this.VmChannelSettings.Count - 1) / 2 + 1;
            }

            // Set the channels to display
            this.Channels = this.ChannelPairs;
        }

        /// <summary>
        /// Refresh the desired representation of channels (single or paired).
        /// </summary>
        public void RefreshSingleChannels()
        {
            // Set the channels to single
            this.Channels = this.VmChannelSettings;
        }

        #endregion Methods
    }
}
