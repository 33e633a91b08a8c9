/*
 * Builds a one-time snapshot of an element's visual tree as expanded TreeView nodes in a window.
 * ShowVisualTree replaces any earlier tree, and CreateNode recurses depth-first over the children
 * that VisualTreeHelper reports.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Obbera.Page
{
    /// <summary>
    /// A window that lists the visual tree below an element, one tree node per element with its
    /// type and name.
    /// </summary>
    public class VisualTreeDisplay : Window
    {
        private TreeView _treeView = new TreeView();

        public VisualTreeDisplay()
        {
            Title = "Visual tree";
            Width = 500;
            Height = 600;
            Content = _treeView;
        }

        public void ShowVisualTree(DependencyObject element)
        {
            _treeView.Items.Clear();
            _treeView.Items.Add(CreateNode(element));
        }

        private static TreeViewItem CreateNode(DependencyObject element)
        {
            FrameworkElement frameworkElement = element as FrameworkElement;
            TreeViewItem node = new TreeViewItem();
            // For example, a Button named Ok gives: Button "Ok". Unnamed nodes and nodes that are
            // not FrameworkElements show only the type name.
            node.Header = element.GetType().Name
                + ((frameworkElement != null && !string.IsNullOrEmpty(frameworkElement.Name)) ? " \"" + frameworkElement.Name + "\"" : "");
            node.IsExpanded = true;
            // Children keep VisualTreeHelper's order, and later changes to the tree are not
            // reflected.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                node.Items.Add(CreateNode(VisualTreeHelper.GetChild(element, i)));
            }
            return node;
        }
    }
}
