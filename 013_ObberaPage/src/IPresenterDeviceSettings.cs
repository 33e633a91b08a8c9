/*
 * Presenter contract for the device-settings page. The view forwards user actions to it, such as
 * measuring control, memory handling, templates, unit and limit changes, device connection and
 * password checks. ReadModel and IsCorrectPassword report their outcome as a bool.
 */
using SydaTia;

namespace Obbera.Page
{
    public interface IPresenterDeviceSettings : IPresenter
    {
        void ClearMem();
        void SaveLoggerData();
        bool ReadModel();
        void DeviceDisconnected();
        void StopMeasuring();
        void StartMeasuring();

        void StopCondition_Checked();
        void StartCondition_Checked();

        void EditForumula();

        void StoreTemplate();
        void DeleteTemplate();
        void TemplateSelectionChanged();

        void RefreshConnectedDevicesList();

		void Connection(VMInfoLogger model);

        void RecalculateTemperatureLimits(int checkedIndex);

        void UpdateHumUnits(int checkedIndex, bool initializeAndReset);

        bool IsCorrectPassword(string password);

        void OnMeasIntervalChanged();
	}
}
