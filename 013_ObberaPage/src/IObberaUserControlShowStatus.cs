/*
 * Contract for the status user-control view, which exposes only a settable resource manager.
 */
using SydaTia;
using System.Resources;

namespace Obbera.Page
{
    public interface IObberaUserControlShowStatus : IView
    {
        ResourceManager ResManager
        {
            get;
            set;
        }
    }
}
