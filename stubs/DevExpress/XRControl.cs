// Stands in for DevExpress XtraReports (DevExpress.XtraReports.UI): the control base, its
// collections, style priorities and data bindings.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// A report control: holds its layout and style settings, its text, child controls and data
    /// bindings.
    /// </summary>
    public class XRControl : Component
    {
        private string _text;

        public XRControl()
        {
            Visible = true;
            CanGrow = true;
            WordWrap = true;
            Controls = new XRCollection<XRControl>();
            DataBindings = new XRBindingCollection();
            StylePriority = new StylePriority();
        }

        public event EventHandler TextChanged;

        public string Name { get; set; }

        public virtual string Text
        {
            get { return _text; }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    TextChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool Visible { get; set; }
        public bool CanGrow { get; set; }
        public bool CanShrink { get; set; }
        public bool WordWrap { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public BorderSide Borders { get; set; }
        public Color BorderColor { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }

        public float WidthF
        {
            get { return SizeF.Width; }
            set { SizeF = new SizeF(value, SizeF.Height); }
        }

        public float HeightF
        {
            get { return SizeF.Height; }
            set { SizeF = new SizeF(SizeF.Width, value); }
        }

        public StylePriority StylePriority { get; private set; }
        public XRCollection<XRControl> Controls { get; private set; }
        public XRBindingCollection DataBindings { get; private set; }

        /// <summary>
        /// The text the control prints.
        /// </summary>
        internal virtual string PrintedText
        {
            get { return Text; }
        }

        /// <summary>
        /// Sets the bound properties from the given data row (none when row is null).
        /// </summary>
        internal void ApplyBindings(object row)
        {
            foreach (XRBinding binding in DataBindings)
            {
                if (binding.PropertyName == "Text")
                {
                    Text = binding.GetText(row);
                }
            }
        }

        /// <summary>
        /// Writes the visible text of this control and its children as plain text lines, bound
        /// values taken from the given data row.
        /// </summary>
        internal virtual void WriteText(TextWriter writer, object row)
        {
            ApplyBindings(row);
            if (!string.IsNullOrEmpty(PrintedText))
            {
                writer.WriteLine(PrintedText);
            }
            WriteChildren(writer, Controls, row);
        }

        internal static void WriteChildren(TextWriter writer, IEnumerable<XRControl> controls, object row)
        {
            foreach (XRControl control in controls)
            {
                if (control.Visible)
                {
                    control.WriteText(writer, row);
                }
            }
        }
    }

    public class XRCollection<T> : Collection<T>
    {
        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }
    }

    /// <summary>
    /// Whether the control's own style values are used instead of its parent's.
    /// </summary>
    public class StylePriority
    {
        public StylePriority()
        {
            UseFont = true;
            UseBorders = true;
            UseBorderColor = true;
            UseBackColor = true;
            UsePadding = true;
            UseTextAlignment = true;
        }

        public bool UseFont { get; set; }
        public bool UseBorders { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UsePadding { get; set; }
        public bool UseTextAlignment { get; set; }
    }

    /// <summary>
    /// Binds a control property to a member of the items of a data source.
    /// </summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            DataMember = dataMember;
            FormatString = formatString;
        }

        public string PropertyName { get; private set; }
        public object DataSource { get; private set; }
        public string DataMember { get; private set; }
        public string FormatString { get; private set; }

        /// <summary>
        /// The bound member of the row, formatted with FormatString; empty when there is no row.
        /// </summary>
        internal string GetText(object row)
        {
            object value = null;
            if (row != null)
            {
                PropertyDescriptor member = TypeDescriptor.GetProperties(row).Find(DataMember, true);
                if (member != null)
                {
                    value = member.GetValue(row);
                }
            }
            if (string.IsNullOrEmpty(FormatString))
            {
                return Convert.ToString(value);
            }
            return string.Format(FormatString, value);
        }
    }

    public class XRBindingCollection : Collection<XRBinding>
    {
        public XRBinding Add(string propertyName, object dataSource, string dataMember)
        {
            return Add(propertyName, dataSource, dataMember, null);
        }

        public XRBinding Add(string propertyName, object dataSource, string dataMember, string formatString)
        {
            XRBinding binding = new XRBinding(propertyName, dataSource, dataMember, formatString);
            Add(binding);
            return binding;
        }
    }
}
