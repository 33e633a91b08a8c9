/*
 * Contract for the connect-device view, which exposes a read-only resource manager.
 */
using System.Resources;
using SydaTia;

namespace Obbera.Page
{
    public interface IObberaPageConnectDevice : IView
    {
        ResourceManager ResManager
        {
            get;
        }
    }
}
