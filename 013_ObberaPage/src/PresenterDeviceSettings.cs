/*
 * Reads a data logger's settings and status into one shared WPF view model, and writes the user's
 * edits back to the logger or to stored templates. A device-changed event from the ContextInfo
 * singleton picks the configuration and status views for the connected device family, binds them
 * to that view model and calls ReadModel. ReadModel fills settingsData from the logger and copies
 * it field by field into the view model and into ContextInfo. SaveLoggerData and StoreTemplate
 * convert the view model back into settings or a template, and TemplateSelectionChanged fills it
 * from a template. The template and interval methods read settingsData without a null check, so a
 * successful ReadModel must come first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using SydaTia;
using Obbera.Model;

using log4net;

namespace Obbera.Page
{
    /// <summary>
    /// Serves as the presenter for both the connection view and the per-family configuration and
    /// status views. Each view gets this instance through SetPresenter and calls the public methods
    /// below in response to user actions.
    /// </summary>
    public class PresenterDeviceSettings : IPresenterDeviceSettings, IPresenter
    {
        /// <summary>
        /// The status and configuration views now placed in their frames. They start as null and
        /// are replaced only when the connected device family differs from the family of the
        /// current view.
        /// </summary>
        private IObberaPageShowStatus _viewStatus;
        private IObberaPageShowStatusFrame _viewStatusFrame;
        /// <summary>
        /// Factories that return a view for a device family type. The frames display whatever view
        /// they are given through SetView.
        /// </summary>
        private IObberaPageShowStatusFactory _viewStatusFactory;
        private IObberaPageConfigurationFactory _viewConfigurationFactory;
        private IObberaPageConfigurationFrame _viewConfigurationFrame;
        private IObberaPageConfiguration _viewConfiguration;
        private IObberaPageConnectDevice _viewConnection;
        /// <summary>
        /// The one view model shared by all views. Its ConnectedLoggers, Status and Configuration
        /// parts are handed to different views and services, so replacing this object would break
        /// their bindings.
        /// </summary>
        private VMDeviceSettings _viewModelDeviceSettings;
        /// <summary>
        /// The device model. The device-changed handler casts it to ModelLogger, so that concrete
        /// type is expected there.
        /// </summary>
        private IModelLoggerBase _model;
        /// <summary>
        /// The settings last read from the logger. ReadModel replaces it, and SaveLoggerData writes
        /// the view model into this same object before storing it. It stays null until the first
        /// successful read.
        /// </summary>
        private LoggerSettingsBase settingsData;
        /// <summary>
        /// Caches a successful password entry so the dialog appears only once per connection.
        /// Connection clears it.
        /// </summary>
        private bool _isPasswordCorrect;
        protected log4net.ILog Logger;
        private ConnectedLoggersService _connectedLoggersService;
        private ITemplateService _templateService;
        private FormulaDialog formulaDialog;

        /// <summary>
        /// Reading this property can open a modal PasswordDialog. That happens whenever no correct
        /// password is cached. Success is cached only when ShowDialog returns true and DialogResult
        /// is true. A cancel or close leaves the flag false, so the next read prompts again.
        /// </summary>
        private bool IsPasswordCorrect
        {
            get
            {
                if (!_isPasswordCorrect)
                {
                    PasswordDialog passwordDlg = new PasswordDialog();
                    // The dialog receives this presenter, which exposes IsCorrectPassword for
                    // checking an entry against the model.
                    passwordDlg.PresenterDeviceSettings = this;
                    bool? result = passwordDlg.ShowDialog();
                    if (result == true)
					{
                        if (passwordDlg.DialogResult == true)
                            _isPasswordCorrect = true;
                        else
                            _isPasswordCorrect = false;
                    }
                    else
                        _isPasswordCorrect = false;
                }
                return _isPasswordCorrect;
            }
            // Setting the property to false forces the prompt on the next read, and Connection
            // uses this for each newly chosen logger.
            set { _isPasswordCorrect = value; }
        }

        /// <summary>
        /// The template service is created from _model on first use. A service assigned through the
        /// setter is used instead and is never replaced.
        /// </summary>
        public ITemplateService TemplateService
        {
            get
            {
                if (_templateService == null)
                    _templateService = new TemplateService(_model);
                return _templateService;
            }
            set { _templateService = value; }
        }

        /// <summary>
        /// Binds the connection view to the ConnectedLoggers list and to this presenter. It then
        /// gives the connected-loggers service the same list, the connection view's ResManager and
        /// the model, so both work on one collection. No configuration or status view exists yet.
        /// Those views appear on the first DeviceChangedEvent while connected.
        /// </summary>
        public PresenterDeviceSettings(IObberaPageShowStatusFrame viewStatusFrame, IObberaPageShowStatusFactory viewStatusFactory, IObberaPageConfigurationFrame viewConfigurationFrame, IObberaPageConfigurationFactory viewConfigurationFactory, IObberaPageConnectDevice viewConnection, IModelLoggerBase model)
        {
            // The logger is named after the runtime type, so a derived presenter logs under its
            // own name.
            Logger = log4net.LogManager.GetLogger(GetType().FullName);

            _viewModelDeviceSettings = new VMDeviceSettings();
            _viewStatusFrame = viewStatusFrame;
            _viewStatusFactory = viewStatusFactory;

            _viewConfigurationFactory = viewConfigurationFactory;
            _viewConfigurationFrame = viewConfigurationFrame;
            _viewConnection = viewConnection;
            _viewConnection.SetModel(_viewModelDeviceSettings.ConnectedLoggers);
            _viewConnection.SetPresenter(this);
            _model = model;
            _connectedLoggersService = new ConnectedLoggersService();
            // The service writes into the same ConnectedLoggers collection that the connection
            // view displays.
            _connectedLoggersService.Model = _viewModelDeviceSettings.ConnectedLoggers;
            _connectedLoggersService.ResManager = _viewConnection.ResManager;
            _connectedLoggersService.ModelLogger = model;

            //Event-Handling_Status
            //DeviceChanged-Event registrieren, um die erneute Anzeige der Statusseite, falls sich HAL ändert, vorzunehmen
            ContextInfo.GetInstance().DeviceChangedEvent += PresenterDeviceSettings_DeviceChangedEvent;

            // Fills the device list at once, so the connection view has content before the user
            // asks for a refresh.
            RefreshConnectedDevicesList();

        }

        /// <summary>
        /// Does nothing while no device is connected. On a connected event, a view is created only
        /// when none exists yet or its family differs from the model's family. Reconnecting to a
        /// logger of the same family therefore keeps the existing views and bindings. ReadModel
        /// runs in every connected case and refreshes the shared view model.
        /// </summary>
        void PresenterDeviceSettings_DeviceChangedEvent(object sender, EventArgs e)
        {
            if (ContextInfo.GetInstance().IsConnected)
            {
                // A direct cast: any IModelLoggerBase that is not a ModelLogger throws an
                // InvalidCastException here.
                ModelLogger modelLogger = (ModelLogger)_model;

                //View Konfiguration bestimmen und an Frame übergeben
                if ((_viewConfiguration == null) || (_viewConfiguration.DeviceFamilyType != modelLogger.DeviceFamilyType))
                {
                    _viewConfiguration = _viewConfigurationFactory.GetView(modelLogger.DeviceFamilyType);
                    // The configuration view gets the whole view model, because it uses
                    // Configuration and the button enable flags. The status view gets only the
                    // Status part.
                    _viewConfiguration.SetModel(_viewModelDeviceSettings);
                    _viewConfiguration.SetPresenter(this);
                    // The view is given its model and presenter before the frame shows it, so it
                    // is already bound when it becomes visible.
                    _viewConfigurationFrame.SetView(_viewConfiguration);
                }
                
                //View Status bestimmen und an Frame übergeben
                if ((_viewStatus == null) || (_viewStatus.DeviceFamilyType != modelLogger.DeviceFamilyType))
                {
                    _viewStatus = _viewStatusFactory.GetView(modelLogger.DeviceFamilyType);
                    _viewStatus.SetModel(_viewModelDeviceSettings.Status);
                    _viewStatus.SetPresenter(this);
                    _viewStatusFrame.SetView(_viewStatus);
                }
                
                ReadModel();
            }
        }
        /// <summary>
        /// Reads the logger configuration and fills the view model and ContextInfo. It returns true
        /// on success. It returns false after a device-changed message, after battery-change
        /// handling, after any other read error, or when a logger in factory state is configured.
        /// The wait cursor is set before the device calls, and the catch paths clear it except the
        /// battery path.
        /// </summary>
        public bool ReadModel()
        {
            bool result = true;
            try
            {
                System.Windows.Application.Current.MainWindow.Cursor = Cursors.Wait;
                // The enable flags for the buttons are read from the model around the
                // configuration read. Starting is offered only when the model allows it and the
                // logger's start condition is PC, so loggers set to start by date or by key cannot
                // be started from this page.
                _viewModelDeviceSettings.StoreToDeviceEnabled = _model.CanWriteData();
                settingsData = _model.ReadConfigurationDataFromLogger();
                _viewModelDeviceSettings.LoadFromDeviceEnabled = _model.CanLoadData();
                _viewModelDeviceSettings.StartMeasuringEnabled = _model.CanStartMeasuring() && (settingsData.StartCondition == StartConditionValue.PC);
                _viewModelDeviceSettings.StopMeasuringEnabled = _model.CanStopMeasuring();
                System.Windows.Application.Current.MainWindow.Cursor = null;
            }
            catch (HAL_LoggerChangedException haex)
            {
                System.Windows.Application.Current.MainWindow.Cursor = null;
                string message = string.Format("{0}\n{1}: {2}\n{3}: {4}", Localize.GetText("DeviceChanged"), Localize.GetText("SnActual"), haex.SerialAct, Localize.GetText("SnOld"), haex.SerialOld);
                System.Windows.MessageBox.Show(message);
                result = false;
                return result;
            }
            catch (LoggerBatIsChangedException lbex)
            {
                TempRangeDialog tempRangeDlg;
                // ShowTempRange only chooses which text key the dialog is built with. The list and
                // the actions afterwards are the same in both cases.
                if (lbex.ShowTempRange)
                    tempRangeDlg = new TempRangeDialog("BatIsChangedInfo");
                else
                    tempRangeDlg = new TempRangeDialog("BatChangedType");
                foreach (string tempRange in lbex.TempRangeList)
                {
                    Console.WriteLine(tempRange);
                    tempRangeDlg.ComboBoxTempRange.Items.Add(tempRange);
                }
                // Without a callback there is nowhere to send a date, so the date control is
                // hidden.
                if (lbex.SetBatteryChangedDateAndTempRange == null)
                    tempRangeDlg.HideDateControl();
                tempRangeDlg.ComboBoxTempRange.SelectedIndex = 0;
                bool? res = tempRangeDlg.ShowDialog();
                if (res == true)
                {
                    if (lbex.SetBatteryChangedDateAndTempRange != null)
                        lbex.SetBatteryChangedDateAndTempRange(tempRangeDlg.SelectedTempRange, tempRangeDlg.BatteryChangeDate);
                    else
                        SetTempRange(tempRangeDlg.SelectedTempRange);
                }
                ReadModel();
                return false;
            }
            catch (Exception ex)
            {
                System.Windows.Application.Current.MainWindow.Cursor = null;
                string errTxt = Localize.GetText("ErrorReadingConfigurationData");
                Logger.Debug(errTxt + ": " + ex.Message); 
                System.Windows.MessageBox.Show(errTxt);
                return false;
            }

            // Copy data to ContextInfo, so the Menu can always access this
            ContextInfo contextInfo = ContextInfo.GetInstance();
            // Reached only after a successful read. These identity fields are copied before the
            // view model is filled.
            contextInfo.DeviceName = settingsData.DeviceName;
            contextInfo.DeviceType = settingsData.DeviceType;
            contextInfo.DeviceID = settingsData.DeviceIdent;
            contextInfo.NumberRecords = settingsData.NumberMeasurementValues;
            contextInfo.NumberMeasurementSupported = settingsData.NumberMeasurementSupported;
            contextInfo.MeasuringLocation = settingsData.DeviceComments;

            _viewModelDeviceSettings.Status.DeviceName = settingsData.DeviceName;
            _viewModelDeviceSettings.Status.DeviceIdent = settingsData.DeviceIdent;
            _viewModelDeviceSettings.Status.FirmwareVersion = settingsData.FirmwareVersion;
            // The mode enum is shown by its ToString name.
            _viewModelDeviceSettings.Status.Mode = settingsData.Mode.ToString();
            _viewModelDeviceSettings.Status.NumberOfProtocols = settingsData.NumberOfProtocols;

            _viewModelDeviceSettings.Configuration.DeviceName = settingsData.DeviceName;
            _viewModelDeviceSettings.Configuration.DeviceComments = settingsData.DeviceComments;
            _viewModelDeviceSettings.Configuration.DeliveryAdress = settingsData.DeliveryAdress;
            // Each supported flag becomes Visibility: Visible when true, Collapsed otherwise, and
            // Collapsed also frees the layout space. Each active flag becomes an index where 0
            // means on and 1 means off. SaveLoggerData, StoreTemplate and TemplateSelectionChanged
            // use the same 0 = on mapping, so all four places must stay consistent.
            _viewModelDeviceSettings.Configuration.DisplaySupported = settingsData.DisplaySupported ? Visibility.Visible : Visibility.Collapsed;
            _viewModelDeviceSettings.Configuration.DisplayActive = settingsData.DisplayActive ? 0 : 1;
            _viewModelDeviceSettings.Configuration.DisplayActiveTriState = settingsData.DisplayActiveTriState;
            _viewModelDeviceSettings.Configuration.AlarmLEDSupported = settingsData.AlarmLEDSupported ? Visibility.Visible : Visibility.Collapsed;
            _viewModelDeviceSettings.Configuration.AlarmLEDActive = settingsData.AlarmLEDActive ? 0 : 1;
            _viewModelDeviceSettings.Configuration.OperationLEDSupported = settingsData.OperationLEDSupported ? Visibility.Visible : Visibility.Collapsed;
            _viewModelDeviceSettings.Configuration.OperationLEDActive = settingsData.OperationLEDActive ? 0 : 1;
            // Visible when at least one of display, alarm LED or operation LED is supported. The
            // || operators bind tighter than ?:, so the whole OR expression is the condition.
            _viewModelDeviceSettings.Configuration.DisplayOrLEDSupported = settingsData.DisplaySupported || settingsData.AlarmLEDSupported ||
                                                                            settingsData.OperationLEDSupported ? Visibility.Visible : Visibility.Collapsed;
            _viewModelDeviceSettings.Configuration.DoorChannelSupported = settingsData.DoorContactSupported;
            _viewModelDeviceSettings.Configuration.StopDateTimeSupportedValue = settingsData.StopDateTimeSupported;
            _viewModelDeviceSettings.Configuration.StartConditionValue = settingsData.StartCondition;
            _viewModelDeviceSettings.Configuration.StopConditionValue = settingsData.StopCondition;

            
            // The memory-lasts fields are shown only when the logger stops by key in ring-memory
            // mode. Every other combination collapses them.
            if ((settingsData.StopCondition == StopConditionValue.Key)  && (settingsData.Mode == LoggerMode.RING_MEMORY))
                _viewModelDeviceSettings.Status.MemoryLastsSupported = Visibility.Visible;
            else
                _viewModelDeviceSettings.Status.MemoryLastsSupported = Visibility.Collapsed;
            // The date picker and the time picker both receive the full start DateTime.
            // SaveLoggerData later takes the date part from one and the time part from the other.
            _viewModelDeviceSettings.Configuration.StartMeasureDate = settingsData.StartMeasureDate;
            _viewModelDeviceSettings.Configuration.StartMeasureTime = settingsData.StartMeasureDate;
            _viewModelDeviceSettings.Configuration.TempUnit = settingsData.TempUnit;
            _viewModelDeviceSettings.Configuration.HumRForRH = settingsData.HumRForRH;
            // The int-to-enum cast is unchecked. A value with no matching enum member is kept as
            // an unnamed enum value rather than failing.
            _viewModelDeviceSettings.Configuration.HumUnit = (HumidityUnit)settingsData.HumUnit;
            _viewModelDeviceSettings.Configuration.HumUnitSupported = settingsData.HumUnitSupported ? Visibility.Visible : Visibility.Collapsed;
            _viewModelDeviceSettings.Configuration.PresUnit = (PressureUnit)settingsData.PresUnit;
            _viewModelDeviceSettings.Configuration.PresUnitSupported = settingsData.PresUnitSupported ? Visibility.Visible : Visibility.Collapsed;
            _viewModelDeviceSettings.Configuration.HumRForRHSupported = settingsData.HumRForRHSupported ? Visibility.Visible : Visibility.Collapsed;
            // The channel and formula lists are emptied before the loop refills them, so a reread
            // does not append duplicates.
            _viewModelDeviceSettings.Configuration.VmChannelSettings.Clear();
            _viewModelDeviceSettings.Configuration.VmFormulaSettings.ClearFormulaSettings();
            _viewModelDeviceSettings.Configuration.FormulaSupported = settingsData.FormulaSupported ? Visibility.Visible : Visibility.Collapsed;
            _viewModelDeviceSettings.Configuration.VmFormulaSettings.FormulaCombinationSelectedIndex = settingsData.FormulaCombinationSelectedIndex;

            // For a password-protected logger, reading IsPasswordCorrect may open the password
            // dialog in the middle of this read. Both flags end up true when the logger is
            // unprotected or the password is accepted, and false otherwise. A false value later
            // shows the ConfigNotPossible message.
            if (!settingsData.IsNotPasswordProtected)
            {
                if (IsPasswordCorrect)
                {
                    _viewModelDeviceSettings.NotPasswordProtectedButton = true;
                    _viewModelDeviceSettings.Configuration.NotPasswordProtected = true;
                }
                else
                {
                    _viewModelDeviceSettings.NotPasswordProtectedButton = false;
                    _viewModelDeviceSettings.Configuration.NotPasswordProtected = false;
                }
            }
            else
            {
                _viewModelDeviceSettings.NotPasswordProtectedButton = true;
                _viewModelDeviceSettings.Configuration.NotPasswordProtected = true;
            }

            //Channelsettings einlesen und vorbereiten übergeben
            int channelNumber = 1;
            // Channels are numbered from 1 in device order. Each channel adds one channel entry
            // and one formula entry with the same number. The two lists therefore stay
            // index-aligned, which ShowFormulaDialog relies on.
            foreach (ChannelSettings channel in settingsData.Channels)
            {
                // The converter is told whether the logger's temperature unit is Celsius, along
                // with the channel and its number.
                VMChannelSettings vmChSettings = PresenterConverter.ReadChannelSettings(channel, channelNumber, (settingsData.TempUnit == TemperatureUnit.Celsius));
                _viewModelDeviceSettings.Configuration.VmChannelSettings.Add(vmChSettings);
                _viewModelDeviceSettings.Configuration.VmFormulaSettings.AddFormulaSettings(channel, channelNumber);

                channelNumber++;
            }

            // The combined or single channel layout is refreshed only after all channels have been
            // added, so it sees the complete list.
            if (settingsData.CombineChannels)
                _viewModelDeviceSettings.Configuration.RefreshCombinedChannels();
            else
                _viewModelDeviceSettings.Configuration.RefreshSingleChannels();

            // The list is cleared first, so reading a logger of another type does not keep the
            // previous item. When the device type text matches, the configuration object adds
            // itself, so the list holds at most one item.
            _viewModelDeviceSettings.Configuration.Vm175SSettings.Clear();
            // Obbera 175-S devices show the configuration object itself as the only item in a
            // list that the view binds to.
            if (settingsData.DeviceType.Contains("Obbera 175-S"))
            {
                _viewModelDeviceSettings.Configuration.Vm175SSettings.Add(_viewModelDeviceSettings.Configuration);
                _viewModelDeviceSettings.Configuration.VmIs175S = Visibility.Visible;
            }
            else
            {
                _viewModelDeviceSettings.Configuration.VmIs175S = Visibility.Collapsed;
            }

            // The stop date controls are shown by this Visibility. The Boolean
            // StopDateTimeSupportedValue set earlier drives the enabling logic in
            // StartCondition_Checked and StopCondition_Checked.
            _viewModelDeviceSettings.Configuration.ActiveSupported = settingsData.ActiveSupported ? Visibility.Visible : Visibility.Collapsed;
            _viewModelDeviceSettings.Configuration.StopDateTimeSupported = settingsData.StopDateTimeSupported ? Visibility.Visible : Visibility.Collapsed;
            _viewModelDeviceSettings.Configuration.StopMeasureDate = settingsData.StopMeasureDate;
            _viewModelDeviceSettings.Configuration.StopMeasureTime = settingsData.StopMeasureDate;
            // The number-of-logs field is editable and filled only when the logger stops after a
            // number of readings. Otherwise it is set to null, so the field shows empty.
            if (_viewModelDeviceSettings.Configuration.StopConditionValue == StopConditionValue.NrOfReadings)
            {
                _viewModelDeviceSettings.Configuration.NumberOfLogsEnabled = true;
                _viewModelDeviceSettings.Configuration.NumberOfLogs = settingsData.NrOfReadings;
            }
            else
            {
                _viewModelDeviceSettings.Configuration.NumberOfLogsEnabled = false;
                _viewModelDeviceSettings.Configuration.NumberOfLogs = null;
            }

            _viewModelDeviceSettings.Status.BatRemaining = settingsData.BatRemaining;
            {
                var batRemainingUnit = settingsData.BatRemainingUnit;

                // The battery text is the number, two spaces, then the unit exactly as the
                // settings report it.
                _viewModelDeviceSettings.Status.BatRemaining_Text
                    = settingsData.BatRemaining.ToString() + "  " + batRemainingUnit;
                _viewModelDeviceSettings.Status.BatRemainingInPercent = settingsData.BatRemainingInPercent;
            }
            // Sets the secondary interval and the measuring interval selections from settingsData,
            // together with the status interval text.
            SetMeasuringIntervals();
            {
                // Counts active channels only. Inactive channels still appear in the configuration
                // list.
                _viewModelDeviceSettings.Status.NumberOfChannels = settingsData.Channels.Count(a => a.Active);
                _viewModelDeviceSettings.Status.NumberMeasurementSupported = settingsData.NumberMeasurementSupported ? Visibility.Visible : Visibility.Collapsed;
                {
                    // numberOfRecords is the count of stored values, which the usage percentage
                    // below uses as its numerator.
                    var numberOfRecords = settingsData.NumberMeasurementValues;
                    _viewModelDeviceSettings.Status.NumberMeasurementValues = numberOfRecords;
                    _viewModelDeviceSettings.Status.MeasurementNumberVisibility = settingsData.CanMeasurementNumber ? Visibility.Visible : Visibility.Collapsed;
                    _viewModelDeviceSettings.Status.CurrentValuesSupported = settingsData.CurrentValuesSupported ? Visibility.Visible : Visibility.Collapsed;
                    _viewModelDeviceSettings.Status.CurrentValues.Clear();
                    // Each current reading becomes one display row. The list was cleared just
                    // before, so an empty reading list leaves the table empty.
                    if (settingsData.CurrentValues.Count != 0)
                    {
                        foreach (ISettingsMeasurand valueSettings in settingsData.CurrentValues)
                        {
                            VMSettingsMeasurand vmValueSettings = new VMSettingsMeasurand();
                            vmValueSettings.Name = valueSettings.Channel.Name;
                            // The value is cast to ObberaDouble and then passed to double.IsNaN,
                            // so that type converts to double. A NaN reading is shown through the
                            // value's own ToString without a unit.
                            var val = (ObberaDouble) valueSettings.Value;
                            if (double.IsNaN(val))
                                vmValueSettings.Value = valueSettings.Value.ToString();
                            else
                            {
                                // The format string is "F" plus the channel precision with its
                                // minus sign removed. For example, precision -2 gives "F2", so a
                                // value of 21.456 shows as "21.46" followed by the unit. The value
                                // goes through a string and a float, which keeps only about seven
                                // significant digits.
                                string pattern = "F";
                                pattern += valueSettings.Channel.Precision.ToString().Replace("-", "");
                                    //Anzahl der Nachkommastellen (Precision) kommen als negative Zahl von der HAL
                                vmValueSettings.Value = Convert.ToSingle(valueSettings.Value.ToString()).ToString(pattern) + valueSettings.Channel.Unit;
                            }
                            _viewModelDeviceSettings.Status.CurrentValues.Add(vmValueSettings);
                        }
                    }

                    {
                        // nrOfRecords holds the configured number of readings, and numberOfRecords
                        // holds the stored count. The remaining-time formula below uses both.
                        int nrOfRecords = settingsData.NrOfReadings;
                        _viewModelDeviceSettings.Status.NrOfReadings = settingsData.NrOfReadings;
                        {
                            int usedCapacityInPercent = 0;
                            // The used percentage is stored values divided by capacity, rounded
                            // and capped at 100. For example, 1234 of 2000 gives 61.7 and rounds
                            // to 62. Math.Round rounds halves to even, so 62.5 becomes 62. A
                            // capacity of 0 leaves the value at 0 and avoids dividing by zero.
                            if (settingsData.CapacityPerChannel != 0)
                            {
                                usedCapacityInPercent = Convert.ToInt32(Math.Round(100.0 * numberOfRecords / settingsData.CapacityPerChannel));
                                if (usedCapacityInPercent > 100)
                                    usedCapacityInPercent = 100;
                            }
                            _viewModelDeviceSettings.Status.UsageStorage = usedCapacityInPercent;
                            {

                                // The text is the number, a space, then SydaTia.Unit.Percent.
                                string memPercent = usedCapacityInPercent + " " + SydaTia.Unit.Percent;
                                _viewModelDeviceSettings.Status.MemoryPercent = memPercent;

                                // The remaining time is only worked out when there is an interval
                                // to multiply by, a stop condition that does not end at memory
                                // full, and a RECORD or RING_MEMORY mode. In every other case both
                                // memory fields are blanked.
                                if ((settingsData.MeasuringInterval != 0) &&
                                    (settingsData.StopCondition != StopConditionValue.Full) &&
                                    ((settingsData.Mode == LoggerMode.RECORD) ||
                                    (settingsData.Mode == LoggerMode.RING_MEMORY)))
                                {
                                    // The remaining time in seconds is (NrOfReadings −
                                    // NumberMeasurementValues) × MeasuringInterval. For example,
                                    // 1000 readings, 400 stored and a 60 s interval give 600 × 60
                                    // = 36000 s. TimeSpan prints that as "10:00:00", and the until
                                    // value is the current time plus that span. A negative
                                    // difference gives a negative span. Very large counts can
                                    // exceed the int range in the product.
                                    int onTimeInSeconds = (nrOfRecords - numberOfRecords) *
                                                          settingsData.MeasuringInterval;
                                    TimeSpan onTime = new TimeSpan(0, 0, onTimeInSeconds);
                                    _viewModelDeviceSettings.Status.MemoryLastsFor = onTime.ToString();
                                    _viewModelDeviceSettings.Status.MemoryLastsUntil =
                                        DateTime.Now.Add(onTime).ToString();
                                }
                                else
                                {
                                    _viewModelDeviceSettings.Status.MemoryLastsFor = String.Empty;
                                    _viewModelDeviceSettings.Status.MemoryLastsUntil = String.Empty;
                                }

                                _viewModelDeviceSettings.Status.CapacityPerChannel = settingsData.CapacityPerChannel;
                                // Sets the measuring interval selection and status text again from
                                // settingsData.MeasuringInterval, after SetMeasuringIntervals
                                // already did so.
                                ReadMeasuringInterval();
                                // The time of this read, in the current culture's default date and
                                // time format.
                                _viewModelDeviceSettings.Status.DateTimeLastRead = DateTime.Now.ToString();
                                // Reloads the template names for this device type with the empty
                                // entry selected, so no template is preselected after a read.
                                ReadTemplateNames("", settingsData.DeviceType);

							    // Only when configuration is allowed: a logger still in factory
							    // state shows LoggerNotConfigured, brings the configuration frame
							    // forward and makes this method return false. Without permission,
							    // ConfigNotPossible is shown and result is left as it was. In both
							    // cases the fields below are still copied.
							    if (_viewModelDeviceSettings.Configuration.NotPasswordProtected)
                                {
                                    // The frame is shown through a direct cast to WeltaVia. Any
                                    // other frame type throws here.
                                    if (settingsData.LoggerInFactoryState)
                                    {
                                        System.Windows.Application.Current.MainWindow.Cursor = null;
                                        System.Windows.MessageBox.Show(Localize.GetText("LoggerNotConfigured"));
                                        ((WeltaVia)_viewConfigurationFrame).Show();
                                        ReadMeasuringInterval();
                                        result = false;
                                        
                                    }
                                }
                                else
                                    System.Windows.MessageBox.Show(Localize.GetText("ConfigNotPossible"));


                                {
                                    // The scaling values and the current-range index are copied
                                    // after the messages, so a factory-state logger still has them
                                    // in the view model.
                                    _viewModelDeviceSettings.Configuration.ScalingLowValue = settingsData.ScalingLowValue;
                                    _viewModelDeviceSettings.Configuration.ScalingHighValue = settingsData.ScalingHighValue;
                                    _viewModelDeviceSettings.Configuration.ScaledNumDecimals = settingsData.ScaledNumDecimals;
                                    // IsSmallCurrentRange becomes 1 for true and 0 for false. This
                                    // is the reverse of the 0 = on mapping used for the display
                                    // and LEDs.
                                    _viewModelDeviceSettings.Configuration.IsSmallCurrentRange = settingsData.IsSmallCurrentRange ? 1 : 0;
                                    {
                                        // SelectedUnitIndex is looked up in KnownIsoUnits. An
                                        // unknown index becomes a DummyUnit holding that index, so
                                        // the selection always has a unit object instead of
                                        // failing the lookup.
                                        int chIndex = settingsData.SelectedUnitIndex;
                                        _viewModelDeviceSettings.Configuration.SelectedUnit = SydaTia.Unit.KnownIsoUnits.ContainsKey(chIndex) ? 
                                            SydaTia.Unit.KnownIsoUnits[chIndex] : new DummyUnit(chIndex);

                                        _viewModelDeviceSettings.Configuration.BatteryTypeSupported = settingsData.BatteryTypeSupported;
                                        _viewModelDeviceSettings.Configuration.BatteryTypeList = settingsData.BatteryTypeList;
                                        _viewModelDeviceSettings.Configuration.BatteryTypeIndex = settingsData.BatteryTypeIndex;

                                        // Runs only after the channel list is filled, because
                                        // InitializeHumUnits works on each channel's unit.
                                        InitializeHumUnits();

                                        // Raised last, after every view model field is set, so
                                        // listeners see the complete state of this read.
                                        ContextInfo.GetInstance().CallDeviceModelChangedEvent(this);

                                        return result;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits MeasuringInterval seconds into hours, minutes and seconds, and joins only the
        /// nonzero parts with their localized words. For example, 3725 s gives 1 hour with 125 s
        /// left, which is 2 minutes and 5 seconds. The text reads "1 Hours 2 Minutes 5 Seconds" in
        /// localized form. Without hours the text starts with a space, and 0 s gives an empty text.
        /// </summary>
        private void SetStatusIntervalText()
        {
            int hours = settingsData.MeasuringInterval / 3600;
            int secondsWithinHour = settingsData.MeasuringInterval % 3600;
            int minutes = secondsWithinHour / 60;
            int seconds = secondsWithinHour % 60;

            _viewModelDeviceSettings.Status.Interval = String.Empty;
            if (hours != 0)
            {
                _viewModelDeviceSettings.Status.Interval = hours + " " + Localize.GetText("Hours");
            }
            if (minutes != 0)
            {
                _viewModelDeviceSettings.Status.Interval += " " + minutes + " " + Localize.GetText("Minutes");
            }
            if (seconds != 0)
            {
                _viewModelDeviceSettings.Status.Interval += " " + seconds + " " + Localize.GetText("Seconds");
            }
        }

        /// <summary>
        /// Erases the logger memory through the model. Errors are shown to the user and not
        /// rethrown. The view model is not reread here, so the status fields keep their previous
        /// values until the next ReadModel.
        /// </summary>
        public void ClearMem()
        {
            try
            {
                _model.ClearMem();
            }
            catch (HAL_LoggerChangedException haex)
            {
                System.Windows.Application.Current.MainWindow.Cursor = null;
                string message = string.Format("{0}\n{1}: {2}\n{3}: {4}", Localize.GetText("DeviceChanged"), Localize.GetText("SnActual"), haex.SerialAct, Localize.GetText("SnOld"), haex.SerialOld);
                System.Windows.MessageBox.Show(message);
            }
            catch (Exception e)
            {
                Logger.Debug(e.Message);
                System.Windows.Application.Current.MainWindow.Cursor = null;
                System.Windows.MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Shows a message and returns false when the view model must not be saved. For loggers
        /// without door channel support, the measuring interval must be a whole multiple of the
        /// secondary interval. For example, 300 s with 60 s passes, 300 s with 70 s fails, and a
        /// secondary interval of 0 skips the check. At least one channel must be active.
        /// </summary>
        private bool VerifyDataBeforeSaving()
        {
            if (!_viewModelDeviceSettings.Configuration.DoorChannelSupported)
            {
                int measuringInterval = GetMeasuringInterval();
                int secondaryInterval = GetMeasInterval();
                if (secondaryInterval != 0 && measuringInterval % secondaryInterval != 0)
                {
                    MessageBox.Show(Localize.GetText("ErrorMeasInterval"));
                    return false;
                }
            }

            int numberOfActiveCh = _viewModelDeviceSettings.Configuration.VmChannelSettings.Count(a => a.Active);
            if (numberOfActiveCh == 0)
            {
                MessageBox.Show(Localize.GetText("ErrorNoChannelActive"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates the view model, then writes it into settingsData in place and stores that to
        /// the logger. Empty settings are created when no read has happened yet. Every path except
        /// a failed validation or a device-changed error ends in ReadModel. The view therefore
        /// shows what the logger holds after the attempt, even after a write error.
        /// </summary>
        public void SaveLoggerData()
        {
            if (!VerifyDataBeforeSaving())
            {
                return;
            }
            try
            {
                try
                {
                    if (settingsData == null) 
                    {
                        settingsData = _model.CreateEmptyLoggerSettings();
                    }

                    System.Windows.Application.Current.MainWindow.Cursor = Cursors.Wait;
                     
                    settingsData.DeviceName = _viewModelDeviceSettings.Configuration.DeviceName;
                    settingsData.DeviceComments = _viewModelDeviceSettings.Configuration.DeviceComments;
                    settingsData.DeliveryAdress = _viewModelDeviceSettings.Configuration.DeliveryAdress;
                    // Index 0 means on, which mirrors the mapping in ReadModel.
                    settingsData.DisplayActive = _viewModelDeviceSettings.Configuration.DisplayActive == 0 ? true : false;
                    settingsData.DisplayActiveTriState = _viewModelDeviceSettings.Configuration.DisplayActiveTriState;
                    settingsData.AlarmLEDActive = _viewModelDeviceSettings.Configuration.AlarmLEDActive == 0 ? true : false;
                    settingsData.OperationLEDActive = _viewModelDeviceSettings.Configuration.OperationLEDActive == 0 ? true : false;
                    settingsData.StartCondition = _viewModelDeviceSettings.Configuration.StartConditionValue;
                    settingsData.StopCondition = _viewModelDeviceSettings.Configuration.StopConditionValue;
                    // The stored start takes its date from the date picker and its time from the
                    // time picker. Milliseconds are dropped, and the new DateTime has Unspecified
                    // kind.
                    DateTime vmDate = _viewModelDeviceSettings.Configuration.StartMeasureDate, vmTime = _viewModelDeviceSettings.Configuration.StartMeasureTime;
                    settingsData.StartMeasureDate = new DateTime(vmDate.Year, vmDate.Month, vmDate.Day, vmTime.Hour, vmTime.Minute, vmTime.Second);
                    settingsData.TempUnit = _viewModelDeviceSettings.Configuration.TempUnit;
                    settingsData.HumRForRH = _viewModelDeviceSettings.Configuration.HumRForRH;
                    settingsData.HumUnit = (int)_viewModelDeviceSettings.Configuration.HumUnit;
                    settingsData.PresUnit = (int)_viewModelDeviceSettings.Configuration.PresUnit;
                    settingsData.FormulaCombinationSelectedIndex = _viewModelDeviceSettings.Configuration.VmFormulaSettings.FormulaCombinationSelectedIndex;

                    // NumberOfLogs is nullable, and a lifted comparison with null is false. So
                    // null, zero or a negative count all store 1. With other stop conditions,
                    // NrOfReadings keeps its value from the last read.
                    if (_viewModelDeviceSettings.Configuration.StopConditionValue == StopConditionValue.NrOfReadings)
                    {
                        if (_viewModelDeviceSettings.Configuration.NumberOfLogs > 0)
                            settingsData.NrOfReadings = _viewModelDeviceSettings.Configuration.NumberOfLogs ?? 1;
                        else
                            settingsData.NrOfReadings = 1;
                    }
                    else if (_viewModelDeviceSettings.Configuration.StopConditionValue == StopConditionValue.DateTime)
                    {
                        // The stop date is combined the same way as the start date, and only when
                        // stopping by date and time. Otherwise StopMeasureDate keeps its previous
                        // value.
                        DateTime vmSDate = _viewModelDeviceSettings.Configuration.StopMeasureDate, 
                            vmSTime = _viewModelDeviceSettings.Configuration.StopMeasureTime;
                        
                        settingsData.StopMeasureDate = new DateTime(vmSDate.Year, vmSDate.Month, vmSDate.Day, 
                            vmSTime.Hour, vmSTime.Minute, vmSTime.Second);
                    }

                    //Channelsettings übergeben und umwandeln
                    settingsData.Channels.Clear();
                    // Channels are rebuilt from the view model in list order. The formula settings
                    // are attached to each channel by matching its Number, not its list position.
                    foreach (VMChannelSettings vmChSettings in _viewModelDeviceSettings.Configuration.VmChannelSettings)
                    {
                        ChannelSettings channel = PresenterConverter.StoreChannelSettings(vmChSettings);
                        _viewModelDeviceSettings.Configuration.VmFormulaSettings.StoreFormulaSettings(channel, vmChSettings.Number); //add formulaSettings to channel
                        settingsData.Channels.Add(channel);
                    }

                    // Both intervals come from the current selections, not from the values that
                    // were last read.
                    WriteMeasuringInterval();
                    {
                        settingsData.ScalingLowValue = _viewModelDeviceSettings.Configuration.ScalingLowValue;
                        settingsData.ScalingHighValue = _viewModelDeviceSettings.Configuration.ScalingHighValue;
                        settingsData.ScaledNumDecimals = _viewModelDeviceSettings.Configuration.ScaledNumDecimals;
                        settingsData.IsSmallCurrentRange = _viewModelDeviceSettings.Configuration.IsSmallCurrentRange == 0 ? false : true;
                        // The unit is written back as the selected unit's Ordinal.
                        settingsData.SelectedUnitIndex = _viewModelDeviceSettings.Configuration.SelectedUnit.Ordinal;
                    }

                    // A false return means the model rejected the write, and the user sees the
                    // error text. A device-changed error returns at once without rereading. The
                    // finally block still clears the cursor.
                    try
                    {
                        if (!_model.StoreConfigurationDataToLogger(settingsData))
                        {
                            string errTxt = Localize.GetText("ErrorWritingConfigurationData");
                            Logger.Debug(errTxt);
                            System.Windows.Application.Current.MainWindow.Cursor = null;
                            System.Windows.MessageBox.Show(errTxt);
                        }
                    }
                    catch (HAL_LoggerChangedException haex)
                    {
                        System.Windows.Application.Current.MainWindow.Cursor = null;
                        string message = string.Format("{0}\n{1}: {2}\n{3}: {4}", Localize.GetText("DeviceChanged"), Localize.GetText("SnActual"), haex.SerialAct, Localize.GetText("SnOld"), haex.SerialOld);
                        System.Windows.MessageBox.Show(message);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    string errTxt = Localize.GetText("ErrorWritingConfigurationData");
                    errTxt = errTxt + ": " + ex.Message;
                    Logger.Debug(errTxt);
                    System.Windows.Application.Current.MainWindow.Cursor = null;
                    System.Windows.MessageBox.Show(errTxt);
                }
            }
            finally
            {
                System.Windows.Application.Current.MainWindow.Cursor = null;
            }
            // Rereads so the view model matches the logger, and so any changes the logger did not
            // accept are reverted on screen.
            ReadModel();
        }

        public void DeviceDisconnected()
        {
        }

        /// <summary>
        /// Stops recording, then rereads so the button enable flags match the new logger state.
        /// Failures are written only to the debug log.
        /// </summary>
        public void StopMeasuring()
        {
            try
            {
                System.Windows.Application.Current.MainWindow.Cursor = Cursors.Wait;
                _model.StopMeasuring();
                ReadModel();
                System.Windows.Application.Current.MainWindow.Cursor = null;
            }
            catch (Exception e)
            {
                System.Windows.Application.Current.MainWindow.Cursor = null;
                string errTxt = Localize.GetText("ErrorDevice");
                Logger.Debug(errTxt + ": " + e.Message);
            }
        }

        /// <summary>
        /// Starts recording and rereads. Unlike StopMeasuring, failures also show a message to the
        /// user.
        /// </summary>
        public void StartMeasuring()
        {
            try
            {
                System.Windows.Application.Current.MainWindow.Cursor = Cursors.Wait;
                _model.StartMeasuring();
                ReadModel();
                System.Windows.Application.Current.MainWindow.Cursor = null;
            }
            catch (Exception e)
            {
                System.Windows.Application.Current.MainWindow.Cursor = null;
                string errTxt = Localize.GetText("ErrorDevice");
                Logger.Debug(errTxt + ": " + e.Message);
                System.Windows.MessageBox.Show(errTxt);
            }
        }

        /// <summary>
        /// Run after the stop condition changes. The stop date controls are active only when the
        /// device supports a stop date and time and DateTime is chosen. The number-of-logs field is
        /// enabled only for NrOfReadings. Its value is left as it is, while ReadModel sets it to
        /// null.
        /// </summary>
        public void StopCondition_Checked()
        {
            if (_viewModelDeviceSettings.Configuration.StopDateTimeSupportedValue)
            {
                if (_viewModelDeviceSettings.Configuration.StopConditionValue == StopConditionValue.DateTime)
                    _viewModelDeviceSettings.Configuration.StopMeasureDateActive = true;
                else
                    _viewModelDeviceSettings.Configuration.StopMeasureDateActive = false;
            }
            if (_viewModelDeviceSettings.Configuration.StopConditionValue == StopConditionValue.NrOfReadings)
            {
                _viewModelDeviceSettings.Configuration.NumberOfLogsEnabled = true;
            }
            else 
            {
                _viewModelDeviceSettings.Configuration.NumberOfLogsEnabled = false;
            }
        }

        /// <summary>
        /// A stop date is offered only together with a start date. Choosing a start other than
        /// DateTime disables the stop date controls. If the stop condition was DateTime, it falls
        /// back to Key. Devices without stop date support only toggle the start date control.
        /// </summary>
        public void StartCondition_Checked()
        {
            if (_viewModelDeviceSettings.Configuration.StartConditionValue == StartConditionValue.DateTime)
            {
                _viewModelDeviceSettings.Configuration.StartMeasureDateActive = true;
                if (_viewModelDeviceSettings.Configuration.StopDateTimeSupportedValue)
                {
                    _viewModelDeviceSettings.Configuration.StopDateTimeEnabled = true;
                }
            }
            else
            {
                _viewModelDeviceSettings.Configuration.StartMeasureDateActive = false;
                if (_viewModelDeviceSettings.Configuration.StopDateTimeSupportedValue)
                {
                    _viewModelDeviceSettings.Configuration.StopDateTimeEnabled = false;
                    _viewModelDeviceSettings.Configuration.StopMeasureDateActive = false;
                    if (_viewModelDeviceSettings.Configuration.StopConditionValue == StopConditionValue.DateTime)
                        _viewModelDeviceSettings.Configuration.StopConditionValue = StopConditionValue.Key;
                }
            }
        }

        /// <summary>
        /// Marks each formula channel available only if the channel at the same index is active.
        /// This needs the formula list to be no longer than the channel list and in the same order.
        /// The dialog edits a copy, which is copied back only on a true result, so cancelling
        /// discards the edits. The availability flags set here remain either way.
        /// </summary>
        private void ShowFormulaDialog()
        {
            int count = 0;
            foreach (VMFormulaChannelSettings vmFormulaChannel in _viewModelDeviceSettings.Configuration.VmFormulaSettings.VmFormulaChannelSettings)
            {
                vmFormulaChannel.IsAvailable = _viewModelDeviceSettings.Configuration.VmChannelSettings[count].Active;
                count++;
            }
            formulaDialog = new FormulaDialog();
            VMFormulaSettings vmFormula = new VMFormulaSettings(_viewModelDeviceSettings.Configuration.VmFormulaSettings);
            formulaDialog.SetDataContext(vmFormula);
            bool? resultDialog = formulaDialog.ShowDialog();
            if (resultDialog == true)
                _viewModelDeviceSettings.Configuration.VmFormulaSettings.Copy(vmFormula);
        }

        /// <summary>
        /// Saves the current view model, including unsaved edits, as a template named TemplateValue
        /// for the connected device type. An empty name does nothing. Unlike SaveLoggerData, it
        /// runs no validation and leaves out the device name, comments, address, scaling, selected
        /// unit and formula combination. settingsData must be set, because the device type comes
        /// from it.
        /// </summary>
        public void StoreTemplate()
        {
            string templateName = _viewModelDeviceSettings.Configuration.TemplateValue;
            if (!String.IsNullOrEmpty(templateName))
            {
                // The model supplies the template object, which this code then fills field by
                // field.
                LoggerTemplateBase tmpl = _model.GetLoggerTemplate();
                tmpl.Name = templateName;
                tmpl.DeviceType = settingsData.DeviceType;
                tmpl.DisplayActive = _viewModelDeviceSettings.Configuration.DisplayActive == 0 ? true : false;
                tmpl.DisplayActiveTriState = _viewModelDeviceSettings.Configuration.DisplayActiveTriState;
                tmpl.AlarmLEDActive = _viewModelDeviceSettings.Configuration.AlarmLEDActive == 0 ? true : false;
                tmpl.OperationLEDActive = _viewModelDeviceSettings.Configuration.OperationLEDActive == 0 ? true : false;
                tmpl.StartCondition = _viewModelDeviceSettings.Configuration.StartConditionValue;
                tmpl.StopCondition = _viewModelDeviceSettings.Configuration.StopConditionValue;
                DateTime vmDate = _viewModelDeviceSettings.Configuration.StartMeasureDate, vmTime = _viewModelDeviceSettings.Configuration.StartMeasureTime;
                tmpl.StartMeasureDate = new DateTime(vmDate.Year, vmDate.Month, vmDate.Day, vmTime.Hour, vmTime.Minute, vmTime.Second);
                tmpl.TempUnit = _viewModelDeviceSettings.Configuration.TempUnit;
                tmpl.HumRForRH = _viewModelDeviceSettings.Configuration.HumRForRH;
                tmpl.HumidityUnit = (int)_viewModelDeviceSettings.Configuration.HumUnit;
                tmpl.PressureUnit = (int)_viewModelDeviceSettings.Configuration.PresUnit;

                // Uses the same rules as SaveLoggerData. A missing or non-positive count stores 1,
                // and the stop date is set only for a DateTime stop.
                if (_viewModelDeviceSettings.Configuration.StopConditionValue == StopConditionValue.NrOfReadings)
                {
                    if (_viewModelDeviceSettings.Configuration.NumberOfLogs > 0)
                        tmpl.NrOfReadings = _viewModelDeviceSettings.Configuration.NumberOfLogs ?? 1;
                    else
                        tmpl.NrOfReadings = 1;
                }
                else if (_viewModelDeviceSettings.Configuration.StopConditionValue == StopConditionValue.DateTime)
                {
                    DateTime vmSDate = _viewModelDeviceSettings.Configuration.StopMeasureDate,
                        vmSTime = _viewModelDeviceSettings.Configuration.StopMeasureTime;
                    tmpl.StopMeasureDate = new DateTime(vmSDate.Year, vmSDate.Month, vmSDate.Day, 
                        vmSTime.Hour, vmSTime.Minute, vmSTime.Second);
                }

                tmpl.Channels.Clear();
                foreach (VMChannelSettings vmChSettings in _viewModelDeviceSettings.Configuration.VmChannelSettings)
                {
                    // Each channel goes through the same StoreChannelSettings and formula
                    // conversion as saving, so a template channel matches what would be written to
                    // the logger.
                    ChannelTemplate template = new ChannelTemplate();
                    ChannelSettings channel = PresenterConverter.StoreChannelSettings(vmChSettings);
                    _viewModelDeviceSettings.Configuration.VmFormulaSettings.StoreFormulaSettings(channel, vmChSettings.Number);
                    template.Active = channel.Active;
                    template.ActiveProbeType = channel.ActiveProbeType;
                    template.LowerThreshold = channel.LowerThreshold;
                    template.UpperThreshold = channel.UpperThreshold;
                    template.MaxThreshold = channel.MaxThreshold;
                    template.MinThreshold = channel.MinThreshold;
                    template.Name = channel.Name;
                    template.ProbeType.Clear();
                    template.ProbeType = channel.ProbeType;
                    template.IsTemperatureChannel = channel.IsTemperatureChannel;
                    template.ChannelUnit = channel.ChannelUnit;
                    template.FormulaIsDefined = channel.FormulaIsDefined;
                    template.FormulaIsEnabled = channel.FormulaIsEnabled;
                    template.FormulaOperatorSelectedIndex = channel.FormulaOperatorSelectedIndex;
                    template.FormulaUnit = channel.FormulaUnit;
                    template.FormulaValue = channel.FormulaValue;
               
                    tmpl.Channels.Add(template);
                }

                // Both intervals come from the current selections, so unsaved interval changes are
                // included in the template.
                tmpl.MeasuringInterval = GetMeasuringInterval();
                tmpl.MeasInterval = GetMeasInterval();
                try
                {
                    // On success the name list is reloaded with the new template selected. Service
                    // exceptions are shown as their message.
                    if (TemplateService.StoreTemplate(tmpl, templateName, settingsData.DeviceType))
                    {
                        ReadTemplateNames(templateName, settingsData.DeviceType);
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Application.Current.MainWindow.Cursor = null;
                    System.Windows.MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the template named TemplateValue for the connected device type. On success the
        /// list reloads with the empty entry selected. A false return from the service leaves the
        /// list unchanged.
        /// </summary>
        public void DeleteTemplate()
        {
            string templateName = _viewModelDeviceSettings.Configuration.TemplateValue;
            if (!String.IsNullOrEmpty(templateName))
            {
                if (TemplateService.DeleteTemplate(templateName, settingsData.DeviceType))
                {
                    ReadTemplateNames("", settingsData.DeviceType);
                }
            }
        }

        /// <summary>
        /// Fills the configuration part of the view model from the selected template. Selecting the
        /// empty first entry does nothing, and a read error shows its message and changes nothing.
        /// Device name, comments, scaling and selected unit are not touched. Nothing reaches the
        /// logger until SaveLoggerData runs.
        /// </summary>
        public void TemplateSelectionChanged()
        {
            string templateName = _viewModelDeviceSettings.Configuration.SelectedTemplateValue;
            if (!String.IsNullOrEmpty(templateName))
            {
                LoggerTemplateBase tmpl = null;
                try
                {
                    tmpl = TemplateService.ReadTemplate(templateName, settingsData.DeviceType);
                }
                catch (Exception ex)
                {
                    System.Windows.Application.Current.MainWindow.Cursor = null;
                    System.Windows.MessageBox.Show(ex.Message);;
                }
                if (tmpl != null)
                {
                    _viewModelDeviceSettings.Configuration.DisplayActive = tmpl.DisplayActive ? 0 : 1; 
                    _viewModelDeviceSettings.Configuration.DisplayActiveTriState = tmpl.DisplayActiveTriState;
                    _viewModelDeviceSettings.Configuration.AlarmLEDActive = tmpl.AlarmLEDActive ? 0 : 1;
                    _viewModelDeviceSettings.Configuration.OperationLEDActive = tmpl.OperationLEDActive ? 0 : 1;
                    _viewModelDeviceSettings.Configuration.StartConditionValue = tmpl.StartCondition;
                    _viewModelDeviceSettings.Configuration.StopConditionValue = tmpl.StopCondition;
                    _viewModelDeviceSettings.Configuration.StartMeasureDate = tmpl.StartMeasureDate;
                    _viewModelDeviceSettings.Configuration.StartMeasureTime = tmpl.StartMeasureDate;
                    _viewModelDeviceSettings.Configuration.TempUnit = tmpl.TempUnit;
                    _viewModelDeviceSettings.Configuration.HumRForRH = tmpl.HumRForRH;
                    _viewModelDeviceSettings.Configuration.HumUnit = (HumidityUnit)tmpl.HumidityUnit;
                    _viewModelDeviceSettings.Configuration.PresUnit = (PressureUnit)tmpl.PressureUnit;
                    // The formula channel list is cleared directly, and the loop below refills
                    // both lists in step.
                    _viewModelDeviceSettings.Configuration.VmChannelSettings.Clear();
                    _viewModelDeviceSettings.Configuration.VmFormulaSettings.VmFormulaChannelSettings.Clear();
                    if (_viewModelDeviceSettings.Configuration.StopConditionValue == StopConditionValue.NrOfReadings)
                    {
                        _viewModelDeviceSettings.Configuration.NumberOfLogsEnabled = true;
                        _viewModelDeviceSettings.Configuration.NumberOfLogs = tmpl.NrOfReadings;
                    }
                    else
                    {
                        _viewModelDeviceSettings.Configuration.NumberOfLogsEnabled = false;
                        _viewModelDeviceSettings.Configuration.NumberOfLogs = null;
                    }

                    int channelNumber = 1;
                    foreach (ChannelTemplate channel in tmpl.Channels)
                    {
                        // Channel entries are built here from template fields, not through
                        // PresenterConverter.ReadChannelSettings. They are numbered from 1, as in
                        // ReadModel.
                        VMChannelSettings vmChSettings = new VMChannelSettings();
                        vmChSettings.Number = channelNumber;
                        vmChSettings.Active = channel.Active;
                        vmChSettings.Name = channel.Name;
                        vmChSettings.NameText = Localize.GetText("ChannelName");
                        vmChSettings.IsTemperatureChannel = channel.IsTemperatureChannel;
                        vmChSettings.ChannelUnit = channel.ChannelUnit;
                        // Edit controls are hidden for channels whose unit equals the localized
                        // "unit_15" text. The check is a comparison of localized strings.
                        vmChSettings.ShowAllEditControls = (channel.ChannelUnit != Localize.GetText("unit_15"));
                        vmChSettings.ProbeTypeText = Localize.GetText("ProbeType");
                        // After the loop, SelectedProbeTypeIndex points at the last entry equal to
                        // ActiveProbeType. When no entry matches, it is not set here.
                        int count = 0;
                        channel.ProbeType.ForEach(a => vmChSettings.ProbeTypes.Add(a));
                        foreach (string probeType in channel.ProbeType)
                        {
                            if (probeType == channel.ActiveProbeType)
                            {
                                vmChSettings.SelectedProbeTypeIndex = count;
                            }
                            count++;
                        }
                        vmChSettings.LowerThreshold = channel.LowerThreshold;
                        vmChSettings.LowerThresholdText = Localize.GetText("LowerThreshold");
                        vmChSettings.UpperThreshold = channel.UpperThreshold;
                        vmChSettings.UpperThresholdText = Localize.GetText("UpperThreshold");
                            VMFormulaChannelSettings vmFormulaChannelSettings = new VMFormulaChannelSettings()
                            {
                                IsAvailable = channel.Active,
                                Number = channelNumber,
                                Name = channel.Name,
                                FormulaIsEnabled = channel.FormulaIsEnabled,
                                FormulaOperatorSelectedIndex = channel.FormulaOperatorSelectedIndex,
                                FormulaValue = channel.FormulaValue,
                                FormulaUnit = channel.FormulaUnit
                            };

                        // Limits come from the template's min and max thresholds and decimal
                        // places, converted to float.
                        PresenterConverter.SetTresholdMinMaxValues((float)channel.MinThreshold, (float)channel.MaxThreshold, channel.DecimalPlaces, vmChSettings);
                        _viewModelDeviceSettings.Configuration.VmChannelSettings.Add(vmChSettings);
                        _viewModelDeviceSettings.Configuration.VmFormulaSettings.VmFormulaChannelSettings.Add(vmFormulaChannelSettings);
                        channelNumber++;
                    }

                    // The layout follows the connected logger's CombineChannels, not anything in
                    // the template.
                    if (settingsData.CombineChannels)
                        _viewModelDeviceSettings.Configuration.RefreshCombinedChannels();
                    else
                        _viewModelDeviceSettings.Configuration.RefreshSingleChannels();

                        
                    _viewModelDeviceSettings.Configuration.StopMeasureDate = tmpl.StopMeasureDate;
                    _viewModelDeviceSettings.Configuration.StopMeasureTime = tmpl.StopMeasureDate;

                    // Sets the secondary interval selection, then rebuilds the measuring interval
                    // choices from settingsData and selects the template's measuring interval.
                    SetMeasInterval(tmpl.MeasInterval);
                    SetMeasuringInterval(tmpl.MeasuringInterval);
                }
            }
        }

        /// <summary>
        /// Delegates to the connected-loggers service, which updates the shared ConnectedLoggers
        /// list bound to the connection view.
        /// </summary>
        public void RefreshConnectedDevicesList()
        {
            _connectedLoggersService.Refresh();
        }

        /// <summary>
        /// Clears the cached password first, so reading the newly chosen logger prompts again if it
        /// is protected.
        /// </summary>
        public void Connection(VMInfoLogger vm)
        {
            IsPasswordCorrect = false;
            _connectedLoggersService.Connection(vm);
        }
        /// <summary>
        /// checkedIndex 0 converts channels in °F to °C, and 1 converts °C to °F. Other values
        /// change nothing. A channel is converted only when its unit text equals the localized
        /// source unit, and its unit is then switched. Calling twice with the same index therefore
        /// converts once. TemperatureIsC is updated only for unit_1 and unit_2 channels.
        /// </summary>
        public void RecalculateTemperatureLimits(int checkedIndex)
        {
            foreach (VMChannelSettings vmChSettings in _viewModelDeviceSettings.Configuration.VmChannelSettings)
            {
                switch (checkedIndex)
                {
                    case 0: // in °C
                        // All four limits of a channel are converted together, so they keep their
                        // relative order and stay in one unit.
                        if (vmChSettings.ChannelUnit == Localize.GetText("unit_2"))
                        {
                            vmChSettings.MaxThreshold = (float)ConvertCelsiusFahrenheit.FahrenheitToCelsius(vmChSettings.MaxThreshold);
                            vmChSettings.MinThreshold = (float)ConvertCelsiusFahrenheit.FahrenheitToCelsius(vmChSettings.MinThreshold);
                            vmChSettings.LowerThreshold = (float)ConvertCelsiusFahrenheit.FahrenheitToCelsius(vmChSettings.LowerThreshold);
                            vmChSettings.UpperThreshold = (float)ConvertCelsiusFahrenheit.FahrenheitToCelsius(vmChSettings.UpperThreshold);
                            vmChSettings.ChannelUnit = Localize.GetText("unit_1"); //Temperature °C
                            vmChSettings.TemperatureIsC = true; //Temperature °C
                        }
                        // Runs after the first block, which may already have changed the unit to
                        // unit_1. That does not match unit_8, so each channel is converted at most
                        // once.
                        if (vmChSettings.ChannelUnit == Localize.GetText("unit_8"))
                        {
                            vmChSettings.MaxThreshold = (float)ConvertCelsiusFahrenheit.FahrenheitToCelsius(vmChSettings.MaxThreshold);
                            vmChSettings.MinThreshold = (float)ConvertCelsiusFahrenheit.FahrenheitToCelsius(vmChSettings.MinThreshold);
                            vmChSettings.LowerThreshold = (float)ConvertCelsiusFahrenheit.FahrenheitToCelsius(vmChSettings.LowerThreshold);
                            vmChSettings.UpperThreshold = (float)ConvertCelsiusFahrenheit.FahrenheitToCelsius(vmChSettings.UpperThreshold);
                            vmChSettings.ChannelUnit = Localize.GetText("unit_7"); //Temperature pressure °C
                        }
                        break;
                    case 1: // in °F
                        if (vmChSettings.ChannelUnit == Localize.GetText("unit_1"))
                        {
                            vmChSettings.MaxThreshold = (float)ConvertCelsiusFahrenheit.CelsiusToFahrenheit(vmChSettings.MaxThreshold);
                            vmChSettings.MinThreshold = (float)ConvertCelsiusFahrenheit.CelsiusToFahrenheit(vmChSettings.MinThreshold);
                            vmChSettings.LowerThreshold = (float)ConvertCelsiusFahrenheit.CelsiusToFahrenheit(vmChSettings.LowerThreshold);
                            vmChSettings.UpperThreshold = (float)ConvertCelsiusFahrenheit.CelsiusToFahrenheit(vmChSettings.UpperThreshold);
                            vmChSettings.ChannelUnit = Localize.GetText("unit_2"); //Temperature °F
                            vmChSettings.TemperatureIsC = false; //Temperature °F
                        }
                        if (vmChSettings.ChannelUnit == Localize.GetText("unit_7"))
                        {
                            vmChSettings.MaxThreshold = (float)ConvertCelsiusFahrenheit.CelsiusToFahrenheit(vmChSettings.MaxThreshold);
                            vmChSettings.MinThreshold = (float)ConvertCelsiusFahrenheit.CelsiusToFahrenheit(vmChSettings.MinThreshold);
                            vmChSettings.LowerThreshold = (float)ConvertCelsiusFahrenheit.CelsiusToFahrenheit(vmChSettings.LowerThreshold);
                            vmChSettings.UpperThreshold = (float)ConvertCelsiusFahrenheit.CelsiusToFahrenheit(vmChSettings.UpperThreshold);
                            vmChSettings.ChannelUnit = Localize.GetText("unit_8"); //Temperature pressure °F
                        }
                        break;

                    default: break;
                }
            }
            // Formula values follow the same index rule. The else-if makes each formula convert at
            // most once per call.
            foreach (VMFormulaChannelSettings vmFormulaChannel in _viewModelDeviceSettings.Configuration.VmFormulaSettings.VmFormulaChannelSettings)
            {
                if (checkedIndex == 0)
                {
                    if (vmFormulaChannel.FormulaUnit == Localize.GetText("unit_2"))
                    {
                        vmFormulaChannel.FormulaValue = (float)ConvertCelsiusFahrenheit.FahrenheitToCelsius(vmFormulaChannel.FormulaValue);
                        vmFormulaChannel.FormulaUnit = Localize.GetText("unit_1");
                    }
                    else if (vmFormulaChannel.FormulaUnit == Localize.GetText("unit_8"))
                    {
                        vmFormulaChannel.FormulaValue = (float)ConvertCelsiusFahrenheit.FahrenheitToCelsius(vmFormulaChannel.FormulaValue);
                        vmFormulaChannel.FormulaUnit = Localize.GetText("unit_7");
                    }
                }
                else if (checkedIndex == 1)
                {
                    if (vmFormulaChannel.FormulaUnit == Localize.GetText("unit_1"))
                    {
                        vmFormulaChannel.FormulaValue = (float)ConvertCelsiusFahrenheit.CelsiusToFahrenheit(vmFormulaChannel.FormulaValue);
                        vmFormulaChannel.FormulaUnit = Localize.GetText("unit_2");
                    }
                    else if (vmFormulaChannel.FormulaUnit == Localize.GetText("unit_7"))
                    {
                        vmFormulaChannel.FormulaValue = (float)ConvertCelsiusFahrenheit.CelsiusToFahrenheit(vmFormulaChannel.FormulaValue);
                        vmFormulaChannel.FormulaUnit = Localize.GetText("unit_8");
                    }
                }
            }
        }

        /// <summary>
        /// When a humidity unit choice is supported, every channel whose unit text is in the list
        /// below is switched through its Initialize methods. Index 0 selects %RH, 1 selects °C or
        /// °F by TempUnit, and 2 selects g/m³. initializeAndReset picks the resetting variants for
        /// indexes 0 and 2. Without that support, only unit_7 and unit_8 channel texts are aligned
        /// with TempUnit.
        /// </summary>
        public void UpdateHumUnits(int checkedIndex, bool initializeAndReset)
        {
            // A channel is matched by comparing its unit with these localized texts in the current
            // language.
            List<string> humUnits = new List<string> { Localize.GetText("unit_3"), //%RH
                                                       Localize.GetText("unit_7"), //°C	
                                                       Localize.GetText("unit_8"), //°F
                                                       Localize.GetText("unit_129"), //g/m³
            };
            if (_viewModelDeviceSettings.Configuration.HumUnitSupported == Visibility.Visible)
            {
                foreach (VMChannelSettings vmChSettings in _viewModelDeviceSettings.Configuration.VmChannelSettings)
                {
                    if (humUnits.Contains(vmChSettings.ChannelUnit))
                    {
                       switch (checkedIndex)
                       {
                           case 0: //%RH
                               if (initializeAndReset)
                                        vmChSettings.Initialize_and_resetPercentRH();
                               else
                                        vmChSettings.Initialize_PercentRH();
                               break;
                           case 1: //°C or °F
                               if (_viewModelDeviceSettings.Configuration.TempUnit == TemperatureUnit.Celsius)
                                    vmChSettings.Initialize_td_C();
                               else
                                    vmChSettings.Initialize_td_F();
                               break;
                           case 2: //g/m³
                               if (initializeAndReset)
                                    vmChSettings.Initialize_and_resetgpm3();
                               else
                                    vmChSettings.Initialize_gpm3();
                               break;

                           default: break;
                       }
                    } 
                }
            }
            else
            {
                // With no humidity unit choice, only the unit text is swapped. Threshold values
                // are not recalculated.
                foreach (VMChannelSettings vmChSettings in _viewModelDeviceSettings.Configuration.VmChannelSettings)
                {
                    if (vmChSettings.ChannelUnit == Localize.GetText("unit_8") && _viewModelDeviceSettings.Configuration.TempUnit == TemperatureUnit.Celsius)
                        vmChSettings.ChannelUnit = Localize.GetText("unit_7");
                    else if (vmChSettings.ChannelUnit == Localize.GetText("unit_7") && _viewModelDeviceSettings.Configuration.TempUnit == TemperatureUnit.Fahrenheit)
                        vmChSettings.ChannelUnit = Localize.GetText("unit_8");
                }
            }

        }
	/// <summary>
	/// Maps HumUnit to an UpdateHumUnits index without reset: PerCentRH gives 0, mg_per_m3 gives 2,
	/// and any other value gives 1.
	/// </summary>
	private void InitializeHumUnits(){
		int humUnitValue = (int)_viewModelDeviceSettings.Configuration.HumUnit;
		if( humUnitValue == (int) HumidityUnit.PerCentRH)
			 UpdateHumUnits(0, false);
		else 
		if(  humUnitValue == (int) HumidityUnit.mg_per_m3)
			 UpdateHumUnits(2, false);
		else UpdateHumUnits(1, false);
	}
        /// <summary>
        /// Checks a password through the model. IsPasswordCorrect gives the PasswordDialog this
        /// presenter.
        /// </summary>
        public bool IsCorrectPassword(string password)
        {
            return _model.IsCorrectPassword(password);
        }

        /// <summary>
        /// The public entry point the views use to open the formula dialog.
        /// </summary>
        public void EditForumula()
        {
            ShowFormulaDialog();
        }

        /// <summary>
        /// Writes both interval selections into settingsData, so SaveLoggerData must call it before
        /// storing.
        /// </summary>
        private void WriteMeasuringInterval()
        {
            settingsData.MeasuringInterval = GetMeasuringInterval();
            settingsData.MeasInterval = GetMeasInterval();
        }

        /// <summary>
        /// Looks up each selected index in its allowed-value list, and a negative index means no
        /// selection and counts as 0. SetMeasuringInterval fills the lists so each value equals its
        /// index. For example, 1 h, 30 min and 15 s give 3600 + 1800 + 15 = 5415 s.
        /// </summary>
        private int GetMeasuringInterval()
        {
            int hours = _viewModelDeviceSettings.Configuration.SelectedHour >= 0
                ? _viewModelDeviceSettings.Configuration.IntervalAllowedHours[
                    _viewModelDeviceSettings.Configuration.SelectedHour]
                : 0;

            int minutes = _viewModelDeviceSettings.Configuration.SelectedMinutes >= 0
                ? _viewModelDeviceSettings.Configuration.IntervalAllowedMinutes[
                    _viewModelDeviceSettings.Configuration.SelectedMinutes]
                : 0;

            int seconds = _viewModelDeviceSettings.Configuration.SelectedSeconds >= 0
                ? _viewModelDeviceSettings.Configuration.IntervalAllowedSeconds[
                    _viewModelDeviceSettings.Configuration.SelectedSeconds]
                : 0;
            return hours * 3600 + minutes * 60 + seconds;
        }

        /// <summary>
        /// The secondary interval reads the selected values directly, with no lookup list. For
        /// example, 0 h, 5 min and 0 s give 300 s.
        /// </summary>
        private int GetMeasInterval()
        {
            int hours = _viewModelDeviceSettings.Configuration.SelectedMeasIntervalHours;
            int minutes = _viewModelDeviceSettings.Configuration.SelectedMeasIntervalMinutes;
            int seconds = _viewModelDeviceSettings.Configuration.SelectedMeasIntervalSeconds;
            return hours * 3600 + minutes * 60 + seconds;
        }

        /// <summary>
        /// Restores the selection from the last read value, for example after the factory-state
        /// message in ReadModel.
        /// </summary>
        private void ReadMeasuringInterval()
        {
            SetMeasuringInterval(settingsData.MeasuringInterval);
        }

        /// <summary>
        /// Rebuilds the choices, then selects the parts of interval. Hours run from 0 to
        /// MaxInterval/3600, and minutes and seconds from 0 to 59. For example, MaxInterval 86400
        /// gives hours 0 to 24, and 5415 selects 1, 30 and 15. Seconds show only when MinInterval
        /// is not a whole number of minutes. The status text is rebuilt from
        /// settingsData.MeasuringInterval, not from interval.
        /// </summary>
        private void SetMeasuringInterval(int interval)
        {
            _viewModelDeviceSettings.Configuration.IntervalAllowedHours.Clear();
            _viewModelDeviceSettings.Configuration.IntervalAllowedMinutes.Clear();
            _viewModelDeviceSettings.Configuration.IntervalAllowedSeconds.Clear();

            // The lists are cleared and refilled before the selections are set, so the selected
            // indexes exist and repeated calls add no duplicates.
            int maxHours = settingsData.MaxInterval / 3600;
            for (int hour = 0; hour <= maxHours; hour++)
            {
                _viewModelDeviceSettings.Configuration.IntervalAllowedHours.Add(hour);
            }

            for (int min = 0; min <= 59; min++)
            {
                _viewModelDeviceSettings.Configuration.IntervalAllowedMinutes.Add(min);
            }

            for (int sec = 0; sec <= 59; sec++)
            {
                _viewModelDeviceSettings.Configuration.IntervalAllowedSeconds.Add(sec);
            }

            _viewModelDeviceSettings.Configuration.SecondsVisible =
                (settingsData.MinInterval % 60) > 0 ? Visibility.Visible : Visibility.Collapsed;
            _viewModelDeviceSettings.Configuration.SelectedHour = interval / 3600;
            _viewModelDeviceSettings.Configuration.SelectedMinutes = (interval / 60) % 60;
            _viewModelDeviceSettings.Configuration.SelectedSeconds = interval % 60;

            SetStatusIntervalText();
        }

        /// <summary>
        /// When the secondary interval changes, the measuring interval selection takes the same
        /// total. For example, 0 h, 5 min and 0 s give 300 s, which selects hour 0, minute 5 and
        /// second 0.
        /// </summary>
        public void OnMeasIntervalChanged()
        {
            int measInterval = _viewModelDeviceSettings.Configuration.SelectedMeasIntervalHours * 3600
                + _viewModelDeviceSettings.Configuration.SelectedMeasIntervalMinutes * 60 
                + _viewModelDeviceSettings.Configuration.SelectedMeasIntervalSeconds;
            SetMeasuringInterval(measInterval);
        }

        /// <summary>
        /// Splits seconds into hours, minutes and seconds. For example, 3725 gives 1, 2 and 5, and
        /// hours are not capped at 23.
        /// </summary>
        private void SetMeasInterval(int interval)
        {
            _viewModelDeviceSettings.Configuration.SelectedMeasIntervalHours = interval / 3600;
            _viewModelDeviceSettings.Configuration.SelectedMeasIntervalMinutes = (interval / 60) % 60;
            _viewModelDeviceSettings.Configuration.SelectedMeasIntervalSeconds = interval % 60;
        }

        /// <summary>
        /// Sets the secondary interval first, then rebuilds the measuring interval lists and the
        /// status text from settingsData.
        /// </summary>
        private void SetMeasuringIntervals()
        {
            SetMeasInterval(settingsData.MeasInterval);
            SetMeasuringInterval(settingsData.MeasuringInterval);
        }

        /// <summary>
        /// Rebuilds the template list for a device type with an empty first entry, then selects
        /// actTemplate. Passing "" selects that empty entry. A service error is shown before the
        /// list is cleared, so the old names stay.
        /// </summary>
        protected void ReadTemplateNames(string actTemplate, string deviceType)
        {
            try
            {
                List<string> templateNames = TemplateService.ReadTemplateNames(deviceType);

                _viewModelDeviceSettings.Configuration.Templates.Clear();
                _viewModelDeviceSettings.Configuration.Templates.Add("");
                foreach (string name in templateNames)
                {
                    _viewModelDeviceSettings.Configuration.Templates.Add(name);
                }
                _viewModelDeviceSettings.Configuration.SelectedTemplateValue = actTemplate;
            }
            catch (Exception ex)
            {
                System.Windows.Application.Current.MainWindow.Cursor = null;
                System.Windows.MessageBox.Show(ex.Message);;
            }
        }

        /// <summary>
        /// Passes the chosen range to the model. ReadModel uses this when a battery change has no
        /// date callback.
        /// </summary>
        public void SetTempRange(string tempRange)
        {
            _model.SetTempRange(tempRange);
        }
        
    }
}
