/*
 * WPF control that shows one import entry: its file path and a localized progress text. The
 * constructor localizes the control, keeps the models and file name, styles the border and gives
 * the entry a new Guid. SetPresenter has to run before StartImport, because StartImport hands the
 * import to that presenter together with this entry's ID. SetProgress then rewrites the progress
 * text.
 */
namespace Obbera.Page
{
  using SydaTia;
  using Obbera.Model;
  using System;
  using System.Resources;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media;

  /// <summary>
  /// Interaction logic for ImportHistoryItem.xaml
  /// </summary>
  public partial class ImportHistoryItem : UserControl, IImportHistoryItem, IView
  {
    /// <summary>
    /// Static, so it is shared by every instance, and each constructor overwrites it with its own
    /// rm.
    /// </summary>
    private static ResourceManager mResourceManager;

    private ModelLogger mLoggerModel;
    private ModelIEBase mExportModel;

    private string mFileName;

    protected log4net.ILog Logger;

    private IPresenterAnalyse _presenter;
    private Guid _id;

    /// <summary>
    /// Constructor
    /// </summary>
    public ImportHistoryItem(ModelLogger loggerModel, ModelIEBase exportModel, string fileName, ResourceManager rm)
    {
      this.InitializeComponent();

      Localize.FillWPFControls(this, rm);

      Logger = log4net.LogManager.GetLogger(GetType().FullName);

      mResourceManager = rm;

      mFileName = fileName;

      mLoggerModel = loggerModel;
      mExportModel = exportModel;

      Name = "ObberaBorderStartCondition";
      Margin = new Thickness(10, 10, 10, 0);
      Padding = new Thickness(5);
      Background = (Brush)TryFindResource("BorderPageColor");
      BorderBrush = (Brush)TryFindResource("BorderForeColor");
      // A new Guid per instance; StartImport passes it to the presenter through ID.
      _id = Guid.NewGuid();
      
    }

    public bool IsAbstract
    {
      get { return false; }
    }

    public void StartImport(ModelIEBase importModel, string fileName)
    {
      Logger.Debug("entering StartImport()");

      // Makes the progress label visible before the import begins.
      SetActive();

      LabelImportPath.Content = mFileName;

      Logger.Info("Starting import to " + mFileName);

      // Passes the file name stored by the constructor; the fileName argument of this method does
      // not reach the presenter.
      _presenter.StartImport(importModel, mFileName, ID);
      Logger.Debug("leaving StartImport()");
    }

    ///<summary>
    /// Set import to active state
    ///</summary>
    public void SetActive()
    {
      LabelImportProgressText.Visibility = Visibility.Visible;
    }

    ///<summary>
    /// Fill the progressview
    ///</summary>
    ///<param name="current">current percent</param>
    public void SetProgress(int current, int max)
    {
      // Each "_X_" in the localized text becomes current and each "_N_" becomes max.
      this.LabelImportProgressText.Content = Localize.GetText(mResourceManager, "LabelImportProgressText").Replace("_X_", current.ToString()).Replace("_N_", max.ToString());
    }

    public Guid ID
    {
      get
      {

        return _id;
      }
    }

    public void SetModel(IViewModel model)
    {
      DataContext = model;
    }

    public void SetPresenter(IPresenter presenter)
    {
      // The cast throws an InvalidCastException if the presenter does not implement
      // IPresenterAnalyse.
      _presenter = (IPresenterAnalyse)presenter;
    }
  }
}
