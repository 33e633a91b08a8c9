/*
 * Host view that receives and shows a configuration page view.
 */
namespace Obbera.Page
{
    public interface IObberaPageConfigurationFrame: SydaTia.IView
    {
        void SetView(IObberaPageConfiguration view);
    }
}
