using System.Windows;
using System.Windows.Controls;

namespace GalteDor
{
    /// <summary>
    /// ObberaGridSplitter Class
    /// </summary>
    public class ObberaGridSplitter : GridSplitter
    {
        /// <summary>
        /// ButtonDirectionProperty
        /// </summary>
        public static readonly DependencyProperty ButtonDirectionProperty =
           DependencyProperty.Register("ButtonDirection", typeof(GridSplitterButtonDirection), typeof(ObberaGridSplitter), new UIPropertyMetadata());

        /// <summary>
        /// ButtonUpPressedEvent
        /// </summary>
        public static readonly RoutedEvent ButtonUpPressedEvent = EventManager.RegisterRoutedEvent("ButtonUpPressed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ObberaGridSplitter));

        /// <summary>
        /// ButtonDownPressedEvent
        /// </summary>
        public static readonly RoutedEvent ButtonDownPressedEvent = EventManager.RegisterRoutedEvent("ButtonDownPressed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ObberaGridSplitter));

        /// <summary>
        /// ButtonUpPressed
        /// </summary>
        public event RoutedEventHandler ButtonUpPressed
        {
            add { AddHandler(ButtonUpPressedEvent, value); }
            remove { RemoveHandler(ButtonUpPressedEvent, value); }
        }

        /// <summary>
        /// ButtonDownPressed
        /// </summary>
        public event RoutedEventHandler ButtonDownPressed
        {
            add { AddHandler(ButtonDownPressedEvent, value); }
            remove { RemoveHandler(ButtonDownPressedEvent, value); }
        }

        /// <summary>
        /// ButtonDirection Property
        /// </summary>
        public GridSplitterButtonDirection ButtonDirection
        {
            get
            {
                return (GridSplitterButtonDirection)GetValue(ButtonDirectionProperty);
            }

            set
            {
                this.SetValue(ButtonDirectionProperty, value);
            }
        }

        /// <summary>
        /// Raises a bubbling ButtonUpPressed event from the splitter; the template's up button
        /// calls this internal method.
        /// </summary>
        internal void ThrowButtonUpEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(ObberaGridSplitter.ButtonUpPressedEvent);
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Same as the up event, for the down button.
        /// </summary>
        internal void ThrowButtonDownEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(ObberaGridSplitter.ButtonDownPressedEvent);
            RaiseEvent(newEventArgs);
        }
    }
}
