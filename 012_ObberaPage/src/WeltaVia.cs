using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;

using SydaTia;
using Obbera.Model;
using System.Windows.Navigation;
using System.Windows;
using NValidate.Framework;
using GalteDor;
using log4net;

namespace Obbera.Page
{
    /// <summary>
    /// a page
    /// </summary>
    public class WeltaVia : System.Windows.Controls.Page
    {
        //members
        protected ILog Logger;

        private System.Resources.ResourceManager resourceManager;
        private PageManager pageManager;
        private Dictionary<Type, ModelBase> m_models;
        private Category mCategory;
        private ObberaTabButton pageButton;
        private NavigationService mNavService = null;

        //Properties
        public System.Resources.ResourceManager ResManager
        {
            get { return this.resourceManager; }
            set { this.resourceManager = value; }
        }

        public PageManager PageManager
        {
            get { return pageManager; }
            set { pageManager = value; }
        }

        /// <summary>
        /// nonlocalized pagename. Overwrite this
        /// </summary>
        public virtual string PageName
        {
            get { return "Default"; }
        }

        /// <summary>
        /// localized pagename. Gets localized pagename from resources. Overwrite NonlocalizedName when using another method
        /// </summary>
        public virtual string LocalizedName
        {
            // Resource keys follow the pattern PageName + ".ModuleName", e.g. "Status.ModuleName".
            get { return Localize.GetText(ResManager, PageName + ".ModuleName"); }
        }

        public virtual Dictionary<Type, ModelBase> AllModels
        {
            get { return m_models; }
            set { m_models = value; }
        }

        /// <summary>
        /// category table
        /// </summary>
        public virtual CategoryName CategoryName
        {
            get { return CategoryName.System; }
        }

        /// <summary>
        /// category of page
        /// </summary>
        public Category Category
        {
            get { return mCategory; }
            set { mCategory = value; }
        }

        public ObberaTabButton PageButton
        {
            get
            {
                if (pageButton == null)
                {
                    pageButton = new ObberaTabButton();
                    pageButton.Tag = this;
                    // The caption is taken once on first access, so later language changes do not
                    // update an existing button.
                    pageButton.Content = LocalizedName;

                    pageButton.Click += new System.Windows.RoutedEventHandler(pageButton_Click);
                }
                return pageButton;
            }
        }

        public NavigationService NavService
        {
            get { return mNavService; }
            set { mNavService = value; }
        }

        public ModelBase Model
        {
            get
            {
                // AllModels must be assigned before this is read, otherwise the loop throws. Only
                // an exact key match counts, not a derived type.
                foreach (KeyValuePair<Type, ModelBase> pair in this.AllModels)
                {
                    if ((ModelType != null)
                        && (pair.Key == ModelType))
                    {
                        return pair.Value;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// the type from the model the page depends on
        /// should return a type which is assignable to ModelBase
        /// </summary>
        protected virtual Type ModelType
        {
            get { return null; }
        }

        //ctor/dtor
        public WeltaVia()
        {
            //initialize logger
            Logger = log4net.LogManager.GetLogger(this.GetType().FullName);
            //the manager uses the assembly name
            string assemblyFullName = this.GetType().Assembly.FullName;
            // An assembly full name such as "Foo, Version=..., Culture=..." yields "Foo", giving
            // the resource base name "Obbera.Page.Foo".
            string assemblyName = assemblyFullName.Substring(0, assemblyFullName.IndexOf(',')).Trim();
            //and the namespace prefix to get the ResourceManager
            string resourceBaseName = "Obbera.Page." + assemblyName;
            resourceManager = new System.Resources.ResourceManager(resourceBaseName, this.GetType().Assembly);
            //Setup background image
            ImageBrush brush = new ImageBrush();
            brush.ViewportUnits = BrushMappingMode.Absolute;
            brush.TileMode = TileMode.Tile;
            brush.AlignmentX = System.Windows.Media.AlignmentX.Left;
            brush.AlignmentY = System.Windows.Media.AlignmentY.Top;
            // Tiles are 150 by 50 device-independent units from the top left; the brush has no
            // image source set here.
            brush.Viewport = new Rect(0, 0, 150, 50);
            this.Background = brush;
        }

        /// <summary>
        /// this routine will be called when a page will be shown for the first time
        /// and after alle controls got their's models assigned to
        /// </summary>
        /// <returns>true if page is now able to be shown, otherwise false</returns>
        public virtual bool Init()
        {
            // Pages without a model type are always ready; with one, they are ready only when a
            // matching model is registered.
            if (this.ModelType != null)
            {
                if (Model != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// shows single page
        /// </summary>
        public virtual void Show()
        {
            if (NavService != null)
            {
                this.VerticalAlignment = VerticalAlignment.Stretch;
                this.HorizontalAlignment = HorizontalAlignment.Stretch;
                // Category must be set before Show, since Category.Show is called without a null
                // check and throws if this page is not in it.
                NavService.Navigate(this);

                // If NavService is null the call does nothing at all, with no error.
                ShowsNavigationUI = false;
                //the category has to show it self
                //the page gets its page button activated (checked)
                //and when the whole category is shown, it makes all PageButtons visible it can find in ItsPages
                Category.Show(this);
                IconView(false);
            }
        }

        public virtual void Preview(NavigationService naviService)
        {
            Demand.That(naviService, "naviService").IsNotNull();
            naviService.Navigate(this);
            // A preview is centered and uses icon view, unlike Show which stretches and disables
            // it.
            VerticalAlignment = VerticalAlignment.Center;
            HorizontalAlignment = HorizontalAlignment.Center;
            IconView(true);
        }

        protected virtual void IconView(bool enable)
        {

        }

        /// <summary>
        /// localizes a single page
        /// </summary>
        public virtual void LocalizeControls()
        {
            if (Content != null)
            {
                Localize.FillWPFControls(Content, ResManager);
            }
            else
            {
                //do nothing
            }
        }

        protected IList<T> FindModels<T>()
        {
            IList<T> foundModels = new List<T>();
            foreach (object model in AllModels.Values)
            {
                // Only strict subclasses of T are found; a model whose type is exactly T is
                // skipped.
                if (model.GetType().IsSubclassOf(typeof(T)))
                {
                    foundModels.Add((T)model);
                    Logger.Info(typeof(T).ToString() + model.GetType().ToString() + " found");
                }
            }

            return foundModels;
        }

        public virtual bool IsAbstract
        {
            get { return true; }
        }

        //event handler
        private void pageButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Show();
        }
    }
}
