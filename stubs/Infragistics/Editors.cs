// Stands in for the Infragistics WPF editors (ValueEditor, XamTextEditor, XamMaskedEditor,
// XamDateTimeEditor, XamNumericEditor, ValueConstraint and the string Customizer): plain WPF text
// boxes that hold a Value, show it formatted and read the typed text back into it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.Editors.Resources;

namespace Infragistics.Windows.Editors
{
    /// <summary>
    /// Base of the editors: a text box holding a Value; the text is the formatted value, and the
    /// typed text is parsed back into Value when the editor loses focus or Enter is pressed.
    /// </summary>
    public class ValueEditor : TextBox
    {
        /// <summary>
        /// ValueProperty
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(ValueEditor),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnDisplayChanged));

        /// <summary>
        /// FormatProperty
        /// </summary>
        public static readonly DependencyProperty FormatProperty =
            DependencyProperty.Register("Format", typeof(string), typeof(ValueEditor), new PropertyMetadata(null, OnDisplayChanged));

        /// <summary>
        /// FormatProviderProperty
        /// </summary>
        public static readonly DependencyProperty FormatProviderProperty =
            DependencyProperty.Register("FormatProvider", typeof(IFormatProvider), typeof(ValueEditor), new PropertyMetadata(null, OnDisplayChanged));

        /// <summary>
        /// ValueConstraintProperty
        /// </summary>
        public static readonly DependencyProperty ValueConstraintProperty =
            DependencyProperty.Register("ValueConstraint", typeof(ValueConstraint), typeof(ValueEditor));

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public string Format
        {
            get { return (string)GetValue(FormatProperty); }
            set { SetValue(FormatProperty, value); }
        }

        public IFormatProvider FormatProvider
        {
            get { return (IFormatProvider)GetValue(FormatProviderProperty); }
            set { SetValue(FormatProviderProperty, value); }
        }

        public ValueConstraint ValueConstraint
        {
            get { return (ValueConstraint)GetValue(ValueConstraintProperty); }
            set { SetValue(ValueConstraintProperty, value); }
        }

        /// <summary>
        /// The provider used for showing and parsing: FormatProvider, else the current culture.
        /// </summary>
        protected IFormatProvider EffectiveProvider
        {
            get { return FormatProvider ?? CultureInfo.CurrentCulture; }
        }

        /// <summary>
        /// The format the value is shown with.
        /// </summary>
        protected virtual string DisplayFormat
        {
            get { return Format; }
        }

        /// <summary>
        /// Reads the typed text into a value; throws FormatException when it can't.
        /// </summary>
        protected virtual object ParseText(string text)
        {
            return text;
        }

        /// <summary>
        /// Shows the current value in the text.
        /// </summary>
        protected void RefreshText()
        {
            Text = Utilities.FormatValue(Value, DisplayFormat, EffectiveProvider);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            CommitText();
            base.OnLostFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                CommitText();
            }

            base.OnKeyDown(e);
        }

        private static void OnDisplayChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ValueEditor)d).RefreshText();
        }

        /// <summary>
        /// Takes the typed text as the new value; text that can't be read or breaks the constraint
        /// gives way to the old value again, the constraint's message shown as tool tip.
        /// </summary>
        private void CommitText()
        {
            if (IsReadOnly)
            {
                return;
            }

            object newValue;
            try
            {
                newValue = ParseText(Text);
            }
            catch (FormatException)
            {
                RefreshText();
                return;
            }

            string message;
            if (ValueConstraint != null && !ValueConstraint.Validate(newValue, EffectiveProvider, out message))
            {
                ToolTip = message;
                RefreshText();
                return;
            }

            ToolTip = null;
            Value = newValue;
            RefreshText();
        }
    }

    /// <summary>
    /// Editor of plain text; its value is the typed string.
    /// </summary>
    public class XamTextEditor : ValueEditor
    {
    }

    /// <summary>
    /// Editor with an input mask; the stand-in holds Mask and PromptChar, its value is the typed
    /// string.
    /// </summary>
    public class XamMaskedEditor : ValueEditor
    {
        /// <summary>
        /// MaskProperty
        /// </summary>
        public static readonly DependencyProperty MaskProperty =
            DependencyProperty.Register("Mask", typeof(string), typeof(XamMaskedEditor), new PropertyMetadata(null, OnMaskChanged));

        /// <summary>
        /// PromptCharProperty
        /// </summary>
        public static readonly DependencyProperty PromptCharProperty =
            DependencyProperty.Register("PromptChar", typeof(char), typeof(XamMaskedEditor), new PropertyMetadata('_'));

        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }

        public char PromptChar
        {
            get { return (char)GetValue(PromptCharProperty); }
            set { SetValue(PromptCharProperty, value); }
        }

        private static void OnMaskChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((XamMaskedEditor)d).RefreshText();
        }
    }

    /// <summary>
    /// Editor of a DateTime. Mask "{date}" shows the date only, "{time}" the time only, no mask
    /// both; Format, when set, wins. Reading back keeps the part of the old value the mask hides.
    /// </summary>
    public class XamDateTimeEditor : XamMaskedEditor
    {
        protected override string DisplayFormat
        {
            get
            {
                if (!string.IsNullOrEmpty(Format))
                {
                    return Format;
                }

                if (Mask == "{date}")
                {
                    return "d";
                }

                if (Mask == "{time}")
                {
                    return "t";
                }

                return "g";
            }
        }

        protected override object ParseText(string text)
        {
            DateTime parsed = DateTime.Parse(text, EffectiveProvider);
            if (Value is DateTime)
            {
                DateTime old = (DateTime)Value;
                if (Mask == "{date}")
                {
                    return parsed.Date + old.TimeOfDay;
                }

                if (Mask == "{time}")
                {
                    return old.Date + parsed.TimeOfDay;
                }
            }

            return parsed;
        }
    }

    /// <summary>
    /// Editor of a number; the typed text is read as a double.
    /// </summary>
    public class XamNumericEditor : XamMaskedEditor
    {
        protected override object ParseText(string text)
        {
            return double.Parse(text, NumberStyles.Float | NumberStyles.AllowThousands, EffectiveProvider);
        }
    }

    /// <summary>
    /// Inclusive bounds an editor's value must keep.
    /// </summary>
    public class ValueConstraint : DependencyObject
    {
        /// <summary>
        /// MinInclusiveProperty
        /// </summary>
        public static readonly DependencyProperty MinInclusiveProperty =
            DependencyProperty.Register("MinInclusive", typeof(object), typeof(ValueConstraint));

        /// <summary>
        /// MaxInclusiveProperty
        /// </summary>
        public static readonly DependencyProperty MaxInclusiveProperty =
            DependencyProperty.Register("MaxInclusive", typeof(object), typeof(ValueConstraint));

        /// <summary>
        /// Checks the value against the bounds that are set; the message tells the broken bound,
        /// in the text set through the Customizer.
        /// </summary>
        internal bool Validate(object value, IFormatProvider provider, out string message)
        {
            message = null;
            object min = GetValue(MinInclusiveProperty);
            object max = GetValue(MaxInclusiveProperty);

            if (min != null && Compare(value, min, provider) < 0)
            {
                message = string.Format(provider, Customizer.GetCustomizedString("LMSG_ValueConstraint_MinInclusive"), min);
                return false;
            }

            if (max != null && Compare(value, max, provider) > 0)
            {
                message = string.Format(provider, Customizer.GetCustomizedString("LMSG_ValueConstraint_MaxInclusive"), max);
                return false;
            }

            return true;
        }

        private static int Compare(object value, object bound, IFormatProvider provider)
        {
            return Comparer.Default.Compare(Convert.ChangeType(value, bound.GetType(), provider), bound);
        }
    }
}

namespace Infragistics.Windows.Editors.Resources
{
    /// <summary>
    /// Texts the editors show, replaceable by name for all editors at once.
    /// </summary>
    public static class Customizer
    {
        private static readonly Dictionary<string, string> defaults = new Dictionary<string, string>
        {
            { "LMSG_ValueConstraint_MinInclusive", "The value must be greater than or equal to {0}." },
            { "LMSG_ValueConstraint_MaxInclusive", "The value must be less than or equal to {0}." },
        };

        private static readonly Dictionary<string, string> customized = new Dictionary<string, string>();

        /// <summary>
        /// Replaces the text of the given name; null gives the default text back.
        /// </summary>
        public static void SetCustomizedString(string name, string value)
        {
            lock (customized)
            {
                if (value == null)
                {
                    customized.Remove(name);
                }
                else
                {
                    customized[name] = value;
                }
            }
        }

        /// <summary>
        /// The text of the given name: the customized one, else the default, else the name.
        /// </summary>
        public static string GetCustomizedString(string name)
        {
            string text;
            lock (customized)
            {
                if (customized.TryGetValue(name, out text))
                {
                    return text;
                }
            }

            return defaults.TryGetValue(name, out text) ? text : name;
        }
    }
}
