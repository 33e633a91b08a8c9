/*
 * A WPF page in the Analyze category that starts imports of logger data and lists each import in a
 * history tab. The constructor builds the start tab's content, and Init collects the import/export
 * models and registers the page with the AnalyseModule singleton. SetPresenter must run before
 * StartNewImport, because it stores the presenter that every new history item is handed to.
 * StartNewImport may first ask for a protocol, then shows the history tab, puts a new
 * ImportHistoryItem at the top of the list and starts it. Unloading the page selects the first tab
 * again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using SydaTia;
using Obbera.Model;

namespace Obbera.Page
{
    /// <summary>
    /// Interaction logic for ObberaPageImport.xaml
    /// </summary>
    public partial class ObberaPageImport : ObberaPageNeedsLogger, IObberaPageImport
    {
        #region Fields

        /// <summary>
        /// Set only by SetPresenter; StartNewImport dereferences it, so an import before
        /// SetPresenter throws.
        /// </summary>
        IPresenterAnalyse _presenter;
        private ObberaTabItemImport _obberaTabItemImport;
        /// <summary>
        /// Filled by Init. GetModel picks from this list by file extension when an import starts.
        /// </summary>
        private IList<Obbera.Model.ModelIEBase> mIEModels;

        #endregion

        #region MVC

        Guid _id;

        #endregion

        #region ObberaTabPage Implementation

        public override CategoryName CategoryName
        {
            get { return CategoryName.Analyze; }
        }

        public override string PageName
        {
            get { return "Import"; }
        }

        internal IList<Obbera.Model.ModelIEBase> MIEModels
        {
            get { return mIEModels; }
        }

        public ObberaPageImport()
        {
            InitializeComponent();
            _id = Guid.NewGuid();
            // The start tab's content gets this page and the start tab item, so it can work with
            // both.
            _obberaTabItemImport 
                  = new ObberaTabItemImport(this, ObberaTabItemStartImport, ResManager);

            ObberaTabItemStartImport.Content = _obberaTabItemImport;
            // The history tab stays hidden until the first import makes it visible.
            ObberaTabItemImportHistory.Visibility = Visibility.Hidden;
        }

        public override bool Init()
        {
            if (base.Init())
            {
                // Without any ModelIEBase the page cannot resolve an import format, so Init
                // reports failure and the page is not registered with AnalyseModule.
                mIEModels = this.FindModels<ModelIEBase>();

                if (mIEModels.Count == 0)
                {
                    return false;
                }

                AnalyseModule.GetInstance().SetView(this);

                return true;
            }

            return false;
        }

        protected override void OnDeviceDisconnected()
        {
        }

        #endregion


        
        public void StartNewImport(string fileExtension, string fileName)
        {
            // Only device type "obbera 580" asks for a protocol. Other devices go straight to
            // the import.
            if ("obbera 580" == ContextInfo.GetInstance().DeviceType)
            {
                int nrOfProtocols = this.LoggerModel.GetNumberOfProtocols();
                if (nrOfProtocols == 0)
                {
                    MessageBox.Show(Localize.GetText("NoDataAvailable"));
                    return;
                }

                ProtocolsDialog dlg = new ProtocolsDialog();
                
                // Entries are numbered from 1 for display, while the combo index is zero-based.
                // With 3 protocols the list reads "Protocol 1" to "Protocol 3", and picking
                // "Protocol 2" stores ProtocolIndex 1.
                for (int i = 0; i < nrOfProtocols; i++)
                {
                    Console.WriteLine(i);
                    dlg.ComboBoxProtocols.Items.Add(
                                        Localize.GetText("Protocol") + " " + (i + 1));
                }
                dlg.ComboBoxProtocols.SelectedIndex = 0;

                Nullable<bool> protocolDlgResult = dlg.ShowDialog();
                if (protocolDlgResult == true)
                {
                    this.LoggerModel.ProtocolIndex = dlg.ComboBoxProtocols.SelectedIndex;
                }
                else
                {
                    // A cancelled or closed dialog leaves ProtocolIndex unchanged and starts no
                    // import.
                    return;
                }
            }

            // Switches to the second tab so the user sees the import as it runs.
            this.ObberaTabControlPageImport.SelectedIndex = 1;
            this.ObberaTabItemImportHistory.Visibility = Visibility.Visible;

            ModelIEBase importModel = ModelIEBase.GetModel(this.MIEModels, fileExtension);

            ImportHistoryItem import = new ImportHistoryItem(this.LoggerModel,
                                        importModel, fileName, ResManager);
            // Inserting at index 0 keeps the newest import at the top of the history.
            HistoryList.Children.Insert(0, import);

            // The presenter gets the item before StartImport runs, so it is already tracking the
            // item when the import begins.
            _presenter.AddImportHistoryItemView(import);

            import.StartImport(importModel, fileName);
        }

        #region Event-Handling

        private void ObberaPageImport_Unloaded(object sender, RoutedEventArgs e)
        {
            this.ObberaTabControlPageImport.SelectedIndex = 0;
        }

        #endregion





        #region MVC

        public override bool IsAbstract
        {
            get { return false; }
        }

        /// <summary>
        /// Binds the given Model to this view.
        /// Simply assigns the given Model to the DataContext. WPF does the rest.
        /// </summary>
        /// <param name="model"></param>
        public void SetModel(IViewModel model)
        {
            this.DataContext = model;
        }

        public void SetPresenter(IPresenter presenter)
        {
            _presenter = (IPresenterAnalyse)presenter;
            // The start tab's view is handed to the presenter as soon as the presenter is known.
            // The cast throws if the presenter is not an IPresenterAnalyse.
            _presenter.AddObberaTabItemImportView(_obberaTabItemImport);
        }

        public Guid ID
        {
            get { return _id; }
        }

        public void SetCursor(Cursor cursor)
        {
            this.Cursor = cursor;
        }
        #endregion



    }
}
