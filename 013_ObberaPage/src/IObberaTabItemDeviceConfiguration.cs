namespace Obbera.Page
{
    /// <summary>
    /// Marks the device configuration tab of a configuration page (name, comments, display).
    /// </summary>
    public interface IObberaTabItemDeviceConfiguration
    {
    }
}
