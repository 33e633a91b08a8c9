/*
 * View contract for a device-family status page, with a settable resource manager and a read-only
 * family type.
 */
using SydaTia;
using System.Resources;

namespace Obbera.Page
{
    public interface IObberaPageShowStatus : IView
    {
        ResourceManager ResManager
        {
            get;
            set;
        }

        string DeviceFamilyType
        {
            get;
        }
    }
}
