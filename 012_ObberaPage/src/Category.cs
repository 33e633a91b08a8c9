using System.Collections.Generic;
using System.Xml.XPath;
using System.Windows.Controls;
using System.Windows;

using SydaTia;
using Obbera.Model;
using Obbera.Page;
using NValidate.Framework;
using GalteDor;

namespace Obbera.Page
{
    /// <summary>
    /// represents a combination of a category button and its corresponding list of pages
    /// </summary>
    public class Category
    {
        //fields
        private IList<WeltaVia> mPages;
        private CategoryButton button;
        private CategoryName name;
        private StackPanel mStackPanel;

        //ctor
        public Category(CategoryButton catButton, StackPanel stackPanel)
        {
            // Both are required because Show dereferences the button and the panel without further
            // checks.
            Demand.That(catButton, "catButton").IsNotNull();

            Demand.That(stackPanel, "stackPanel").IsNotNull();

            button = catButton;
            name = catButton.CategoryName;
            mPages = new List<WeltaVia>();
            mStackPanel = stackPanel;
        }

        //methods
        /// <summary>
        /// selects the given page, deselects all other and loads the page list corresponding to the given page
        /// </summary>
        /// <param name="pageActive">page to show</param>
        public void Show(WeltaVia pageActive)
        {
            Demand.That(pageActive, "pageActive").IsNotNull();
            
            // Show throws after the panel is rebuilt if the page is not in this category, so the
            // list is already redrawn when the exception surfaces.
            bool isPageInside = false;

            //clear the list
            mStackPanel.Children.Clear();

            //toggle the button of the category and set it active
            if (button.TaskBar != null)
            {
                // A button outside a task bar keeps its state; only page buttons are toggled then.
                button.TaskBar.ActivateButton(button);
            }
            else
            {
                //do nothing, because the category button is not taskbar
            }

            //now process all pages
            foreach (WeltaVia page in mPages)
            {
                if (page == pageActive)
                {
                    (page.PageButton).IsChecked = true;
                    isPageInside = true;
                }
                else
                {
                    (page.PageButton).IsChecked = false;
                }
               //sytem category override
                if(name != CategoryName.System)  
                {
                    mStackPanel.Children.Add(page.PageButton);
                }
            }

            if (isPageInside == false)
            {
                throw new PageNotFoundException("page " + pageActive.PageName + " was not found in category " + this.name);
            }

        }

        /// <summary>
        /// add page to page list
        /// </summary>
        /// <param name="pageToAdd">page to add</param>
        public void Add(WeltaVia pageToAdd)
        {
            Demand.That(pageToAdd, "pageToAdd").IsNotNull();
            mPages.Add(pageToAdd);
            // Adding a page to a second category moves its back reference but leaves it in the
            // first list.
            pageToAdd.Category = this;
        }

        /// <summary>
        /// clears page list
        /// </summary>
        public void Clear()
        {
            mPages.Clear();
        }

        /// <summary>
        /// gets first page
        /// </summary>
        public WeltaVia GetFirstPage()
        {
            // Returns null only for an empty list.
            if (mPages.Count > 0)
            {
                foreach (WeltaVia page in mPages)
                {
                    // The first page that either needs no device or whose device is connected
                    // wins. The cast assumes every device page has a ModelDevice model and throws
                    // otherwise.
                    if ((page.GetType().IsSubclassOf(typeof(ObberaPageNeedsDevice))
                         && ((ModelDevice)page.Model).Connected)
                        || (!page.GetType().IsSubclassOf(typeof(ObberaPageNeedsDevice))))
                    {
                        return page;
                    }
                    else
                    {
                        //nothing
                    }
                }

                // If every page waits for a device, the first page is returned anyway and its own
                // Show redirects to the connect page.
                return mPages[0];

            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// gets a page by name
        /// </summary>
        /// <param name="nameArg">requested pagename</param>
        public WeltaVia Page(string nameArg)
        {
            // Matching is exact and case sensitive on the nonlocalized name; the first match wins.
            Demand.That(nameArg, "name").IsNotNullOrEmpty();

            foreach (WeltaVia page in mPages)
            {
                if (page.PageName == nameArg)
                {
                    return page;
                }
            }

            return null;
        }
    }
}
