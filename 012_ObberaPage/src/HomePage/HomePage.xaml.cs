/*
 * Hosts the home screen, where four shortcut buttons each carry a target page in their Tag.
 * Hovering over a button previews that page in FramePreview with a grow-and-fade-in animation,
 * clicking it shows the page, and moving off returns the preview frame to an InnerHomePage. Init
 * registers the page with HomeModule, and its presenter then supplies the view model through
 * SetModel and itself through SetPresenter. The targets are resolved by name through PageManager,
 * so AddShortcuts only works once LoadPages has set PageManager and filed the target pages.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Obbera.Page;
using SydaTia;
using Obbera.Model;
using System.Windows.Media.Animation;

using System.Windows.Media;
using System.Resources;


namespace Obbera.Page.HomePage
{
    /// <summary>
    /// Interaction logic for HomePage.xaml
    /// </summary>
    public partial class HomePage : WeltaVia, IHomePage
    {
        InnerHomePage _innerHomepage;

        private Frame appFrame;
        public override string PageName { get { return "Homepage"; } }
        public override string LocalizedName
        {
            get
            {
                return Localize.GetText("ButtonHome");
            }
        }
        public override CategoryName CategoryName
        {
            get
            {
                return CategoryName.System;
            }
        }
        public System.Windows.Controls.Frame AppFrame
        {
            get { return appFrame; }
            set { appFrame = value; }
        }

        public override bool IsAbstract
        {
            get { return false; }
        }

        /// <summary>
        /// Runs while PageManager is loading pages, before it sets PageManager and NavService.
        /// Registering with HomeModule here sets DataContext to the VMHome, and the base result
        /// decides whether the page is filed at all.
        /// </summary>
        public override bool Init()
        {
            bool result =  base.Init();
            HomeModule.GetInstance().SetView(this);
            return result;
        }

        public override void Show()
        {
            base.Show();
            this.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            this.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
        }

        PreviewAnimation previewAnimation;

        /// <summary>
        /// Class which animates the preview frame
        /// </summary>
        class PreviewAnimation
        {
            System.Windows.Controls.Grid ContainerGrid;
            DoubleAnimation widthAnimation = new DoubleAnimation();
            DoubleAnimation heightAnimation = new DoubleAnimation();
            DoubleAnimation opacityAnimation = new DoubleAnimation();
            Viewbox AnimatedViewbox;

            internal PreviewAnimation(System.Windows.Controls.Viewbox viewbox, System.Windows.Controls.Grid grid)
            {
                AnimatedViewbox = viewbox;
                ContainerGrid = grid;
            }

            /// <summary>
            /// Each call restarts all three animations from zero over 0.3 seconds. The viewbox
            /// grows to the grid's current Width and Height and fades from transparent to opaque,
            /// and calling again during a run starts it over.
            /// </summary>
            internal void DoAnimate()
            {
                widthAnimation.From = heightAnimation.From = opacityAnimation.From = 0.0;
                widthAnimation.Duration = heightAnimation.Duration = opacityAnimation.Duration = new Duration(TimeSpan.Parse("0:0:0.3"));
                widthAnimation.To = ContainerGrid.Width;
                heightAnimation.To = ContainerGrid.Height;
                opacityAnimation.To = 1.0;
                AnimatedViewbox.BeginAnimation(WidthProperty, widthAnimation);
                AnimatedViewbox.BeginAnimation(HeightProperty, heightAnimation);
                AnimatedViewbox.BeginAnimation(OpacityProperty, opacityAnimation);
            }
        }

  
   
        public HomePage()
        {
            InitializeComponent();
            // The animation keeps references to the named XAML elements, so it can only be built
            // after InitializeComponent.
            this.previewAnimation = new PreviewAnimation(this.PreviewViewBox, this.CanvasPreview);
        }

        /// <summary>
        /// Resolves each target page by name and stores it in the button's Tag; a missing name
        /// throws PageNotFoundException, and buttons attached before it keep their pages.
        /// </summary>
        public void AddShortcuts()
        {
            AttachPage(ButtonDeviceConnect, "ConnectDevice");
            AttachPage(ButtonSettingsStatus, "Status");
            AttachPage(ButtonAnalyzeImport, "Import");
            AttachPage(ButtonDeviceSettings, "Configuration");
        }

        private void AttachPage(GalteDor.ObberaMainPageButton button, String pageName)
        {
            WeltaVia page = this.PageManager.Page(pageName);
            if (page != null)
            {
                button.Tag = page;
            }
            else
            {
                throw new PageNotFoundException(pageName);
            }
        }

        /// <summary>
        /// A button without a Tag does nothing; otherwise the target page renders its preview into
        /// FramePreview and the viewbox animation restarts.
        /// </summary>
        private void button_MouseEnter(object sender, RoutedEventArgs e)
        {
            if (((System.Windows.Controls.Button)sender).Tag == null)
                return;

            ((WeltaVia)((System.Windows.Controls.Button)sender).Tag).Preview(FramePreview.NavigationService);
            this.previewAnimation.DoAnimate();

        }


        private void button_Click(object sender, RoutedEventArgs e)
        {
            if (sender != null && ((System.Windows.Controls.Button)sender).Tag != null)
            {
                ((WeltaVia)((System.Windows.Controls.Button)sender).Tag).Show();
            }
        }

        /// <summary>
        /// Creates the inner page the first time it is needed, copying the DataContext once, and
        /// navigates the preview frame back to it.
        /// </summary>
        private void buttonAll_MouseLeave(object sender, RoutedEventArgs e)
        {
            if (_innerHomepage == null)
            {
                _innerHomepage = new InnerHomePage();
                _innerHomepage.DataContext = this.DataContext;
            }
            // set original image
            FramePreview.NavigationService.Navigate(_innerHomepage);
        }

        /// <summary>
        /// Shows the inner home page in the preview frame when the page loads; the inner page
        /// copies whatever DataContext is set at that moment and does not follow later changes.
        /// </summary>
        private void HomePage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_innerHomepage == null)
                {
                    _innerHomepage = new InnerHomePage();
                    _innerHomepage.DataContext = this.DataContext;
                }

                FramePreview.NavigationService.Navigate(_innerHomepage);
            }

            catch (Exception)
            {
                throw;
            }
            
        }
        #region IView Members

        /// <summary>
        /// Called by PresenterHome with its VMHome, which becomes the DataContext for this page's
        /// bindings.
        /// </summary>
        public void SetModel(IViewModel model)
        {
            this.DataContext = model;
        }

        IPresenterHome _presenter;

        /// <summary>
        /// Throws InvalidCastException if the presenter does not implement IPresenterHome.
        /// </summary>
        public void SetPresenter(IPresenter presenter)
        {
            _presenter = (IPresenterHome)presenter;
        }

        #endregion

      
    }
}
