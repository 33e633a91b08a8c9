using System.Windows;
using System.Windows.Controls;

namespace GalteDor
{
    /// <summary>
    /// Holds the category buttons; a button added to it gets it as its TaskBar.
    /// </summary>
    public class ObberaTaskbar : StackPanel
    {
        public ObberaTaskbar()
        {
            this.Orientation = Orientation.Horizontal;
        }

        /// <summary>
        /// Selects the given button and unselects all others.
        /// </summary>
        /// <param name="button">button to select</param>
        public void ActivateButton(ObberaMainTaskBarButton button)
        {
            foreach (UIElement child in this.Children)
            {
                ObberaMainTaskBarButton taskBarButton = child as ObberaMainTaskBarButton;
                if (taskBarButton != null)
                {
                    taskBarButton.Selected = (taskBarButton == button);
                }
            }
        }

        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);

            ObberaMainTaskBarButton added = visualAdded as ObberaMainTaskBarButton;
            if (added != null)
            {
                added.TaskBar = this;
            }

            ObberaMainTaskBarButton removed = visualRemoved as ObberaMainTaskBarButton;
            if (removed != null && removed.TaskBar == this)
            {
                removed.TaskBar = null;
            }
        }
    }
}
