/*
 * A RadioButton with one extra dependency property, RoundedCorner, which the class only stores. It
 * is registered without metadata, so it reads as the type's default until set and runs no callback
 * when it changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalteDor
{
    /// <summary>
    /// class ObberaRadioGroupButton
    /// </summary>
    public class ObberaRadioGroupButton: System.Windows.Controls.RadioButton
    {
        /// <summary>
        /// RoundedCornerProperty
        /// </summary>
        public static readonly DependencyProperty RoundedCornerProperty =
            DependencyProperty.Register("RoundedCorner", typeof(RadioButtonRoundedCorner), typeof(ObberaRadioGroupButton));

        /// <summary>
        /// Gerundete Ecke Eigenschaft
        /// </summary>
        public RadioButtonRoundedCorner RoundedCorner
        {
            get
            {
                return ((RadioButtonRoundedCorner)GetValue(RoundedCornerProperty));
            }

            set
            {
                this.SetValue(RoundedCornerProperty, value);
            }
        }

    }
}
