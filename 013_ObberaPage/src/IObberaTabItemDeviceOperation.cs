namespace Obbera.Page
{
    /// <summary>
    /// Marks the operation tab of a configuration page (start and stop condition, interval, channels).
    /// </summary>
    public interface IObberaTabItemDeviceOperation
    {
    }
}
