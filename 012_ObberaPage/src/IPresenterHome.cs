using SydaTia;

namespace Obbera.Page
{
    /// <summary>
    /// The presenter of the home page.
    /// </summary>
    public interface IPresenterHome : IPresenter
    {
    }
}
