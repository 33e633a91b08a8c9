using SydaTia;
using Obbera.Model;


namespace Obbera.Page
{
	/// <summary>
	/// Module for Logger Settings
	/// DeviceSettings = Logger Settings
	/// </summary>
	public class DeviceSettingsModule
	{
		private static DeviceSettingsModule _instance;
		private IObberaPageShowStatusFrame _statusFrame;
		private IObberaPageConfigurationFrame _configurationFrame;
		private IObberaPageConnectDevice _connectDevice;

		private DeviceSettingsModule()
		{
			// nop
		}

		/// <summary>
		/// Lazy singleton without locking; it is meant to be called from the UI thread.
		/// </summary>
		public static DeviceSettingsModule GetInstance()
		{
			if (_instance == null)
			{
				_instance = new DeviceSettingsModule();
			}

			return _instance;
		}

		/// <summary>
		/// Each view fills one of three slots. A view matching none is ignored, and a later view of
		/// the same kind replaces the earlier one.
		/// </summary>
		public void SetView(IView view)
		{

            if (view is IObberaPageShowStatusFrame)
            {
                _statusFrame = view as IObberaPageShowStatusFrame;
			}
            else if (view is IObberaPageConfigurationFrame)
            {
                _configurationFrame = view as IObberaPageConfigurationFrame;
			}
            else if (view is IObberaPageConnectDevice)
            {
                _connectDevice = view as IObberaPageConnectDevice;
			}

            // The presenter is created only once all three views are present, and again on every
            // later SetView after that. The connect page must derive from WeltaVia for the
            // model cast.
            if (_statusFrame != null && _configurationFrame != null && _connectDevice != null)
			{
                new PresenterDeviceSettings(_statusFrame, new ObberaPageShowStatusFactory(), _configurationFrame, new ObberaPageConfigurationFactory(), _connectDevice, (IModelLoggerBase)((WeltaVia)_connectDevice).Model);
			}
		}


	}
}
