using System.Windows;
using System.Windows.Controls;

namespace GalteDor
{
    /// <summary>
    /// A row of ObberaRadioGroupButtons of which one is checked; CheckedIndex is the checked
    /// button's position and RadioButtonLabels the buttons' texts in the same order.
    /// </summary>
    public abstract class ObberaRadioButtonGroup : ContentControl
    {
        /// <summary>
        /// RadioButtonLabelsProperty
        /// </summary>
        public static readonly DependencyProperty RadioButtonLabelsProperty =
            DependencyProperty.Register("RadioButtonLabels", typeof(string[]), typeof(ObberaRadioButtonGroup), new UIPropertyMetadata(null, OnRadioButtonLabelsChanged));

        /// <summary>
        /// CheckedIndexProperty
        /// </summary>
        public static readonly DependencyProperty CheckedIndexProperty =
            DependencyProperty.Register("CheckedIndex", typeof(int), typeof(ObberaRadioButtonGroup), new UIPropertyMetadata(0, OnCheckedIndexChanged));

        /// <summary>
        /// CheckedIndexChangedEvent
        /// </summary>
        public static readonly RoutedEvent CheckedIndexChangedEvent = EventManager.RegisterRoutedEvent("CheckedIndexChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<int>), typeof(ObberaRadioButtonGroup));

        /// <summary>
        /// the buttons, left to right
        /// </summary>
        private readonly ObberaRadioGroupButton[] buttons;

        /// <summary>
        /// Initializes a new instance with the given number of buttons; the first is rounded left,
        /// the last right, and the first is checked.
        /// </summary>
        /// <param name="numberOfButtons">numberOfButtons</param>
        protected ObberaRadioButtonGroup(int numberOfButtons)
        {
            this.Focusable = false;
            StackPanel panel = new StackPanel();
            panel.Orientation = Orientation.Horizontal;
            this.buttons = new ObberaRadioGroupButton[numberOfButtons];

            for (int i = 0; i < numberOfButtons; i++)
            {
                ObberaRadioGroupButton button = new ObberaRadioGroupButton();
                if (i == 0)
                {
                    button.RoundedCorner = RadioButtonRoundedCorner.Left;
                }
                else if (i == numberOfButtons - 1)
                {
                    button.RoundedCorner = RadioButtonRoundedCorner.Right;
                }
                else
                {
                    button.RoundedCorner = RadioButtonRoundedCorner.None;
                }

                button.Checked += new RoutedEventHandler(Button_Checked);
                this.buttons[i] = button;
                panel.Children.Add(button);
            }

            this.buttons[this.CheckedIndex].IsChecked = true;
            this.Content = panel;
        }

        /// <summary>
        /// CheckedIndexChanged
        /// </summary>
        public event RoutedPropertyChangedEventHandler<int> CheckedIndexChanged
        {
            add { AddHandler(CheckedIndexChangedEvent, value); }
            remove { RemoveHandler(CheckedIndexChangedEvent, value); }
        }

        /// <summary>
        /// Beschriftungen Eigenschaft
        /// </summary>
        public string[] RadioButtonLabels
        {
            get
            {
                return (string[])GetValue(RadioButtonLabelsProperty);
            }

            set
            {
                this.SetValue(RadioButtonLabelsProperty, value);
            }
        }

        /// <summary>
        /// Ausgewaehlter Index Eigenschaft
        /// </summary>
        public int CheckedIndex
        {
            get
            {
                return (int)GetValue(CheckedIndexProperty);
            }

            set
            {
                this.SetValue(CheckedIndexProperty, value);
            }
        }

        /// <summary>
        /// A checked button makes its position the CheckedIndex.
        /// </summary>
        private void Button_Checked(object sender, RoutedEventArgs e)
        {
            this.CheckedIndex = System.Array.IndexOf(this.buttons, sender);
        }

        /// <summary>
        /// Each label goes to the button at its position; buttons without a label stay empty.
        /// </summary>
        private static void OnRadioButtonLabelsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ObberaRadioButtonGroup group = (ObberaRadioButtonGroup)d;
            string[] labels = (string[])e.NewValue;

            for (int i = 0; i < group.buttons.Length; i++)
            {
                group.buttons[i].Content = (labels != null && i < labels.Length) ? labels[i] : null;
            }
        }

        /// <summary>
        /// Checks the button at the new index and raises CheckedIndexChanged.
        /// </summary>
        private static void OnCheckedIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ObberaRadioButtonGroup group = (ObberaRadioButtonGroup)d;
            int newIndex = (int)e.NewValue;

            if (group.buttons != null && newIndex >= 0 && newIndex < group.buttons.Length)
            {
                group.buttons[newIndex].IsChecked = true;
            }

            group.RaiseEvent(new RoutedPropertyChangedEventArgs<int>((int)e.OldValue, newIndex, CheckedIndexChangedEvent));
        }
    }

    /// <summary>
    /// Radio group of two buttons.
    /// </summary>
    public class ObberaDoubleRadioButtonGroup : ObberaRadioButtonGroup
    {
        public ObberaDoubleRadioButtonGroup()
            : base(2)
        {
        }
    }

    /// <summary>
    /// Radio group of three buttons.
    /// </summary>
    public class ObberaTripleRadioButtonGroup : ObberaRadioButtonGroup
    {
        public ObberaTripleRadioButtonGroup()
            : base(3)
        {
        }
    }

    /// <summary>
    /// Radio group of four buttons.
    /// </summary>
    public class ObberaQuadRadioButtonGroup : ObberaRadioButtonGroup
    {
        public ObberaQuadRadioButtonGroup()
            : base(4)
        {
        }
    }
}
