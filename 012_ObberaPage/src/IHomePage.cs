/*
 * Adds the ResourceManager from which PresenterHome reads localized button texts.
 */
using System.Resources;
using SydaTia;

namespace Obbera.Page
{
    public interface IHomePage : IView
    {
        ResourceManager ResManager
        {
            get;
        }
    }
}
