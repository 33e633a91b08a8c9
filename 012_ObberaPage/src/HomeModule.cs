/*
 * Holds one lazily created HomeModule that links the home page view to a new PresenterHome;
 * HomePage.Init passes itself to SetView, which builds that presenter.
 */
using SydaTia;
using Obbera.Model;
namespace Obbera.Page
{
    public class HomeModule
    {
        private static HomeModule _instance;
        private IHomePage _homePage;
        private PresenterHome _presenter;

        private HomeModule()
        {
           
        }

        public static HomeModule GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            _instance = new HomeModule();
            return _instance;
        }

        /// <summary>
        /// A view that does not implement IHomePage is ignored, but an earlier stored page still
        /// gets a fresh presenter on every call.
        /// </summary>
        public void SetView(IView view)
        {
            if (view is IHomePage)
            {
                _homePage = view as IHomePage;
            }
            if (_homePage != null)
            {
                _presenter = new PresenterHome(_homePage );
            }
        }
    }
}
