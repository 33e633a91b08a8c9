/*
 * Keeps the logger list in Model.Loggers and connects one chosen entry through the shared
 * ModelLogger. Refresh adds three RS232 placeholder entries on its first call. USB plug events
 * insert serial-number devices at the top of the list, while unplug events and removed serial
 * ports disconnect entries. Connection toggles an entry: a connected one is disconnected,
 * otherwise every connected entry is disconnected before the chosen one is connected. Each connect
 * or disconnect result is written to ContextInfo, which raises device-changed events. Model,
 * ResManager and ModelLogger must be set before Refresh, Connection or any watcher callback runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using HAL_Logger;
using SydaTia;
using Obbera.Model;
using log4net;
using System.Windows;


namespace Obbera.Page
{
    public class ConnectedLoggersService : IConnectedLoggersService
    {
        /// <summary>
        /// The view binds to this list; entries are appended, inserted at the top and removed here.
        /// </summary>
        public VMConnectedLoggers Model { get; set; }
        public ResourceManager ResManager { get; set; }
        public IModelLoggerBase ModelLogger { set; get; }
        /// <summary>
        /// log4net logger named after the runtime type of this service.
        /// </summary>
        private ILog Logger;

        #region LoggerTracking
        /// <summary>
        /// Name selects the model class in LoggerFactory and the generic image file; What tells
        /// whether the USB number is a COM port number or a serial number.
        /// </summary>
        private struct DeviceInfo
        {
            internal string Name;
            internal LoggerUSBEventArgumentType What;
        }

        private ObberaUSBDeviceWatcher _USBDevicesWatcher;
        private bool _initialized;

        public ConnectedLoggersService()
        {
            // The plug and unplug callbacks are registered here, before Model is assigned, so
            // Model must be set before the watcher reports a device.
            _USBDevicesWatcher = new ObberaUSBDeviceWatcher(OnLoggerPluggedIn, OnLoggerUnplugged);
            // Port removals arrive through the shared serial watcher singleton.
            SerialDeviceWatcher.Instance.SerialPortsChanged += SerialDeviceWatcher_SerialPortsChanged;
            Logger = LogManager.GetLogger(GetType().FullName);
        }

        private void SerialDeviceWatcher_SerialPortsChanged(object sender, SerialPortsChangedEventArgs e)
        {
            // Only removals are handled; added ports change nothing here. Disconnect changes entry
            // properties, not the collection, so the foreach stays valid.
            if (e.Removed.Count > 0)
            {
                // Every connected entry whose serial port was removed is disconnected.
                foreach (VMInfoLogger model in Model.Loggers)
                {
                    if (model.Connected && e.Removed.Contains(model.SerialPortString))
                    {
                        Disconnect(model);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a USB type number to a display name and the meaning of its number, for example 25
        /// to "obbera 175/176" by serial number. Unknown numbers throw ArgumentException, which
        /// OnLoggerPluggedIn swallows, so those devices are never listed.
        /// </summary>
        private DeviceInfo GetDeviceInfo(int id)
        {
            switch (id)
            {
                case 1:
                    return new DeviceInfo {Name = "obbera 175/177", What = LoggerUSBEventArgumentType.UseAsComPortNo};
                case 6:
                    return new DeviceInfo {Name = "obbera 580", What = LoggerUSBEventArgumentType.UseAsComPortNo};
                case 7:
                    return new DeviceInfo {Name = "obbera 174", What = LoggerUSBEventArgumentType.UseAsComPortNo};
                case 19:
                    return new DeviceInfo {Name = "obbera 174-2010", What = LoggerUSBEventArgumentType.UseAsSerialNo};
                case 25:
                    return new DeviceInfo {Name = "obbera 175/176", What = LoggerUSBEventArgumentType.UseAsSerialNo};
            }

            throw new ArgumentException("No logger found for type nr: " + id.ToString());
        }

        private void OnLoggerPluggedIn(int dwType, int dwSn)
        {
            try
            {
                // Unknown type numbers throw ArgumentException, which the catch below swallows.
                DeviceInfo deviceInfo = GetDeviceInfo(dwType);

                if (string.IsNullOrEmpty(deviceInfo.Name))
                {
                    return;
                }

                // Loggers that report a COM port number get no entry (they have their RS232
                // entry); only loggers known by their serial number are listed.
                if (deviceInfo.What == LoggerUSBEventArgumentType.UseAsComPortNo)
                {
                    return;
                }

                // For example, type 25 with number 1234 gives an entry named "obbera 175/176" with
                // SerialNumber "1234", SerialPort 0, an empty port name and the image
                // "genericobbera 175-176.png". COM-port devices have already returned, so the
                // conditionals always take their serial-number side.
                VMInfoLogger loggerEntry = new VMInfoLogger
                    {
                        Connected = false,
                        ConnectionText = Localize.GetText(ResManager, "Connect"),
                        SerialNumber = dwSn.ToString(),

                        PortTypeText = Localize.GetText(ResManager, "PortType") + ":",
                        PortType = "USB",
                        SerialPort = deviceInfo.What == LoggerUSBEventArgumentType.UseAsComPortNo ? dwSn : 0,
                        SerialPortNameText = deviceInfo.What == LoggerUSBEventArgumentType.UseAsComPortNo ? "COM" + dwSn.ToString() : "",
                        InterfaceIDText = Localize.GetText(ResManager, "InterfaceID") + ":",

                        Name = deviceInfo.Name,

                        PortTypeTemplateSelector = LoggerConnectionPort.USB,
                        ImagePath = "generic" + deviceInfo.Name.Replace("/", "-") + ".png",
                    };

                // Index 0 puts USB devices above the RS232 placeholders that AddPlaceholders
                // appends.
                Model.Loggers.Insert(0, loggerEntry);
            }
            catch (ArgumentException)
            {
            }
        }

        private void OnLoggerUnplugged(int dwSn)
        {
            // The first entry whose SerialNumber text equals the number is taken; with duplicate
            // numbers, only that one is removed per event.
            VMInfoLogger loggerEntry = Model.Loggers.FirstOrDefault(a => a.SerialNumber == dwSn.ToString());

            if (loggerEntry != null)
            {
                if (loggerEntry.Connected)
                {
                    // Disconnecting before removal resets ModelLogger and ContextInfo while the
                    // entry is still in the list.
                    Disconnect(loggerEntry);
                }
                Model.Loggers.Remove(loggerEntry);
            }
        }

        #endregion LoggerTracking

        #region IConnectedLoggersService Members

        private void Initialize()
        {
            // The port list is refreshed before the placeholders read SerialPorts below.
            VMInfoLogger.UpdateSerialPortsList();
            AddPlaceholders();
        }

        private void AddPlaceholders()
        {
            VMInfoLogger rs232DeviceTemplate = new VMInfoLogger
                {
                    Connected = false,
                    ConnectionText = Localize.GetText(ResManager, "Connect"),
                    PortTypeTemplateSelector = LoggerConnectionPort.RS232,
                    PortTypeText = Localize.GetText(ResManager, "PortType") + ":",
                    PortType = "RS232",
                    SerialPortNameText = Localize.GetText(ResManager, "Connection") + ":",
                    DevicePortNameText = Localize.GetText(ResManager, "LabelDevice") + ":",
                    SerialPortDevices = new ObservableCollection<string> { "obbera 174" },
                    Name = "obbera 174",
                    ImagePath = "generic" + "obbera 174".Replace("/", "-") + ".png"
                };

            // All three placeholders start on the first port listed on the first placeholder, or
            // on an empty string when no port exists.
            string serialPort = rs232DeviceTemplate.SerialPorts.Count > 0 ? rs232DeviceTemplate.SerialPorts.First() : String.Empty;
            rs232DeviceTemplate.SerialPortString = serialPort;

            VMInfoLogger rs232DeviceTemplate175 = new VMInfoLogger
                {
                    Connected = false,
                    ConnectionText = Localize.GetText(ResManager, "Connect"),
                    PortTypeTemplateSelector = LoggerConnectionPort.RS232,
                    PortTypeText = Localize.GetText(ResManager, "PortType") + ":",
                    PortType = "RS232",
                    SerialPortNameText = Localize.GetText(ResManager, "Connection") + ":",
                    DevicePortNameText = Localize.GetText(ResManager, "LabelDevice") + ":",
                    SerialPortDevices = new ObservableCollection<string> { "obbera 175/177" },
                    Name = "obbera 175/177",
                    ImagePath = "generic" + "obbera 175/177".Replace("/", "-") + ".png"
                };

            rs232DeviceTemplate175.SerialPortString = serialPort;

            VMInfoLogger rs232DeviceTemplate580 = new VMInfoLogger
                {
                    Connected = false,
                    ConnectionText = Localize.GetText(ResManager, "Connect"),
                    PortTypeTemplateSelector = LoggerConnectionPort.RS232,
                    PortTypeText = Localize.GetText(ResManager, "PortType") + ":",
                    PortType = "RS232",
                    SerialPortNameText = Localize.GetText(ResManager, "Connection") + ":",
                    DevicePortNameText = Localize.GetText(ResManager, "LabelDevice") + ":",
                    SerialPortDevices = new ObservableCollection<string> { "obbera 580" },
                    Name = "obbera 580",
                    ImagePath = "generic" + "obbera 580".Replace("/", "-") + ".png"
                };

            rs232DeviceTemplate580.SerialPortString = serialPort;

            // Appended in the order 174, 175/177, 580, after any USB entries already inserted.
            Model.Loggers.Add(rs232DeviceTemplate);
            Model.Loggers.Add(rs232DeviceTemplate175);
            Model.Loggers.Add(rs232DeviceTemplate580);
        }

        public void Refresh()
        {
            // Placeholders are added only on the first call; later calls do nothing.
            if (_initialized == false)
            {
                Initialize();
                _initialized = true;
            }
        }

        public void Connection(VMInfoLogger vm)
        {
            // Disconnect connected loggers
            if (vm.Connected == true)
            {
                // Clicking a connected entry only disconnects it and connects nothing else.
                Disconnect(vm);
                return;
            }

            // There is a single ModelLogger, so every other connected entry is disconnected first.
            foreach (VMInfoLogger model in Model.Loggers)
            {
                if (model.Connected)
                {
                    Disconnect(model);
                }
            }

            // Connect to logger
            Connect(vm);
        }

        private void Connect(VMInfoLogger vm)
        {
            // An entry that is already connected is left unchanged.
            if (vm.Connected == false)
            {
                //Establish Connection
                ModelLoggerBase newLogger = LoggerFactory(vm.Name);

                ((ModelLogger) ModelLogger).ChangeLoggerTo(newLogger);

                // Only serial models take the COM port; vm.SerialPort is narrowed to short, and
                // USB entries carry 0.
                if (newLogger is ModelLoggerSerial)
                {
                    ((ModelLoggerSerial) newLogger).ComPort = (short) vm.SerialPort;
                }

                // The USB serial number is set on every model, serial ones included, and the same
                // value becomes ContextInfo's DeviceID below.
                newLogger.USBSerialNumber = vm.SerialNumber;

                // LoggerFactory and the cast above run outside this try, so the
                // NotImplementedException for an unknown name leaves Connect uncaught.
                try
                {
                    ContextInfo.GetInstance().DeviceID = vm.SerialNumber;

                    // On success, ContextInfo is marked connected and raises its event. The entry
                    // then shows Disconnect and an image named after the device type that
                    // ContextInfo reports.
                    if (ModelLogger.Connect())
                    {
                        Logger.Info("Established connection to " + vm.Name);

                        ContextInfo.GetInstance().IsConnected = true;
                        ContextInfo.GetInstance().CallDeviceChangedEvent(this);

                        // Update connected logger
                        vm.Connected = true;
                        vm.ConnectionText = Localize.GetText(ResManager, "Disconnect");
                        vm.ImagePath = ContextInfo.GetInstance().DeviceType + ".png";
                    }
                    else
                    {
                        // A false return leaves the entry unconnected with its generic image and
                        // tells the user.
                        ContextInfo.GetInstance().IsConnected = false;
                        ContextInfo.GetInstance().CallDeviceChangedEvent(this);

                        Logger.Error("Failed to establish connection to " + vm.Name);

                        MessageBox.Show(Localize.GetText("ErrorConnectingDevice"));
                        string tempName = vm.Name.Replace("/", "-");
                        vm.ImagePath = "generic" + tempName + ".png";
                    }
                }
                catch (Exception exception) when (exception is COMException || exception is LoggerConnectionException)
                {
                    // For COM and logger connection errors, ModelLogger.Disconnect is also called
                    // to undo the attempt before the message is shown.
                    string error = Localize.GetText("ErrorConnectingDevice");
                    Format.Exception(exception);

                    ContextInfo.GetInstance().IsConnected = false;
                    ContextInfo.GetInstance().CallDeviceChangedEvent(this);

                    ModelLogger.Disconnect();
                    MessageBox.Show(error, Localize.GetText("Error"), MessageBoxButton.OK);
                }
                catch (Exception exception)
                {
                    // Any other exception only resets ContextInfo and shows the message with its
                    // stack trace; ModelLogger is not disconnected here.
                    ContextInfo.GetInstance().IsConnected = false;
                    ContextInfo.GetInstance().CallDeviceChangedEvent(this);

                    Logger.ErrorFormat(exception.Message + exception.StackTrace);
                    MessageBox.Show(exception.Message + exception.StackTrace);
                }
            }
        }

        private void Disconnect(VMInfoLogger vm)
        {
            // Entries that are not connected are ignored, so callers may pass any entry.
            if (vm.Connected)
            {
                try
                {
                    ModelLogger.Disconnect();
                    Logger.Info("Disconnected logger of type " + vm.Name);

                    ContextInfo.GetInstance().IsConnected = false;
                    ContextInfo.GetInstance().CallDeviceChangedEvent(this);
                    // Disconnecting also raises the device-model-changed event, which Connect does
                    // not raise.
                    ContextInfo.GetInstance().CallDeviceModelChangedEvent(this);

                    // Update connected logger
                    vm.Connected = false;
                    vm.ConnectionText = Localize.GetText(ResManager, "Connect");
                    string tempName = vm.Name.Replace("/", "-");
                    vm.ImagePath = "generic" + tempName + ".png"; 
                }
                catch (Exception exception)
                {
                    // On failure the entry keeps Connected true and its Disconnect text, while
                    // ContextInfo reports not connected.
                    ContextInfo.GetInstance().IsConnected = false;
                    ContextInfo.GetInstance().CallDeviceChangedEvent(this);

                    Logger.ErrorFormat(exception.Message);
                    MessageBox.Show(exception.Message);
                }
            }
        }

        #endregion

        /// <summary>
        /// Keys must match the names used in GetDeviceInfo and AddPlaceholders exactly, for example
        /// "obbera 175/177".
        /// </summary>
        private ModelLoggerBase LoggerFactory(string loggerName)
        {
            // Case labels are matched exactly; for example, "obbera 174-2010" returns a
            // ModelLogger174_2010.
            switch (loggerName)
            {
                case "obbera 175/176":
                    return new ModelLogger175_176();

                case "obbera 175/177":
                    return new ModelLogger175_177();

                case "obbera 174":
                    return new ModelLogger174();

                case "obbera 174-2010":
                    return new ModelLogger174_2010();

                case "obbera 580":
                    return new ModelLogger580();
            }
            // Any other name is logged as an error and then throws NotImplementedException.
            Logger.Error("Unknown logger of type " + loggerName);
            throw new NotImplementedException("Unknown logger");
        }

        private int GetComNumber(string comPortName)
        {
            try
            {
                if (string.IsNullOrEmpty(comPortName))
                {
                    return -1;
                }

                string number = comPortName.Replace("COM", "");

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
