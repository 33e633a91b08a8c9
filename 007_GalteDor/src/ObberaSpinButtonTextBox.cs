using System.Windows;
using System.Windows.Controls;

namespace GalteDor
{
    /// <summary>
    /// The text box of an ObberaSpinButton's template; NumberOfDecimals is the number of decimals
    /// the spin button shows and rounds its value to.
    /// </summary>
    public class ObberaSpinButtonTextBox : TextBox
    {
        /// <summary>
        /// NumberOfDecimalsProperty
        /// </summary>
        public static readonly DependencyProperty NumberOfDecimalsProperty =
            DependencyProperty.Register("NumberOfDecimals", typeof(int), typeof(ObberaSpinButtonTextBox), new UIPropertyMetadata(0));

        /// <summary>
        /// Anzahl Nachkommastellen Eigenschaft
        /// </summary>
        public int NumberOfDecimals
        {
            get
            {
                return (int)GetValue(NumberOfDecimalsProperty);
            }

            set
            {
                this.SetValue(NumberOfDecimalsProperty, value);
            }
        }
    }
}
