/*
 * A numeric spin control that keeps a double Value and a formatted ValueAsString in step with a
 * text box part of its template. Setting Value, or any change of ValueProperty, runs RefreshData.
 * RefreshData counts or keeps the decimal places, rounds, formats the number with the current
 * culture and writes the text back through ValueAsString. ValueAsString in turn parses the text,
 * updates the text box and sets ValueProperty, which raises the bubbling ValueChanged event.
 * Before the template exists the number is stored unformatted, and the first render formats it
 * once.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace GalteDor
{
    /// <summary>
    /// ObberaSpinButton Klasse
    /// </summary>
    public class ObberaSpinButton : Control
    {
        #region ValueProperty

        /// <summary>
        /// ValueProperty
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double), typeof(ObberaSpinButton), new FrameworkPropertyMetadata(OnValueChanged));

        /// <summary>
        /// ValueChangedEvent
        /// </summary>
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<double>), typeof(ObberaSpinButton));

        /// <summary>
        /// ValueChanged
        /// </summary>
        public event RoutedPropertyChangedEventHandler<double> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        /// <summary>
        /// ValueAsString Eigenschaft
        /// </summary>
        public string ValueAsString
        {
            get
            {
                return valueAsString;
            }

            set
            {
                // Equal strings are skipped. This is what ends the round trip between this setter
                // and RefreshData once the formatted text stops changing.
                if (valueAsString != value)
                {

                    string separator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

                    // The other culture's separator is rejected before parsing. Example: with a
                    // comma separator, "1.5" throws here; otherwise the current culture would read
                    // the dot as a group separator and parse it as 15.
                    if (separator == "," && value.Contains(".") || separator == "." && value.Contains(","))
                    {
                        throw new FormatException("Cannot parse value:" + value + " to a valid double!");
                    }

                    // Parsing throws on an empty or non-numeric string before the field is
                    // updated.
                    double parsedValue = double.Parse(value, CultureInfo.CurrentCulture);
                    valueAsString = value;

                    ObberaSpinButtonTextBox textBox = null;
                    if (Template != null)
                    {
                        // The cast throws if the named element exists but has another type. A
                        // template without the part leaves textBox null, and then only the number
                        // is stored.
                        textBox = (ObberaSpinButtonTextBox)Template.FindName("ObberaSpinButtonTextBox", this);
                    }

                    if (textBox != null)
                    {
                        // The decimal count comes from the incoming text, so "2,50" shows two
                        // places even though the number is 2.5.
                        SetTextBoxNumberOfDecimals(textBox, valueAsString);
                        textBox.Text = valueAsString;
                    }

                    // Setting ValueProperty to a new number runs the change callback, which calls
                    // RefreshData with it and raises ValueChanged.
                    this.SetValue(ValueProperty, parsedValue);
                }
            }
        }

        /// <summary>
        /// Value Eigenschaft
        /// </summary>
        public double Value
        {
            get
            {
                return ((double)GetValue(ValueProperty));
            }

            set
            {
                // An equal value does nothing, not even a reformat of the text.
                if (value != this.Value)
                {
                    RefreshData(value);
                }
            }
        }

        /// <summary>
        /// RefreshData
        /// </summary>
        /// <param name="val">val</param>
        private void RefreshData(double val)
        {
            ObberaSpinButtonTextBox textBox = null;
            if (Template != null)
            {
                textBox = (ObberaSpinButtonTextBox)Template.FindName("ObberaSpinButtonTextBox", this);
            }

            if (textBox != null)
            {
                // When counting is off, the text box keeps its current number of decimals and the
                // value is rounded to it. Example: with NumberOfDecimals 2, val 3.14159 becomes
                // 3.14 and the text "3.14" in a dot culture.
                if (DoCountDecimals == true)
                {
                    // This search uses the current culture's separator, the same culture the
                    // string comes from.
                    SetTextBoxNumberOfDecimals(textBox, val.ToString());
                }

                // With counting on, the count comes from the value's own text, so rounding drops
                // no digits: 1.25 counts 2 places and stays 1.25.
                double roundedValue = Math.Round(val, textBox.NumberOfDecimals);

                if (val.ToString().Length > 0)
                {
                    // Builds a fixed-point format such as {0:f2} for two decimals, so the text has
                    // exactly that many places: 3 becomes "3.00".
                    string format = "{0:f";
                    format += textBox.NumberOfDecimals.ToString(CultureInfo.CurrentCulture) + "}";

                    ValueAsString = string.Format(
                      CultureInfo.CurrentCulture,
                      format,
                      double.Parse(val.ToString(CultureInfo.CurrentCulture), CultureInfo.CurrentCulture),
                      CultureInfo.CurrentCulture);
                }
                else
                {
                    ValueAsString = "0";
                }

                // The value is stored after the string, so ValueProperty ends on the rounded
                // number. If that differs from val, the change callback runs RefreshData again
                // with it.
                this.SetValue(ObberaSpinButton.ValueProperty, roundedValue);
            }
            else
            {
                // Without a template the raw number is stored with no rounding or text update. The
                // first OnRender refreshes it once the template exists.
                this.SetValue(ObberaSpinButton.ValueProperty, val);
            }
        }
        #endregion ValueProperty

        #region ReadOnlyProperty

        /// <summary>
        /// ReadOnlyProperty
        /// </summary>
        public static readonly DependencyProperty ReadOnlyProperty =
            DependencyProperty.Register("ReadOnly", typeof(bool), typeof(ObberaSpinButton));

        /// <summary>
        /// Schreibgeschützt Eigenschaft
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return ((bool)GetValue(ReadOnlyProperty));
            }

            set
            {
                this.SetValue(ReadOnlyProperty, value);
            }
        }
        #endregion ReadOnlyProperty

        #region Properties

        /// <summary>
        /// doCountDecimals Eigenschaft
        /// </summary>
        protected internal bool DoCountDecimals
        {
            get
            {
                // When true, RefreshData sets the decimal count from each incoming value. When
                // false, it rounds to the count already on the text box. It starts true.
                return this.doCountDecimals;
            }

            set
            {
                this.doCountDecimals = value;
            }
        }

        /// <summary>
        /// IsFirstClick Eigenschaft
        /// </summary>
        protected internal bool IsFirstClick
        {
            get
            {
                return this.isFirstclick;
            }

            set
            {
                this.isFirstclick = value;
            }
        }
        #endregion Properties

        /// <summary>
        /// doCountDecimals
        /// </summary>
        private bool doCountDecimals = true;

        /// <summary>
        /// valueAsString
        /// </summary>
        private string valueAsString = string.Empty;

        /// <summary>
        /// isFirstclick
        /// </summary>
        private bool isFirstclick = true;

        /// <summary>
        /// SetTextBoxNumberOfDecimals
        /// </summary>
        /// <param name="textBox">textBox</param>
        /// <param name="value">value</param>
        protected internal void SetTextBoxNumberOfDecimals(ObberaSpinButtonTextBox textBox, string value)
        {
            // The search uses the culture's separator string. Example: "12,345" with a comma
            // separator finds index 2, giving 6 - 2 - 1 = 3 decimals. Text with no separator gives
            // 0.
            int separatorIndex = value.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, StringComparison.CurrentCulture);

            if (separatorIndex >= 0)
            {
                textBox.NumberOfDecimals = value.Length - separatorIndex - 1;
            }
            else
            {
                textBox.NumberOfDecimals = 0;
            }
        }

        /// <summary>
        /// OnValueChanged
        /// </summary>
        /// <param name="args">args</param>
        protected virtual void OnValueChanged(RoutedPropertyChangedEventArgs<double> args)
        {
            // RefreshData runs before the event is raised, so handlers of ValueChanged find the
            // text box and ValueAsString already updated.
            this.RefreshData(args.NewValue);
            this.RaiseEvent(args);
        }

        /// <summary>
        /// OnValueChanged
        /// </summary>
        /// <param name="obj">obj</param>
        /// <param name="args">args</param>
        private static void OnValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ObberaSpinButton spinButton = (ObberaSpinButton)obj;

            // The old and new numbers are wrapped in routed args, so the virtual instance method
            // can be overridden and listeners receive both values.
            RoutedPropertyChangedEventArgs<double> e = new RoutedPropertyChangedEventArgs<double>((double)args.OldValue, (double)args.NewValue, ObberaSpinButton.ValueChangedEvent);
            spinButton.OnValueChanged(e);
        }

        /// <summary>
        /// OnRender
        /// </summary>
        /// <param name="drawingContext">DrawingContext</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // The flag starts true, so the first render formats the value set before the template
            // existed. Later renders skip this.
            if (this._isDirty)
            {
                this.RefreshData(Value);
                this._isDirty = false;
            }
            base.OnRender(drawingContext);
        }

        /// <summary>
        /// _isDirty
        /// </summary>
        private bool _isDirty = true;


        /// <summary>
        /// The template with the ObberaSpinButtonTextBox part comes from Themes/Generic.xaml.
        /// </summary>
        static ObberaSpinButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ObberaSpinButton), new FrameworkPropertyMetadata(typeof(ObberaSpinButton)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObberaSpinButton"/> class.
        /// </summary>
        public ObberaSpinButton()
            : base()
        {
        }
    }
}
