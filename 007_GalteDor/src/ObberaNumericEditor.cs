/*
 * Extends the library's numeric editor with MinValue and MaxValue. Whenever either changes, it is
 * copied into the editor's ValueConstraint as an inclusive bound, and the constraint is created
 * first if there is none. A static Internationalization method replaces the library's messages for
 * those two bounds with caller-supplied text, and a small data class carries that text.
 */
using System.Windows;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Editors.Resources;
using System;

namespace GalteDor
{
    /// <summary>
    /// ObberaNumericEditor Klasse
    /// </summary>
    public class ObberaNumericEditor : XamNumericEditor
    {
        /// <summary>
        /// MinValueProperty
        /// </summary>
        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(double), typeof(ObberaNumericEditor), new UIPropertyMetadata(SetMinValueCallback));

        /// <summary>
        /// MaxValueProperty
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(double), typeof(ObberaNumericEditor), new UIPropertyMetadata(SetMaxValueCallback));

        /// <summary>
        /// Initializes a new instance of the <see cref="ObberaNumericEditor"/> class.
        /// </summary>
        public ObberaNumericEditor()
            : base()
        {
            // This runs before any XAML attributes on the element are applied, so markup can still
            // give PromptChar another value.
            this.PromptChar = '\u0000';
        }

        /// <summary>
        /// Minimalwert Eigenschaft
        /// </summary>
        public double MinValue
        {
            get
            {
                return ((double)GetValue(MinValueProperty));
            }

            set
            {
                this.SetValue(MinValueProperty, value);
            }
        }


        /// <summary>
        /// Maximalwert Eigenschaft
        /// </summary>
        public double MaxValue
        {
            get
            {
                return ((double)GetValue(MaxValueProperty));
            }

            set
            {
                this.SetValue(MaxValueProperty, value);
            }
        }

        /// <summary>
        /// SetMinValueCallback Methode
        /// </summary> 
        /// <param name="d">DependencyObject</param>
        /// <param name="e">e</param>
        private static void SetMinValueCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback runs only when the value actually changes. Because the property
            // defaults to 0, setting MinValue to 0 on a fresh editor never reaches the constraint.
            double minAsDouble = (double)e.NewValue;
            ValueEditor editor = d as ValueEditor;
            // Both callbacks share one ValueConstraint: whichever runs first creates it, and the
            // other writes into the same object. Example: MinValue 1 and then MaxValue 10 give one
            // constraint with MinInclusive 1 and MaxInclusive 10.
            ValueConstraint vc = editor.ValueConstraint;
            if (vc == null)
                editor.ValueConstraint = vc = new ValueConstraint();
            vc.SetValue(ValueConstraint.MinInclusiveProperty, minAsDouble);
        }

        /// <summary>
        /// SetMaxValueCallback Methode
        /// </summary> 
        /// <param name="d">DependencyObject</param>
        /// <param name="e">e</param>
        private static void SetMaxValueCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            double maxAsDouble = (double)e.NewValue;
            ValueEditor editor = d as ValueEditor;
            ValueConstraint vc = editor.ValueConstraint;
            if (vc == null)
                editor.ValueConstraint = vc = new ValueConstraint();
            vc.SetValue(ValueConstraint.MaxInclusiveProperty, maxAsDouble);
        }

        /// <summary>
        /// Internationalization Methode
        /// </summary> 
        /// <param name="data">ObberaNumericEditorInternationalization</param>
        public static void Internationalization(ObberaNumericEditorInternationalization data)
        {
            // This goes through the library's static Customizer and not an editor instance. It
            // needs no editor and can be called before any editor exists. The two keys select the
            // library's messages for the max and min inclusive bounds.
            Customizer.SetCustomizedString("LMSG_ValueConstraint_MaxInclusive", data.MaxInclusiveText);
            Customizer.SetCustomizedString("LMSG_ValueConstraint_MinInclusive", data.MinInclusiveText);
        }
    }

    /// <summary>
    /// ObberaNumericEditorInternationalization Klasse
    /// </summary>
    public class ObberaNumericEditorInternationalization
    {

        /// <summary>
        /// MinInclusiveText
        /// </summary>
        public String MinInclusiveText { get; set; }

        /// <summary>
        /// MaxInclusiveText
        /// </summary>
        public String MaxInclusiveText { get; set; }
    }

}
