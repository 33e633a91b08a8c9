/*
 * Makes a ListView sortable by clicking GridView column headers. A column opts in by setting the
 * attached SortPropertyName to the item property to sort on. A header click sorts the default
 * collection view of ItemsSource by that name and swaps the column's header template to show the
 * direction. The last clicked header and last direction are kept between clicks, so a repeated
 * click on one column reverses the order, and moving to another column resets the old column's
 * header.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GalteDor
{
    /// <summary>
    /// ObberaListView Klasse
    /// </summary>
    public class ObberaListView : ListView
    {
        /// <summary>
        /// SortPropertyNameProperty
        /// </summary>
        public static readonly DependencyProperty SortPropertyNameProperty =
            DependencyProperty.RegisterAttached("SortPropertyName", typeof(string), typeof(ObberaListView));

        /// <summary>
        /// GridViewColumnHeader
        /// </summary>
        private GridViewColumnHeader lastHeaderClicked = null;

        /// <summary>
        /// ListSortDirection
        /// </summary>
        private ListSortDirection lastDirection = ListSortDirection.Ascending;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObberaListView"/> class.
        /// </summary>
        public ObberaListView()
            : base()
        {
            // Header clicks bubble up from every column header, so this one handler serves all
            // columns, including columns added later.
            this.AddHandler(GridViewColumnHeader.ClickEvent, new RoutedEventHandler(GridViewColumnHeaderClickedHandler));
        }

        /// <summary>
        /// GetSortPropertyName
        /// </summary>
        /// <param name="dependencyObject">dependencyObject</param>
        /// <returns>string</returns>
        public static string GetSortPropertyName(DependencyObject dependencyObject)
        {
            // The value is read from the GridViewColumn, which is not a UI element. It is null
            // when the column never set it.
            return (string)dependencyObject.GetValue(SortPropertyNameProperty);
        }

        /// <summary>
        /// SetSortPropertyName
        /// </summary>
        /// <param name="dependencyObject">dependencyObject</param>
        /// <param name="value">value</param>
        public static void SetSortPropertyName(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(SortPropertyNameProperty, value);
        }

        /// <summary>
        /// GridViewColumnHeaderClickedHandler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked =
              e.OriginalSource as GridViewColumnHeader;

            ListSortDirection direction;

            DataTemplate headerTemplate = null;

            // The dictionary is loaded anew on each click. Its Header, HeaderUp and HeaderDown
            // templates are the ones placed on columns below.
            ResourceDictionary dictionary = new ResourceDictionary();
            dictionary.Source = new Uri("GalteDor;Component/Resources/ObberaListViewDictionary.xaml", UriKind.Relative);

            // Clicks on the padding header, which fills the space after the last column, are
            // ignored.
            if (headerClicked != null && headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                // A different column starts ascending, and the previously sorted column gets the
                // plain Header template back. Example: sorted by Name descending, a click on Date
                // sorts Date ascending and resets the Name header.
                if (headerClicked != lastHeaderClicked)
                {
                    direction = ListSortDirection.Ascending;

                    if (lastHeaderClicked != null)
                    {
                        headerTemplate = dictionary["Header"] as System.Windows.DataTemplate;
                        lastHeaderClicked.Column.HeaderTemplate = headerTemplate;
                    }
                }
                else
                {
                    // A repeated click on the same column flips the stored direction, from
                    // Ascending to Descending and back.
                    if (lastDirection == ListSortDirection.Ascending)
                    {
                        direction = ListSortDirection.Descending;

                        headerTemplate = dictionary["HeaderDown"] as System.Windows.DataTemplate;
                    }
                    else
                    {
                        direction = ListSortDirection.Ascending;

                        headerTemplate = dictionary["HeaderUp"] as System.Windows.DataTemplate;
                    }
                }

                // A column with a null or empty sort name is not sorted, and the stored header and
                // direction stay as they were. The previous column's header has already been reset
                // above.
                string sortBy = ObberaListView.GetSortPropertyName(headerClicked.Column);

                if (!String.IsNullOrEmpty(sortBy))
                {
                    this.Sort(sortBy, direction);

                    // State is stored only after a sort request, so the next click on this header
                    // reverses the direction just applied.
                    lastHeaderClicked = headerClicked;
                    lastDirection = direction;

                    if (direction == ListSortDirection.Ascending)
                    {
                        headerTemplate = dictionary["HeaderUp"] as System.Windows.DataTemplate;
                    }
                    else
                    {
                        headerTemplate = dictionary["HeaderDown"] as System.Windows.DataTemplate;
                    }

                    // HeaderUp goes on the column for ascending and HeaderDown for descending,
                    // matching the sort now in force.
                    headerClicked.Column.HeaderTemplate = headerTemplate;
                }
            }
        }

        /// <summary>
        /// Sort Methode
        /// </summary>
        /// <param name="sortBy">sortBy</param>
        /// <param name="direction">direction</param>
        private void Sort(string sortBy, ListSortDirection direction)
        {
            // This sorts the default view that other bindings to the same collection can share.
            // When there is no view, nothing is sorted.
            ICollectionView dataView = CollectionViewSource.GetDefaultView(this.ItemsSource);

            if (dataView != null)
            {
                // Clearing first keeps exactly one sort key, so a new column replaces the order
                // instead of adding a secondary sort.
                dataView.SortDescriptions.Clear();
                SortDescription sortDescription = new SortDescription(sortBy, direction);

                dataView.SortDescriptions.Add(sortDescription);
                dataView.Refresh();
            }
        }
    }
}
