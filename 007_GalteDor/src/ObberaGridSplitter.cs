/*
 * Extends GridSplitter with a stored direction value and two bubbling routed events. When a
 * template is applied, OnApplyTemplate finds the parts named ButtonUp and ButtonDown and
 * subscribes private handlers to their Click. Those handlers raise ButtonUpPressed or
 * ButtonDownPressed from the splitter itself, so listeners attach to the splitter or to an
 * ancestor instead of to the inner buttons.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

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
            // Handlers go into the element's routed-event store instead of a delegate field.
            // Handlers added here or by event name in XAML therefore share one list and receive
            // every raise of ButtonUpPressedEvent.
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
                // Nothing in this class reads this value, so it matters only to a style or
                // template. It reads as the type's default until set.
                return (GridSplitterButtonDirection)GetValue(ButtonDirectionProperty);
            }

            set
            {
                this.SetValue(ButtonDirectionProperty, value);
            }
        }

        /// <summary>
        /// The template with the ButtonUp and ButtonDown parts comes from Themes/Generic.xaml.
        /// </summary>
        static ObberaGridSplitter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ObberaGridSplitter), new FrameworkPropertyMetadata(typeof(ObberaGridSplitter)));
        }

        /// <summary>
        /// The template's up and down buttons raise ButtonUpPressed and ButtonDownPressed.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Detaching from the previously found buttons first means a re-applied template leaves
            // no handler on discarded buttons. It also means repeated calls on the same buttons do
            // not raise each event twice.
            if (this.buttonUp != null)
            {
                this.buttonUp.Click -= new RoutedEventHandler(ButtonUp_Click);
            }

            if (this.buttonDown != null)
            {
                this.buttonDown.Click -= new RoutedEventHandler(ButtonDown_Click);
            }

            base.OnApplyTemplate();

            // Either part may be absent. The field then stays null, and clicks in that template
            // raise nothing for that direction.
            this.buttonUp = GetTemplateChild("ButtonUp") as ButtonBase;
            if (this.buttonUp != null)
            {
                this.buttonUp.Click += new RoutedEventHandler(ButtonUp_Click);
            }

            this.buttonDown = GetTemplateChild("ButtonDown") as ButtonBase;
            if (this.buttonDown != null)
            {
                this.buttonDown.Click += new RoutedEventHandler(ButtonDown_Click);
            }
        }

        private void ButtonUp_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonUpEvent();
        }

        private void ButtonDown_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonDownEvent();
        }

        /// <summary>
        /// the template's up button
        /// </summary>
        private ButtonBase buttonUp;

        /// <summary>
        /// the template's down button
        /// </summary>
        private ButtonBase buttonDown;

        /// <summary>
        /// Being internal, this can be called from elsewhere in the assembly as well as from the
        /// click handler. The event starts at the splitter and bubbles up.
        /// </summary>
        internal void RaiseButtonUpEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(ObberaGridSplitter.ButtonUpPressedEvent);
            RaiseEvent(newEventArgs);
        }

        internal void RaiseButtonDownEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(ObberaGridSplitter.ButtonDownPressedEvent);
            RaiseEvent(newEventArgs);
        }
    }
}
