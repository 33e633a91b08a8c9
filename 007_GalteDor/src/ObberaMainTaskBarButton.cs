/*
 * A Button for a task bar. It holds a plain reference to an ObberaTaskbar, three styling
 * dependency properties that only store values, and a write-only Selected flag. Selected is the
 * only member that does work here: it swaps the button's whole Style between two named resources,
 * found through the element's resource lookup at the moment it is set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GalteDor
{
    /// <summary>
    /// ObberaMainTaskBarButton
    /// </summary>
    public class ObberaMainTaskBarButton : Button
    {
        public ObberaMainTaskBarButton()
        {
        }

        /// <summary>
        /// TaskBar Eigenschaft
        /// </summary>
        public ObberaTaskbar TaskBar
        {
            get
            {
                // This is an ordinary field, not a dependency property, so it cannot be bound or
                // styled and raises no change notification.
                return this.taskbar;
            }

            set
            {
                this.taskbar = value;
            }
        }

        /// <summary>
        /// Taskbar TaskBar
        /// </summary>
        private ObberaTaskbar taskbar;

        /// <summary>
        /// RoundedCornersProperty
        /// </summary>
        public static readonly DependencyProperty RoundedCornersProperty =
            DependencyProperty.Register("RoundedCorners", typeof(RoundedCornersEdge), typeof(ObberaMainTaskBarButton), new UIPropertyMetadata());

        /// <summary>
        /// InnerBorderBrushProperty
        /// </summary>
        public static readonly DependencyProperty InnerBorderBrushProperty =
            DependencyProperty.Register("InnerBorderBrush", typeof(Brush), typeof(ObberaMainTaskBarButton), new UIPropertyMetadata());

        /// <summary>
        /// InnerBorderThicknessProperty
        /// </summary>
        public static readonly DependencyProperty InnerBorderThicknessProperty =
            DependencyProperty.Register("InnerBorderThickness", typeof(Thickness), typeof(ObberaMainTaskBarButton), new UIPropertyMetadata());

        /// <summary>
        /// Gerundete Ecken Eigenschaft
        /// </summary>
        public RoundedCornersEdge RoundedCorners
        {
            get
            {
                // Reads as the default of RoundedCornersEdge until set, because no default value
                // is registered.
                return (RoundedCornersEdge)GetValue(RoundedCornersProperty);
            }

            set
            {
                this.SetValue(RoundedCornersProperty, value);
            }
        }

        /// <summary>
        /// Innen Rand Pinsel Eigenschaft
        /// </summary>
        public Brush InnerBorderBrush
        {
            get
            {
                // Null until set. Registering it on this class keeps it separate from the
                // same-named property of other controls here.
                return (Brush)GetValue(InnerBorderBrushProperty);
            }

            set
            {
                this.SetValue(InnerBorderBrushProperty, value);
            }
        }

        /// <summary>
        /// Innen Rand Staerke Eigenschaft
        /// </summary>
        public Thickness InnerBorderThickness
        {
            get
            {
                return (Thickness)GetValue(InnerBorderThicknessProperty);
            }

            set
            {
                this.SetValue(InnerBorderThicknessProperty, value);
            }
        }

        /// <summary>
        /// Aktiv Eigenschaft
        /// </summary>
        public bool Selected
        {
            set
            {
                // Selected has no getter, so the state cannot be read back. Setting it replaces
                // Style outright, so any Style assigned before is lost. TryFindResource searches
                // up the element tree and the application resources and returns null for a missing
                // key, which clears the Style instead of throwing. A resource of another type
                // under the key makes the cast throw.
                if (value == true)
                {
                    this.Style = (Style)TryFindResource("ButtonStyleMainNavigationActive");
                }
                else
                {
                    this.Style = (Style)TryFindResource("ButtonStyleMainNavigationInactiveFunction");
                }
            }
        }
    }
}
