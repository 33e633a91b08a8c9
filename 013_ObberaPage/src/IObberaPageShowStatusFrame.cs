/*
 * Host view that receives and shows a status page view.
 */
namespace Obbera.Page
{
    public interface IObberaPageShowStatusFrame : SydaTia.IView
    {
        void SetView(IObberaPageShowStatus view);
    }
}
