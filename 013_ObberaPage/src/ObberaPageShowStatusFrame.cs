using System.Windows;
using System.Windows.Controls;
using SydaTia;

namespace Obbera.Page
{
    /// <summary>
    /// Interaktionslogik für ObberaPageShowStatusFrame.xaml
    /// </summary>
    public partial class ObberaPageShowStatusFrame : ObberaPageNeedsLogger, IObberaPageShowStatusFrame
    {
        public ObberaPageShowStatusFrame()
        {
            InitializeComponent();
        }

        #region ObberaPage Overrides
        /// <summary>
        /// Gibt an ob diese Seite zum Programm gehört
        /// </summary>
        public override bool IsAbstract
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gibt an, zu welcher Kategorie die Seite gehört.
        /// </summary>
        public override CategoryName CategoryName
        {
            get
            {
                return CategoryName.Device;
            }
        }

        /// <summary>
        /// Gibt den Namen der Seite zurück
        /// </summary>
        public override string PageName
        {
            get
            {
                return @"Status";
            }
        }

        /// <summary>
        /// Wird von der Applikation aufgerufen, sobald die Seite angezeigt werden soll.
        /// </summary>
        public override void Show()
        {
            base.Show();
        }

        /// <summary>
        /// Wird von der Applikation aufgerufen, sobald die Seite erstmalig z.B. nach Programmstart angezeigt werden soll.
        /// </summary>
        public override bool Init()
        {
            // The base initialisation runs first; only then does the page register itself with the
            // settings module, which can then hand it the device view.
            bool result = base.Init();
            DeviceSettingsModule.GetInstance().SetView(this);
            return result;
        }

        /// <summary>
        /// Wird vom Logger aufgerufen, sobald das Gerät abgezogen wird.
        /// </summary>
        protected override void OnDeviceDisconnected()
        {
            //die übergeordnete Methode muss schon mal nicht aufgerufen werden
        }
        #endregion

        #region IObberaPageShowStatuFrame Members

        /// <summary>
        /// Die Datenanbindung für den View von wird im View 
        /// selbst verwaltet, da wir einen Frame als Container nutzen
        /// </summary>
        public void SetModel(IViewModel model)
        {
        }

        public void SetPresenter(IPresenter presenter)
        {
        }

        /// <summary>
        /// Der zugehörige View für den Status ist device
        /// spezifisch und wird geladen und in den Frame geladen
        /// </summary>
        /// <param name="view">Der View der Anzeige für das geladene Gerät des Loggers.</param>
        public void SetView(IObberaPageShowStatus view)
        {
            // Clearing first keeps only one device view in the container, so changing devices
            // never stacks two status views.
            ChildContainer.Children.Clear();
            // The child gets this page's resource manager before it is shown, so it appears in the
            // current language.
            view.ResManager = ResManager;
            // The view must also be a UIElement, otherwise this cast throws.
            ChildContainer.Children.Add((UIElement)view);
        }

        #endregion
    }
}
