/*
 * Connects the home view to a new VMHome. The constructor makes the VMHome the view's model,
 * registers itself with the view, and then fills the four button texts from the view's ResManager.
 */
#region

using System.Windows;
using System.Windows.Controls;
using SydaTia;
using Obbera.Model;
#endregion

namespace Obbera.Page
{
    public class PresenterHome : IPresenterHome
    {

        VMHome _vmHome;
        IHomePage _viewHomePage;
        

        public PresenterHome(IHomePage viewHome)
        {
            _vmHome = new VMHome();
            _viewHomePage = viewHome;
            _viewHomePage.SetModel(_vmHome);
            _viewHomePage.SetPresenter(this);

           
            Localizations();
            
        }
        /// <summary>
        /// Each VMHome setter calls OnPropertyChanged, so bound buttons update even though the
        /// texts arrive after SetModel.
        /// </summary>
        private void Localizations()
        {
            _vmHome.ButtonDeviceConnectText = Localize.GetText(_viewHomePage.ResManager, "ButtonDeviceConnect");
            _vmHome.ButtonAnalyzeImportText = Localize.GetText(_viewHomePage.ResManager, "ButtonAnalyzeImport");
            _vmHome.ButtonSettingsStatusText = Localize.GetText(_viewHomePage.ResManager, "ButtonSettingsStatus");
            _vmHome.ButtonDeviceSettingsText = Localize.GetText(_viewHomePage.ResManager, "ButtonDeviceSettings");
            
            
        }
    }
}
