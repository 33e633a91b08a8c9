/*
 * View contract for a device-family configuration page, with a settable resource manager and a
 * read-only family type.
 */
using System.Resources;

namespace Obbera.Page
{
    public interface IObberaPageConfiguration : SydaTia.IView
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
