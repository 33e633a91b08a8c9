namespace Obbera.Page
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO.Ports;
    using System.Linq;

    using SydaTia;

    /// <summary>
    /// Class for loggerInformation
    /// </summary>
    public class VMInfoLogger : ViewModelBase
    {
        /// <summary>
        /// The name
        /// </summary>
        private string _name;

        /// <summary>
        /// The serial number
        /// </summary>
        private string _serialNumber;

        /// <summary>
        /// The connected
        /// </summary>
        private bool _connected;

        /// <summary>
        /// Initializes a new instance of the <see cref="VMInfoLogger"/> class.
        /// </summary>
        public VMInfoLogger()
        {
            this.SerialPortDevices = new ObservableCollection<string>();
            // New entries start with the serial-port template until the connection type is
            // changed.
            this.PortTypeTemplateSelector = LoggerConnectionPort.RS232;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                if (value == null)
                {
                    // Null is ignored entirely, so the previous name and image path remain and no
                    // notification is raised.
                    return;
                }
                
                _name = value;
                OnPropertyChanged("Name");

                // Slashes are replaced because the name becomes part of a file name. For example,
                // the name "A/B" gives "genericA-B.png".
                string fileSafeName = _name.Replace("/", "-");
                ImagePath = "generic" + fileSafeName + ".png";
            }
        }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }

            set
            {
                _serialNumber = value;
                OnPropertyChanged("SerialNumber");
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this logger is connected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if connected; otherwise, <c>false</c>.
        /// </value>
        public bool Connected
        {
            get
            {
                return _connected;
            }

            set
            {
                _connected = value;
                OnPropertyChanged("Connected");
            }
        }

        /// <summary>
        /// Gets or sets the connection text.
        /// </summary>
        /// <value>
        /// The connection text.
        /// </value>
        public string ConnectionText
        {
            get
            {
                return _connectionText;
            }

            set
            {
                _connectionText = value;
                OnPropertyChanged("ConnectionText");
            }
        }

        /// <summary>
        /// The connection text
        /// </summary>
        private string _connectionText;

        /// <summary>
        /// The path
        /// </summary>
        private string _imagePath;

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        public string ImagePath
        {
            get
            {
                return _imagePath;
            }

            set
            {
                _imagePath = value;
                OnPropertyChanged("ImagePath");
            }
        }

        /// <summary>
        /// The serial port
        /// </summary>
        private string _serialPortString;

        /// <summary>
        /// Gets or sets the serial port.
        /// </summary>
        /// <value>
        /// The serial port.
        /// </value>
        public int SerialPort { get; set; }

        /// <summary>
        /// Gets or sets the serial port string.
        /// </summary>
        /// <value>
        /// The serial port string.
        /// </value>
        public string SerialPortString
        {
            get
            {
                return _serialPortString;
            }

            set
            {
                _serialPortString = value;
                OnPropertyChanged("SerialPortString");

                // SerialPort is derived from the string every time it is set, so the two values
                // are never out of step, but only when the port is set through this property.
                // Assigning SerialPort directly does not update the string.
                SerialPort = GetComNumber(_serialPortString);
            }
        }

        /// <summary>
        /// Gets or sets the port type text.
        /// </summary>
        /// <value>
        /// The port type text.
        /// </value>
        public string PortTypeText { get; set; }

        /// <summary>
        /// Gets or sets the type of the port.
        /// </summary>
        /// <value>
        /// The type of the port.
        /// </value>
        public string PortType { get; set; }

        /// <summary>
        /// Gets or sets the interface id text.
        /// </summary>
        /// <value>
        /// The interface id text.
        /// </value>
        public string InterfaceIDText { get; set; }

        /// <summary>
        /// Gets the serial ports.
        /// </summary>
        /// <value>
        /// The serial ports.
        /// </value>
        public ObservableCollection<string> SerialPorts
        {
            get
            {
                return _serialPorts;
            }
        }

        /// <summary>
        /// Gets or sets the serial port devices.
        /// </summary>
        /// <value>
        /// The serial port devices.
        /// </value>
        public ObservableCollection<string> SerialPortDevices { get; set; }

        /// <summary>
        /// The serial ports
        /// </summary>
        private static ObservableCollection<string> _serialPorts = new ObservableCollection<string>();

        /// <summary>
        /// Updates the serial ports list.
        /// </summary>
        public static void UpdateSerialPortsList()
        {
            // Applies only the differences to the shared collection instead of replacing it, so
            // bound lists and their selections stay valid. Existing entries keep their positions,
            // and new ports are added at the end in sorted order.
            var list = new List<string>(System.IO.Ports.SerialPort.GetPortNames().OrderBy(a => a));
            var removeList = new List<string>(_serialPorts.Except(list));
            var addList = new List<string>(list.Except(_serialPorts));
            
            removeList.ForEach(a => _serialPorts.Remove(a));
            addList.ForEach(a => _serialPorts.Add(a));
        }

        /// <summary>
        /// The port type template selector
        /// </summary>
        public LoggerConnectionPort PortTypeTemplateSelector { get; set; }

        /// <summary>
        /// The serial port name text
        /// </summary>
        public string SerialPortNameText { get; set; }

        /// <summary>
        /// The device port name text
        /// </summary>
        public string DevicePortNameText { get; set; }

        /// <summary>
        /// Gets the com number out of a com string (e.g. COM7).
        /// </summary>
        /// <param name="comPortName">Full name of the COM port.</param>
        /// <returns>If failed: -1</returns>
        private int GetComNumber(string comPortName)
        {
            // Any text that is not a plain number after "COM" is removed, for example "COMX", is
            // caught by the handler and gives -1 rather than an exception.
            try
            {
                if (string.IsNullOrEmpty(comPortName))
                {
                    return -1;
                }

                // Every occurrence of "COM" is removed, for example "COM7" gives 7. The match is
                // case-sensitive, so "com7" leaves text that fails to parse and gives -1.
                var number = comPortName.Replace("COM", "");
                // The text "COM" on its own leaves an empty string and also gives -1.
                if (number.Length > 0)
                {
                    return Convert.ToInt32(number);
                }
            }
            catch (Exception)
            {
            }

            return -1;
        }
    }
}
