/*
 * Creates the status page view matching a given logger family string.
 */
namespace Obbera.Page
{
    public interface IObberaPageShowStatusFactory
    {
        IObberaPageShowStatus GetView(string loggerFamily);
    }
}
