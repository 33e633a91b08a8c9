/*
 * Discovers pages in ObberaPage*.dll assemblies in the folder of its own assembly and creates each
 * concrete WeltaVia subclass. LoadPages drives the scan and passes each type to
 * InstantiateAndAddPageToCategory, which files initialized pages into the caller's category
 * dictionary. Failures are logged and shown in a message box, per type or per assembly, and the
 * scan continues. Afterwards ShowCategory displays a category's first page, and Page finds a page
 * by name across all categories for pages holding this manager.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using SydaTia;
using Obbera.Model;

namespace Obbera.Page
{
    /// <summary>
    /// Class to manage the pages
    /// </summary>
    public class PageManager
    {
        #region Fields

        // categories of the software
        private Dictionary<CategoryName, Category> mCategories;

        // current category
        private CategoryName currentCategory;

        #endregion

        #region NotifyProperties

        /// <summary>
        /// The dictionary handed to the constructor is stored as is, so the caller and this class
        /// share the same Category objects.
        /// </summary>
        protected Dictionary<CategoryName, Category> Categories
        {
            get { return mCategories; }
        }

        /// <summary>
        /// Starts as System and is changed only by ShowCategory.
        /// </summary>
        public CategoryName CurrentCategory
        {
            get { return currentCategory; }
            private set { currentCategory = value; }
        }

        #endregion

        #region Private Fields

        private ILog Logger = LogManager.GetLogger(typeof(ModelManager).FullName);

        #endregion


        /// <summary>
        /// The dictionary must already hold a Category for every CategoryName a page can report. A
        /// missing one makes the lookup in InstantiateAndAddPageToCategory throw, which is reported
        /// for that type, and the page is dropped.
        /// </summary>
        public PageManager(Dictionary<CategoryName, Category> allCategories)
        {
            NValidate.Framework.Demand.That(allCategories, "allCategories").IsNotNull();
            mCategories = allCategories;
            CurrentCategory = CategoryName.System;
        }


        /// <summary>
        /// Scans the folder of this assembly for ObberaPage*.dll, creates every concrete type
        /// derived from WeltaVia, and files it under its category; earlier pages are cleared first,
        /// so calling again reloads everything.
        /// </summary>
        public void LoadPages(Dictionary<Type, ModelBase> models, Frame frame)
        {
            NValidate.Framework.Demand.That(models, "models").IsNotNull();
            NValidate.Framework.Demand.That(frame, "frame").IsNotNull();

            // Empties the existing Category objects instead of replacing them, so a repeated call
            // does not keep old pages alongside the new ones.
            ClearCategories();

            #region Load plugable assemblies

            // GetFiles with a pattern searches only the top folder, so page assemblies in
            // subfolders are not found.
            var dllFileInfo = new FileInfo(this.GetType().Assembly.Location);
            var dir = new DirectoryInfo(dllFileInfo.DirectoryName);
            foreach (FileInfo file in dir.GetFiles("ObberaPage*.dll"))
            {
                Type[] types = null;
                // Loading sits outside the try blocks, so a file that cannot be loaded ends the
                // scan with an exception passed to the caller.
                Assembly assembly = Assembly.LoadFrom(file.FullName);
                
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // Each loader exception gets its own log entry and message box.
                    foreach (Exception exception in ex.LoaderExceptions)
                    {
                        ShowException(exception);
                    }
                }

                try
                {
                    foreach (Type type in types)
                    {
                        // A try block for each type lets one failing page be reported while the
                        // remaining types still load.
                        try
                        {
                            Logger.Info("processing " + type.ToString());

                            // Activator cannot create abstract types, so they are skipped before
                            // the base class search.
                            if (type.IsAbstract)
                            {
                                continue;
                            }
                            else
                            {
                                Logger.Info("is not abstract");
                            }
                            // The base class is matched by its full name rather than by reference,
                            // so it matches even when WeltaVia is loaded from another copy of the
                            // assembly.
                            for (Type baseType = type.BaseType; baseType != null;
                                 baseType = baseType.BaseType)
                            {
                                // For non-generic types, Type.ToString returns the name with its
                                // namespace; break stops after the first match so the page is
                                // created only once.
                                if (baseType.ToString().Equals("Obbera.Page.WeltaVia"))
                                {
                                    Logger.Info("is derived from WeltaVia");
                                    InstantiateAndAddPageToCategory(models, frame, type);
                                    break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowException(ex, type);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowException(ex);
                }
            }
            #endregion
        }

        /// <summary>
        /// Creates the page with its parameterless constructor and gives it localization and models
        /// before Init, so Init can use them. PageManager and NavService are set only after Init
        /// returns true, so Init cannot rely on them. A page whose IsAbstract property is true, or
        /// whose Init returns false, is created but never filed.
        /// </summary>
        private void InstantiateAndAddPageToCategory(Dictionary<Type, ModelBase> models, Frame frame, Type pageType)
        {
            NValidate.Framework.Demand.That(models, "models").IsNotNull();
            NValidate.Framework.Demand.That(frame, "frame").IsNotNull();
            NValidate.Framework.Demand.That(pageType, "pageType").IsNotNull();

            WeltaVia page = (WeltaVia)Activator.CreateInstance(pageType);
            page.LocalizeControls();
            page.AllModels = models;
            if (!page.IsAbstract)
            {
                if (page.Init())
                {
                    page.PageManager = this;
                    page.NavService = frame.NavigationService;
                    mCategories[page.CategoryName].Add(page);
                }
            }
        }

        private void ClearCategories()
        {
            foreach (Category category in Categories.Values)
            {
                category.Clear();
            }
        }

        /// <summary>
        /// Logs the failure with the type name, then blocks in a modal message box until the user
        /// closes it, once for each failing type.
        /// </summary>
        private void ShowException(Exception ex, Type page)
        {
            NValidate.Framework.Demand.That(ex, "ex").IsNotNull();
            NValidate.Framework.Demand.That(page, "page").IsNotNull();
            Logger.Error("problem at " + page.ToString() + ": ");
            Logger.Error(SydaTia.Format.Exception(ex));
            String message = String.Format("problem at " + page.ToString() + ": ");
            message = message + SydaTia.Format.Exception(ex);
            MessageBox.Show(message);
        }

        private void ShowException(Exception ex)
        {
            NValidate.Framework.Demand.That(ex, "ex").IsNotNull();
            Logger.Error(SydaTia.Format.Exception(ex));
            String message = SydaTia.Format.Exception(ex);
            MessageBox.Show(message, "Exc");
        }

        /// <summary>
        /// Shows the categories's first page
        /// </summary>
        /// <param name="category"></param>
        public void ShowCategory(CategoryName category)
        {
            CurrentCategory = category;
            Categories[CurrentCategory].GetFirstPage().Show();
        }

        /// <summary>
        /// returns the predefined page
        /// </summary>
        /// <param name="name"></param>
        /// <returns>the predefined page</returns>
        public WeltaVia Page(String name)
        {
            // Returns the first match in dictionary enumeration order, which Dictionary does not
            // define, so duplicate names across categories have no fixed winner; when nothing
            // matches, the miss is logged and null is returned.
            NValidate.Framework.Demand.That(name, "name").IsNotNullOrEmpty();

            foreach (Category category in Categories.Values)
            {
                WeltaVia page = category.Page(name);
                if (page != null)
                {
                    return page;
                }
            }
            Logger.Info("page " + name + " was not found");
            return null;
        }
    }
}
