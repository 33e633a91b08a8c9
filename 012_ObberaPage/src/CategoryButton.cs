using SydaTia;
using Obbera.Model;
using GalteDor;
using System.Windows;

namespace Obbera.Page
{
    /// <summary>
    /// a button which can be added to category's menu bar
    /// </summary>
    public class CategoryButton : ObberaMainTaskBarButton
    {
        private CategoryName categoryName;

        /// <summary>
        /// Category reads this once in its constructor, so set it before the button is wrapped in a
        /// Category.
        /// </summary>
        public CategoryName CategoryName
        {
            get { return categoryName; }
            set { categoryName = value; }
        }
    }
}
