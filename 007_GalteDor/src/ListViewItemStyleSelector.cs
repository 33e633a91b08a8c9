/*
 * Gives list view rows alternating styles. The constructor loads one resource dictionary from the
 * component. SelectStyle then finds each row container's position in its owning ListView and picks
 * a style by whether that position is even or odd.
 */
using System.Windows;
using System.Windows.Controls;
using System;

namespace GalteDor
{
    /// <summary>
    /// ListViewItemStyleSelector
    /// </summary>
    public class ListViewItemStyleSelector : StyleSelector
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewItemStyleSelector"/> class.
        /// </summary>
        public ListViewItemStyleSelector()
            : base()
        {
            // The dictionary is loaded once per selector instance, so every row styled by this
            // selector shares it.
            this.dictionary = new ResourceDictionary();
            this.dictionary.Source = new Uri("GalteDor;Component/Resources/ObberaListViewDictionary.xaml", UriKind.Relative);
        }

        /// <summary>
        /// SelectStyle
        /// </summary>
        /// <param name="item">item</param>
        /// <param name="container">container</param>
        /// <returns>selected Style</returns>
        public override Style SelectStyle(object item, DependencyObject container)
        {
            Style style = null;

            ListView listView = ListView.ItemsControlFromItemContainer(container) as ListView;

            int itemIndex = listView.ItemContainerGenerator.IndexFromContainer(container);

            // Positions 0, 2 and 4 get ItemBackgroundWhite, and positions 1, 3 and 5 get
            // ItemBackgroundGrey, so the first row takes the white style.
            if (itemIndex % 2 == 0)
            {
                style = (Style)this.dictionary["ItemBackgroundWhite"];
            }
            else
            {
                style = (Style)this.dictionary["ItemBackgroundGrey"];
            }

            return style;
        }

        /// <summary>
        /// ResourceDictionary
        /// </summary>
        private ResourceDictionary dictionary;
    }
}
