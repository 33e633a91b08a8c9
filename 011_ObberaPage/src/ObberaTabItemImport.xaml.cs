/*
 * Code-behind for an import tab. The constructor embeds a logger-status control and loads an icon.
 * SetModel and SetPresenter pass the view model and presenter to both this view and that control.
 * Every event handler forwards to the presenter, so SetPresenter must run before the tab loads or
 * any button or text change fires.
 */
using System;
using System.Resources;
using System.Windows;
using System.Windows.Media.Imaging;
using SydaTia;
using Obbera.Page.Graph;
using GalteDor;

namespace Obbera.Page
{
	public partial class ObberaTabItemImport : ObberaPageTabItem, IObberaTabItemImport
	{
		private IPresenterAnalyse _presenter;
		private ObberaPageImport MyContainingPage { get { return (ObberaPageImport)ContainingPage; } }

		private string[] DoubleLabelsImportTimestamp =
		{
			Localize.GetText("All"),
			Localize.GetText("FromTimestamp")
		};

		ResourceManager IObberaTabItemImport.ResManager { get { return base.ResManager; } }
		public bool IsAbstract { get { return false; } }

		private Guid _id;
		public Guid ID { get { return _id; } }

		private ObberaUserControlDisplayLoggerStatus UserControlDisplayLoggerStatus;

		public ObberaTabItemImport(ObberaPageImport containingPage, ObberaTabItem containingItem, ResourceManager rm):base(containingPage,containingItem,rm)
		{
			InitializeComponent();
			UserControlDisplayLoggerStatus = new ObberaUserControlDisplayLoggerStatus();
			GridLoggerStatus.Children.Add(UserControlDisplayLoggerStatus);
			ImageLogger.Margin = new Thickness(20);
			ImageButtonFileOpen.Source = new BitmapImage(new Uri("pack://application:,,,/ComSoft;component/Resources/folder_out.png"));
			
			// Each instance gets a fresh identifier, exposed through ID.
			_id = System.Guid.NewGuid();
		}

		public void SetModel(IViewModel model)
		{
			this.DataContext = model;
			UserControlDisplayLoggerStatus.SetModel(model);
		}

		public void SetPresenter(IPresenter presenter)
		{
			// The cast throws if the presenter does not also implement IPresenterAnalyse.
			_presenter = (IPresenterAnalyse)presenter;
			UserControlDisplayLoggerStatus.SetPresenter(presenter);
		}

		private void ButtonSaveImport_Click(object sender, RoutedEventArgs e)
		{
			// The import starts only when the file-name step reports success. The other import
			// button skips that check.
			if (_presenter.EnterExportFileName())
			{
				_presenter.StartNewImport();
			}
		}
		
		private void ObberaPageTabItem_Loaded(object sender, RoutedEventArgs e)
		{
			_presenter.InitExportFileName();
		}

		private void ObberaButtonImport_Click(object sender, RoutedEventArgs e)
		{
			_presenter.StartNewImport();
		}

		private void TextBoxImportFileName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			_presenter.EnterExportFileNameChanged(); 
		}

	}
}
