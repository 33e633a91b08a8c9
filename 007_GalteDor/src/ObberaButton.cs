/*
 * Extends Button with styling dependency properties for a skewed edge, several corner radii, inner
 * and default-state border brushes and thicknesses, and outer left and right border visibility and
 * background. Every registration passes empty metadata, so there is no registered default, change
 * callback or validation. The class itself never reads any of these values. They take effect only
 * through a style or template that binds to them. Each CLR property is a thin wrapper over
 * GetValue and SetValue on its own key.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GalteDor
{
    /// <summary>
    /// ObberaButton Klasse
    /// </summary>
    public class ObberaButton : Button
    {
        /// <summary>
        /// SkewedEdgeProperty
        /// </summary> 
        public static readonly DependencyProperty SkewedEdgeProperty =
            DependencyProperty.Register("SkewedEdge", typeof(SkewedEdge), typeof(ObberaButton), new UIPropertyMetadata());

        /// <summary>
        /// CornerRadiusProperty
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(ObberaButton), new UIPropertyMetadata());

        /// <summary>
        /// InnerBorderCornerRadiusProperty
        /// </summary>
        public static readonly DependencyProperty InnerBorderCornerRadiusProperty =
            DependencyProperty.Register("InnerBorderCornerRadius", typeof(CornerRadius), typeof(ObberaButton), new UIPropertyMetadata());

        /// <summary>
        /// DefaultedBorderCornerRadiusProperty
        /// </summary>
        public static readonly DependencyProperty DefaultedBorderCornerRadiusProperty =
            DependencyProperty.Register("DefaultedBorderCornerRadius", typeof(CornerRadius), typeof(ObberaButton), new UIPropertyMetadata());

        /// <summary>
        /// InnerBorderBrushProperty
        /// </summary>
        public static readonly DependencyProperty InnerBorderBrushProperty =
            DependencyProperty.Register("InnerBorderBrush", typeof(Brush), typeof(ObberaButton), new UIPropertyMetadata());

        /// <summary>
        /// DefaultedBorderBrushProperty
        /// </summary>
        public static readonly DependencyProperty DefaultedBorderBrushProperty =
            DependencyProperty.Register("DefaultedBorderBrush", typeof(Brush), typeof(ObberaButton), new UIPropertyMetadata());

        /// <summary>
        /// InnerBorderThicknessProperty
        /// </summary>
        public static readonly DependencyProperty InnerBorderThicknessProperty =
            DependencyProperty.Register("InnerBorderThickness", typeof(Thickness), typeof(ObberaButton), new UIPropertyMetadata());

        /// <summary>
        /// DefaultedBorderThicknessProperty
        /// </summary>
        public static readonly DependencyProperty DefaultedBorderThicknessProperty =
            DependencyProperty.Register("DefaultedBorderThickness", typeof(Thickness), typeof(ObberaButton), new UIPropertyMetadata());

        /// <summary>
        /// OuterBorderLeftVisibilityProperty
        /// </summary>
        public static readonly DependencyProperty OuterBorderLeftVisibilityProperty =
            DependencyProperty.Register("OuterBorderLeftVisibility", typeof(Visibility), typeof(ObberaButton), new UIPropertyMetadata());

        /// <summary>
        /// OuterBorderRightVisibilityProperty
        /// </summary>
        public static readonly DependencyProperty OuterBorderRightVisibilityProperty =
            DependencyProperty.Register("OuterBorderRightVisibility", typeof(Visibility), typeof(ObberaButton), new UIPropertyMetadata());

        /// <summary>
        /// OuterBorderLeftBackgroundProperty
        /// </summary>
        public static readonly DependencyProperty OuterBorderLeftBackgroundProperty =
            DependencyProperty.Register("OuterBorderLeftBackground", typeof(Brush), typeof(ObberaButton), new UIPropertyMetadata());

        /// <summary>
        /// OuterBorderRightBackgroundProperty
        /// </summary>
        public static readonly DependencyProperty OuterBorderRightBackgroundProperty =
            DependencyProperty.Register("OuterBorderRightBackground", typeof(Brush), typeof(ObberaButton), new UIPropertyMetadata());

        /// <summary>
        /// Rand schrägstellen Eigenschaft
        /// </summary>
        public SkewedEdge SkewedEdge
        {
            // Until something sets it, this returns the default of the SkewedEdge type, because
            // the registration supplies no default value.
            get
            {
                return (SkewedEdge)GetValue(SkewedEdgeProperty);
            }

            set
            {
                // The value goes through SetValue and so takes part in WPF value precedence.
                // Bindings and XAML write SkewedEdgeProperty directly and skip this setter, so
                // logic added to any setter in this class would not run for them.
                this.SetValue(SkewedEdgeProperty, value);
            }
        }

        /// <summary>
        /// Eckradius Eigenschaft
        /// </summary>
        public new CornerRadius CornerRadius
        {
            // Code that holds the control as a plain Button cannot reach this property. The value
            // lives in CornerRadiusProperty, which reads as zero on all four corners until set.
            get
            {
                return (CornerRadius)GetValue(CornerRadiusProperty);
            }

            set
            {
                this.SetValue(CornerRadiusProperty, value);
            }
        }

        /// <summary>
        /// Eckradius innere Begrenzung Eigenschaft
        /// </summary>
        public CornerRadius InnerBorderCornerRadius
        {
            // This radius is kept apart from CornerRadius, so setting one never changes the other.
            // It also reads as zero on every corner until set.
            get
            {
                return (CornerRadius)GetValue(InnerBorderCornerRadiusProperty);
            }

            set
            {
                this.SetValue(InnerBorderCornerRadiusProperty, value);
            }
        }

        /// <summary>
        /// Standard - Rand Eckenradius Eigenschaft
        /// </summary>
        public CornerRadius DefaultedBorderCornerRadius
        {
            // Nothing in this class reads this radius, so it takes effect only through a consuming
            // style or template.
            get
            {
                return (CornerRadius)GetValue(DefaultedBorderCornerRadiusProperty);
            }

            set
            {
                this.SetValue(DefaultedBorderCornerRadiusProperty, value);
            }
        }

        /// <summary>
        /// Innere Rand Pinsel Eigenschaft
        /// </summary>
        public new Brush InnerBorderBrush
        {
            get
            {
                // Using as instead of a cast gives the same result here: null when nothing has
                // been set, because the registration gives Brush no default.
                return GetValue(InnerBorderBrushProperty) as Brush;
            }

            set
            {
                this.SetValue(InnerBorderBrushProperty, value);
            }
        }
        /// <summary>
        /// Standard - Rand Pinsel Eigenschaft
        /// </summary>
        public Brush DefaultedBorderBrush
        {
            get
            {
                // This brush is null until set, like every Brush property registered here.
                return (Brush)GetValue(DefaultedBorderBrushProperty);
            }

            set
            {
                this.SetValue(DefaultedBorderBrushProperty, value);
            }
        }

        /// <summary>
        /// Innere Randstaerke Eigenschaft
        /// </summary>
        public Thickness InnerBorderThickness
        {
            get
            {
                // Reads as a Thickness of 0 on every side until set.
                return (Thickness)GetValue(InnerBorderThicknessProperty);
            }

            set
            {
                this.SetValue(InnerBorderThicknessProperty, value);
            }
        }

        /// <summary>
        /// Standard - Randstaerke Eigenschaft
        /// </summary>
        public Thickness DefaultedBorderThickness
        {
            get
            {
                // Like InnerBorderThickness, this starts at 0 on every side and is independent of
                // it.
                return (Thickness)GetValue(DefaultedBorderThicknessProperty);
            }

            set
            {
                this.SetValue(DefaultedBorderThicknessProperty, value);
            }
        }

        /// <summary>
        /// Aeussere Linke Randsichtbarkeit Eigenschaft
        /// </summary>
        public Visibility OuterBorderLeftVisibility
        {
            get
            {
                // Reads as Visibility.Visible until set, because Visible is the enum's zero value
                // and no default is registered.
                return (Visibility)GetValue(OuterBorderLeftVisibilityProperty);
            }

            set
            {
                this.SetValue(OuterBorderLeftVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Aeussere Rechte Randsichtbarkeit Eigenschaft
        /// </summary>
        public Visibility OuterBorderRightVisibility
        {
            get
            {
                // Independent of the left side, so setting one visibility never changes the other.
                return (Visibility)GetValue(OuterBorderRightVisibilityProperty);
            }

            set
            {
                this.SetValue(OuterBorderRightVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Ausserer Linker Rand Hintergrund Eigenschaft
        /// </summary>
        public Brush OuterBorderLeftBackground
        {
            get
            {
                // Null until set, so any left-background binding gets no brush unless a style or
                // caller supplies one.
                return (Brush)GetValue(OuterBorderLeftBackgroundProperty);
            }

            set
            {
                this.SetValue(OuterBorderLeftBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Aeussere Rechte Randhintergrund Eigenschaft
        /// </summary>
        public Brush OuterBorderRightBackground
        {
            get
            {
                // Null until set and independent of the left background.
                return (Brush)GetValue(OuterBorderRightBackgroundProperty);
            }

            set
            {
                this.SetValue(OuterBorderRightBackgroundProperty, value);
            }
        }

    }
}
