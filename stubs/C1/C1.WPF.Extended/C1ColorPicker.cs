// Stand-in for the ComponentOne WPF controls (C1.WPF.Extended, not served by any registry): the
// colour picker, a plain combo box of the named WPF colours that holds SelectedColor and raises
// SelectedColorChanged whenever it changes.
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.Extended
{
    /// <summary>
    /// Unlike C1's picker, which opens a colour palette and can pick any colour, this stub is a
    /// plain combo box listing only the names of the public static Colors properties.
    /// </summary>
    public class C1ColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color), typeof(C1ColorPicker),
            new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorChanged));

        public C1ColorPicker()
        {
            foreach (PropertyInfo property in typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                Items.Add(property.Name);
            }
            SelectedItem = NameOf(SelectedColor);
        }

        public event EventHandler<PropertyChangedEventArgs<Color>> SelectedColorChanged;

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectedItem != null)
            {
                SelectedColor = (Color)ColorConverter.ConvertFromString((string)SelectedItem);
            }
        }

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1ColorPicker picker = (C1ColorPicker)d;
            Color color = (Color)e.NewValue;
            // A colour with no name leaves the box empty.
            picker.SelectedItem = picker.NameOf(color);
            if (picker.SelectedColorChanged != null)
            {
                picker.SelectedColorChanged(picker, new PropertyChangedEventArgs<Color>(color));
            }
        }

        private string NameOf(Color color)
        {
            return Items.Cast<string>().FirstOrDefault(name => (Color)ColorConverter.ConvertFromString(name) == color);
        }
    }
}
