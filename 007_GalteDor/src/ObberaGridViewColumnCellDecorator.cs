/*
 * A Decorator that, each time it gets a new visual parent, sets that parent's Margin to zero when
 * the parent is a FrameworkElement. The element hosting the cell content therefore loses any
 * margin it had.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GalteDor
{
    /// <summary>
    /// ObberaGridViewColumnCellDecorator
    /// </summary>
    public class ObberaGridViewColumnCellDecorator: Decorator
    {
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);

            FrameworkElement parent = VisualTreeHelper.GetParent(this) as FrameworkElement;
            if (parent != null)
            {
                parent.Margin = new Thickness(0);
            }
        }
    }
}
