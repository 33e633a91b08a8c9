/*
 * Holds the status of a connected logger for a status view to bind to. Every setter stores its
 * value and then calls OnPropertyChanged with the property's name, so bound controls refresh. The
 * only derived value is DeleteMemoryEnabled, which is computed from NumberOfProtocols. The
 * constructor creates the CurrentValues collection once, and callers fill it afterwards. Nothing
 * here reads the device or formats text; whoever populates the model supplies every value already
 * converted for display.
 */
using System.Windows;
using System.Collections.ObjectModel;

namespace Obbera.Page
{
    public class VMStatus: SydaTia.ViewModelBase
    {
        /// <summary>
        /// BatRemaining, BatRemaining_Text and BatRemainingInPercent are stored independently and
        /// none is computed from another. Whoever sets battery data must set all three, or a view
        /// showing more than one will disagree with itself.
        /// </summary>
        private double _batRemaining;
        public double BatRemaining
        {
            get { return _batRemaining; }
            // Setters never compare with the old value, so assigning the same value still raises a
            // notification.
            set { _batRemaining = value; OnPropertyChanged("BatRemaining"); }
        }

        private string _batRemaining_Text;
        public string BatRemaining_Text
        {
            get { return _batRemaining_Text; }
            set { _batRemaining_Text = value; OnPropertyChanged("BatRemaining_Text"); }
        }

        private int _batRemainingInPercent;
        public int BatRemainingInPercent
        {
            get { return _batRemainingInPercent; }
            set { _batRemainingInPercent = value; OnPropertyChanged("BatRemainingInPercent"); }
        }

        private string _interval;
        public string Interval
        {
            get { return _interval; }
            set { _interval = value; OnPropertyChanged("Interval"); }
        }

        private int _numberOfChannels;
        public int NumberOfChannels
        {
            get { return _numberOfChannels; }
            set { _numberOfChannels = value; OnPropertyChanged("NumberOfChannels"); }
        }

        private int _numberMeasurementValues;
        public int NumberMeasurementValues
        {
            get { return _numberMeasurementValues; }
            set { _numberMeasurementValues = value; OnPropertyChanged("NumberMeasurementValues"); }
        }

        /// <summary>
        /// A Visibility field defaults to Visibility.Visible, so each section bound to one of these
        /// properties stays shown until a caller hides it.
        /// </summary>
        private Visibility _measurementNumberVisibility;
        public Visibility MeasurementNumberVisibility
        {
            get { return _measurementNumberVisibility; }
            set { _measurementNumberVisibility = value; OnPropertyChanged("MeasurementNumberVisibility"); }
        }

        /// <summary>
        /// The setter is private and is used only by the constructor. Bindings therefore keep one
        /// collection instance for the object's lifetime, and callers change its contents, which
        /// ObservableCollection reports by itself.
        /// </summary>
        private ObservableCollection<VMSettingsMeasurand> _currentValues;
        public ObservableCollection<VMSettingsMeasurand> CurrentValues
        {
            get { return _currentValues; }
            private set { _currentValues = value; OnPropertyChanged("CurrentValues"); }
        }

        private string deviceName;
        public string DeviceName
        {
            get { return deviceName; }
            set { deviceName = value; OnPropertyChanged("DeviceName"); }
        }

        private string deviceIdent;
        public string DeviceIdent
        {
            get { return deviceIdent; }
            set { deviceIdent = value; OnPropertyChanged("DeviceIdent"); }
        }

        private int _nrOfReadings;
        public int NrOfReadings
        {
            get { return _nrOfReadings; }
            set { _nrOfReadings = value; OnPropertyChanged("NrOfReadings"); }
        }

        /// <summary>
        /// MemoryPercent is display text while UsageStorage is an int; neither is updated when the
        /// other changes.
        /// </summary>
        private string _memoryPercent;
        public string MemoryPercent
        {
            get { return _memoryPercent; }
            set { _memoryPercent = value; OnPropertyChanged("MemoryPercent"); }
        }

        private int _usageStorage;
        public int UsageStorage
        {
            get { return _usageStorage; }
            set { _usageStorage = value; OnPropertyChanged("UsageStorage"); }
        }

        private string _memoryLastsFor;
        public string MemoryLastsFor
        {
            get { return _memoryLastsFor; }
            set { _memoryLastsFor = value; OnPropertyChanged("MemoryLastsFor"); }
        }

        private string _memoryLastsUntil;
        public string MemoryLastsUntil
        {
            get { return _memoryLastsUntil; }
            set { _memoryLastsUntil = value; OnPropertyChanged("MemoryLastsUntil"); }
        }

        private int _capacityPerChannel;
        public int CapacityPerChannel
        {
            get { return _capacityPerChannel; }
            set { _capacityPerChannel = value; OnPropertyChanged("CapacityPerChannel"); }
        }

        /// <summary>
        /// NumberMeasurementSupported, MemoryLastsSupported and CurrentValuesSupported are separate
        /// switches from MeasurementNumberVisibility, and nothing here links them.
        /// </summary>
        private Visibility _numberMeasurementSupported;
        public Visibility NumberMeasurementSupported
        {
            get { return _numberMeasurementSupported; }
            set { _numberMeasurementSupported = value; OnPropertyChanged("NumberMeasurementSupported"); }
        }

        private Visibility _memoryLastsSupported;
        public Visibility MemoryLastsSupported
        {
            get { return _memoryLastsSupported; }
            set { _memoryLastsSupported = value; OnPropertyChanged("MemoryLastsSupported"); }
        }

        private Visibility _currentValuesSupported;
        public Visibility CurrentValuesSupported
        {
            get { return _currentValuesSupported; }
            set { _currentValuesSupported = value; OnPropertyChanged("CurrentValuesSupported"); }
        }

        private string _dateTimeLastRead;
        public string DateTimeLastRead
        {
            get { return _dateTimeLastRead; }
            set { _dateTimeLastRead = value; OnPropertyChanged("DateTimeLastRead"); }
        }

        private string mode;
        public string Mode
        {
            get { return mode; }
            set { mode = value; OnPropertyChanged("Mode"); }
        }

        private string firmwareVersion;
        public string FirmwareVersion
        {
            get { return firmwareVersion; }
            set { firmwareVersion = value; OnPropertyChanged("FirmwareVersion"); }
        }

        private int _numberOfProtocols;
        public int NumberOfProtocols
        {
            get { return _numberOfProtocols; }
            // DeleteMemoryEnabled has no backing field or setter of its own. This second
            // notification is the only signal that it changed, and without it a bound control
            // would keep its old enabled state.
            set { _numberOfProtocols = value; OnPropertyChanged("NumberOfProtocols"); OnPropertyChanged("DeleteMemoryEnabled"); }
        }

        /// <summary>
        /// For example, 0 protocols gives false and 3 gives true. Any nonzero count, including a
        /// negative one, gives true.
        /// </summary>
        public bool DeleteMemoryEnabled
        {
            get
            {
                if (NumberOfProtocols != 0)
                {
                    return true;
	            }
                else
                {
                    return false;
                }
            }
        }

        public VMStatus()
        {
            // Creating the collection here means a binding never sees CurrentValues as null, even
            // before any values arrive.
            CurrentValues = new ObservableCollection<VMSettingsMeasurand>();
        }
    }
}
