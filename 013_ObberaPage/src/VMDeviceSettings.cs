/*
 * Groups what a device settings page binds to: a status view model, a configuration view model and
 * the connected-logger list, plus flags for storing, loading, starting and stopping and a password
 * flag. The three child view models are created once in the constructor, and their setters are
 * private, so outside code cannot replace them. Each flag setter stores its value and calls
 * OnPropertyChanged even when the value is unchanged.
 */
using System.Windows;

using SydaTia;

namespace Obbera.Page
{
    public class VMDeviceSettings : ViewModelBase
    {
        public VMStatus Status { get; private set;  }
        public VMConfiguration Configuration { get; private set; }
        public VMConnectedLoggers ConnectedLoggers { get; private set; }

        private bool _storeToDeviceEnabled;
        public bool StoreToDeviceEnabled
        {
            get
            {
                return _storeToDeviceEnabled;
            }
            set
            {
                _storeToDeviceEnabled = value;
                OnPropertyChanged("StoreToDeviceEnabled");
            }
        }

        private bool _loadFromDeviceEnabled;
        public bool LoadFromDeviceEnabled
        {
            get
            {
                return _loadFromDeviceEnabled;
            }
            set
            {
                _loadFromDeviceEnabled = value;
                OnPropertyChanged("LoadFromDeviceEnabled");
            }
        }

        /// <summary>
        /// This flag is separate from the configuration's NotPasswordProtected flag, and nothing
        /// here links the two, so each one must be set on its own.
        /// </summary>
        private bool _notPasswordProtectedButton;
        public bool NotPasswordProtectedButton
        {
            get
            {
                return _notPasswordProtectedButton;
            }
            set
            {
                _notPasswordProtectedButton = value;
                OnPropertyChanged("NotPasswordProtectedButton");
            }
        }



        private bool _startMeasuringEnabled;
        /// <summary>
        /// Gets or sets whether starting a measurement is enabled.
        /// </summary>
        public bool StartMeasuringEnabled
        {
            get
            {
                return _startMeasuringEnabled;
            }

            set
            {
                _startMeasuringEnabled = value;
                OnPropertyChanged("StartMeasuringEnabled");
            }
        }

        private bool _stopMeasuringEnabled;
        /// <summary>
        /// Gets or sets whether stopping a measurement is enabled.
        /// </summary>
        public bool StopMeasuringEnabled
        {
            get
            {
                return _stopMeasuringEnabled;
            }

            set
            {
                _stopMeasuringEnabled = value;
                OnPropertyChanged("StopMeasuringEnabled");
            }
        }

        /// <summary>
        /// Because the setters are private and only this constructor assigns them, these instances
        /// stay the same for the life of this object, and bindings to them never need to be
        /// re-pointed.
        /// </summary>
        public VMDeviceSettings()
        {
            Status = new VMStatus();
            Configuration = new VMConfiguration();
            ConnectedLoggers = new VMConnectedLoggers();
        }

    }
}
