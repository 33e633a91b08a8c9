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
		private IObberaPageShowStatusFrame _IObberaPageShowStatusFrame;
		private IObberaPageConfigurationFrame _IObberaPageConfigurationFrame;
		private IObberaPageConnectDevice _IObberaPageConnectDevice;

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
                _IObberaPageShowStatusFrame = view as IObberaPageShowStatusFrame;
			}
            else if (view is IObberaPageConfigurationFrame)
            {
                _IObberaPageConfigurationFrame = view as IObberaPageConfigurationFrame;
			}
            else if (view is IObberaPageConnectDevice)
            {
                _IObberaPageConnectDevice = view as IObberaPageConnectDevice;
			}

            // The presenter is created only once all three views are present, and again on every
            // later SetView after that. The connect page must derive from WeltaVia for the
            // model cast.
            if (_IObberaPageShowStatusFrame != null && _IObberaPageConfigurationFrame != null && _IObberaPageConnectDevice != null)
			{
                new PresenterDeviceSettings(_IObberaPageShowStatusFrame, new ObberaPageShowStatusFactory(), _IObberaPageConfigurationFrame, new ObberaPageConfigurationFactory(), _IObberaPageConnectDevice, (IModelLoggerBase)((WeltaVia)_IObberaPageConnectDevice).Model);
			}
		}


	}
}
