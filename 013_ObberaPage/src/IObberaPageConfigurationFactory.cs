/*
 * Creates the configuration page view matching a given logger family string.
 */
namespace Obbera.Page
{
    public interface IObberaPageConfigurationFactory
    {
        IObberaPageConfiguration GetView(string loggerFamily);
    }
}
