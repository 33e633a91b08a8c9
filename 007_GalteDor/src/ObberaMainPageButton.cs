/*
 * A Button carrying one extra dependency property, ButtonStyle, of type MainPageButtonStyle. The
 * class only stores the value and leaves its effect to styles or templates that read it.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalteDor
{
    /// <summary>
    /// Class ObberaMainPageButton
    /// </summary>
    public class ObberaMainPageButton : Button
    {
        public ObberaMainPageButton()
        {
        }

        /// <summary>
        /// Schaltflaechenstil Eigenschaft
        /// </summary>
        public MainPageButtonStyle ButtonStyle
        {
            get
            {
                // Returns the type's default until set, because the registration passes no default
                // value and no change callback.
                return ((MainPageButtonStyle)GetValue(ButtonStyleProperty));
            }

            set
            {
                this.SetValue(ButtonStyleProperty, value);
            }
        }

        /// <summary>
        /// Schaltflaechenstil Eigenschaft
        /// </summary>
        public static readonly DependencyProperty ButtonStyleProperty =
            DependencyProperty.Register("ButtonStyle", typeof(MainPageButtonStyle), typeof(ObberaMainPageButton), new UIPropertyMetadata());
    }
}
