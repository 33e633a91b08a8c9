// Stands in for the Infragistics XamDataGrid (DataPresenter): a plain WPF DataGrid that builds
// its field layout from the DataSource, shows each cell through a CellValuePresenter holding an
// editor, and hands out the selected records with their cells.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;

namespace Infragistics.Windows.DataPresenter
{
    /// <summary>
    /// Where the group-by area is shown; the stand-in has none.
    /// </summary>
    public enum GroupByAreaLocation
    {
        None
    }

    /// <summary>
    /// Clipboard operations the grid allows.
    /// </summary>
    [Flags]
    public enum AllowClipboardOperations
    {
        None = 0,
        Copy = 1
    }

    /// <summary>
    /// Whether records keep their height (Fixed) or can be resized.
    /// </summary>
    public enum DataRecordSizingMode
    {
        Default,
        Fixed
    }

    /// <summary>
    /// What a click on a cell selects: the record (Default) or the cell.
    /// </summary>
    public enum CellClickAction
    {
        Default,
        SelectCell
    }

    /// <summary>
    /// A width in pixels.
    /// </summary>
    public struct FieldLength
    {
        private readonly double value;

        public FieldLength(double value)
        {
            this.value = value;
        }

        public double Value
        {
            get { return value; }
        }
    }

    /// <summary>
    /// Settings of fields; a field's own settings win over its layout's.
    /// </summary>
    public class FieldSettings
    {
        public bool? AllowEdit { get; set; }

        public bool? AllowRecordFiltering { get; set; }

        public bool? AllowResize { get; set; }

        public CellClickAction? CellClickAction { get; set; }

        public Style EditorStyle { get; set; }

        public Style CellValuePresenterStyle { get; set; }

        public double? CellMaxWidth { get; set; }

        public double? CellMinWidth { get; set; }

        public double? CellWidth { get; set; }

        public double? LabelWidth { get; set; }
    }

    /// <summary>
    /// Settings of a layout; a layout's own settings win over the grid's.
    /// </summary>
    public class FieldLayoutSettings
    {
        public bool? AutoGenerateFields { get; set; }

        public AllowClipboardOperations? AllowClipboardOperations { get; set; }

        public bool? CopyFieldLabelsToClipboard { get; set; }

        public DataRecordSizingMode? DataRecordSizingMode { get; set; }

        public bool? HighlightAlternateRecords { get; set; }
    }

    /// <summary>
    /// One column of the data source.
    /// </summary>
    public class Field
    {
        private readonly FieldSettings settings = new FieldSettings();

        internal Field(PropertyDescriptor descriptor)
        {
            Descriptor = descriptor;
        }

        public string Name
        {
            get { return Descriptor.Name; }
        }

        internal Type DataType
        {
            get { return Descriptor.PropertyType; }
        }

        public FieldLength? Width { get; set; }

        public FieldSettings Settings
        {
            get { return settings; }
        }

        internal FieldLayout Owner { get; set; }

        internal PropertyDescriptor Descriptor { get; private set; }

        internal Style EditorStyle
        {
            get { return settings.EditorStyle ?? Owner.FieldSettings.EditorStyle; }
        }

        internal bool AllowEdit
        {
            get { return settings.AllowEdit ?? Owner.FieldSettings.AllowEdit ?? true; }
        }

        /// <summary>
        /// Binding path to this field's value on a record's data item.
        /// </summary>
        internal PropertyPath ValuePath
        {
            get { return new PropertyPath("(0)", Descriptor); }
        }
    }

    /// <summary>
    /// The fields of a layout, in the data source's order.
    /// </summary>
    public class FieldCollection : Collection<Field>
    {
        private readonly FieldLayout owner;

        internal FieldCollection(FieldLayout owner)
        {
            this.owner = owner;
        }

        internal Field Find(string name)
        {
            foreach (Field field in this)
            {
                if (field.Name == name)
                {
                    return field;
                }
            }

            return null;
        }

        protected override void InsertItem(int index, Field item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// The fields the grid shows and their settings.
    /// </summary>
    public class FieldLayout
    {
        private readonly FieldCollection fields;
        private readonly FieldSettings fieldSettings = new FieldSettings();
        private readonly FieldLayoutSettings settings = new FieldLayoutSettings();

        public FieldLayout()
        {
            fields = new FieldCollection(this);
        }

        public FieldCollection Fields
        {
            get { return fields; }
        }

        public FieldSettings FieldSettings
        {
            get { return fieldSettings; }
        }

        public FieldLayoutSettings Settings
        {
            get { return settings; }
        }
    }

    /// <summary>
    /// The grid's layouts; the first one is shown.
    /// </summary>
    public class FieldLayoutCollection : Collection<FieldLayout>
    {
    }

    /// <summary>
    /// The value of one field of a record.
    /// </summary>
    public class Cell
    {
        internal Cell(DataRecord record, Field field)
        {
            Record = record;
            Field = field;
        }

        internal DataRecord Record { get; private set; }

        internal Field Field { get; private set; }

        public object Value
        {
            get { return Field.Descriptor.GetValue(Record.DataItem); }
        }
    }

    /// <summary>
    /// The cells of a record, by field name.
    /// </summary>
    public class CellCollection
    {
        private readonly DataRecord record;

        internal CellCollection(DataRecord record)
        {
            this.record = record;
        }

        public Cell this[string fieldName]
        {
            get
            {
                Field field = record.FieldLayout.Fields.Find(fieldName);
                if (field == null)
                {
                    throw new ArgumentException("No field named " + fieldName, "fieldName");
                }

                return new Cell(record, field);
            }
        }
    }

    /// <summary>
    /// One row of the data source.
    /// </summary>
    public class DataRecord
    {
        internal DataRecord(FieldLayout layout, object dataItem)
        {
            FieldLayout = layout;
            DataItem = dataItem;
            Cells = new CellCollection(this);
        }

        internal object DataItem { get; private set; }

        internal FieldLayout FieldLayout { get; private set; }

        public CellCollection Cells { get; private set; }
    }

    /// <summary>
    /// What is selected in the grid.
    /// </summary>
    public class SelectedItemsCollection
    {
        internal SelectedItemsCollection(IList<DataRecord> records)
        {
            Records = new ReadOnlyCollection<DataRecord>(records);
        }

        public ReadOnlyCollection<DataRecord> Records { get; private set; }
    }

    /// <summary>
    /// Shows one cell: holds the editor of the cell's field, takes its style from the field's
    /// CellValuePresenterStyle and hands its foreground and alignment on to the editor.
    /// </summary>
    public class CellValuePresenter : ContentControl
    {
        /// <summary>
        /// FieldProperty
        /// </summary>
        public static readonly DependencyProperty FieldProperty =
            DependencyProperty.Register("Field", typeof(Field), typeof(CellValuePresenter), new PropertyMetadata(null, OnFieldChanged));

        public Field Field
        {
            get { return (Field)GetValue(FieldProperty); }
            set { SetValue(FieldProperty, value); }
        }

        private static void OnFieldChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CellValuePresenter)d).CreateEditor();
        }

        /// <summary>
        /// The editor is the one the field's EditorStyle is for, else a date editor for dates and
        /// a text editor for the rest; it is bound to the field's value on the record.
        /// </summary>
        private void CreateEditor()
        {
            Field field = Field;
            if (field == null)
            {
                Content = null;
                return;
            }

            Style editorStyle = field.EditorStyle;
            Type editorType;
            if (editorStyle != null && typeof(ValueEditor).IsAssignableFrom(editorStyle.TargetType))
            {
                editorType = editorStyle.TargetType;
            }
            else if (field.DataType == typeof(DateTime))
            {
                editorType = typeof(XamDateTimeEditor);
            }
            else
            {
                editorType = typeof(XamTextEditor);
            }

            ValueEditor editor = (ValueEditor)Activator.CreateInstance(editorType);
            if (editorStyle != null)
            {
                editor.Style = editorStyle;
            }

            // A read-only cell lets clicks through to the grid, so they select.
            editor.IsReadOnly = !field.AllowEdit;
            editor.IsHitTestVisible = field.AllowEdit;
            editor.BorderThickness = new Thickness(0);
            editor.Background = Brushes.Transparent;
            editor.SetBinding(ValueEditor.ValueProperty,
                new Binding { Path = field.ValuePath, Mode = field.AllowEdit ? BindingMode.TwoWay : BindingMode.OneWay });
            editor.SetBinding(Control.ForegroundProperty, new Binding("Foreground") { Source = this });
            editor.SetBinding(Control.HorizontalContentAlignmentProperty, new Binding("HorizontalContentAlignment") { Source = this });
            Content = editor;
        }
    }

    /// <summary>
    /// The data grid: setting DataSource builds the first field layout from the source's
    /// columns (when AutoGenerateFields is not off); the columns follow the layout's fields and
    /// settings once the caller has set them.
    /// </summary>
    public class XamDataGrid : DataGrid
    {
        /// <summary>
        /// SelectedItemsChangedEvent
        /// </summary>
        public static readonly RoutedEvent SelectedItemsChangedEvent =
            EventManager.RegisterRoutedEvent("SelectedItemsChanged", RoutingStrategy.Bubble, typeof(EventHandler<SelectedItemsChangedEventArgs>), typeof(XamDataGrid));

        /// <summary>
        /// DataSourceProperty
        /// </summary>
        public static readonly DependencyProperty DataSourceProperty =
            DependencyProperty.Register("DataSource", typeof(IEnumerable), typeof(XamDataGrid), new PropertyMetadata(null, OnDataSourceChanged));

        /// <summary>
        /// ThemeProperty
        /// </summary>
        public static readonly DependencyProperty ThemeProperty =
            DependencyProperty.Register("Theme", typeof(string), typeof(XamDataGrid));

        /// <summary>
        /// AutoFitProperty
        /// </summary>
        public static readonly DependencyProperty AutoFitProperty =
            DependencyProperty.Register("AutoFit", typeof(bool), typeof(XamDataGrid));

        /// <summary>
        /// GroupByAreaLocationProperty
        /// </summary>
        public static readonly DependencyProperty GroupByAreaLocationProperty =
            DependencyProperty.Register("GroupByAreaLocation", typeof(GroupByAreaLocation), typeof(XamDataGrid));

        private readonly FieldLayoutCollection fieldLayouts = new FieldLayoutCollection();
        private readonly FieldLayoutSettings fieldLayoutSettings = new FieldLayoutSettings();
        private readonly ObservableCollection<object> dataItems = new ObservableCollection<object>();
        private bool columnsPending;

        public XamDataGrid()
        {
            AutoGenerateColumns = false;
            CanUserAddRows = false;
            CanUserDeleteRows = false;
            ItemsSource = dataItems;
        }

        public event EventHandler<SelectedItemsChangedEventArgs> SelectedItemsChanged
        {
            add { AddHandler(SelectedItemsChangedEvent, value); }
            remove { RemoveHandler(SelectedItemsChangedEvent, value); }
        }

        /// <summary>
        /// The records shown; while it is null the grid shows DataItems.
        /// </summary>
        public IEnumerable DataSource
        {
            get { return (IEnumerable)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        /// <summary>
        /// Items shown when there is no DataSource.
        /// </summary>
        public ObservableCollection<object> DataItems
        {
            get { return dataItems; }
        }

        public string Theme
        {
            get { return (string)GetValue(ThemeProperty); }
            set { SetValue(ThemeProperty, value); }
        }

        /// <summary>
        /// Fields without a width share the grid's width.
        /// </summary>
        public bool AutoFit
        {
            get { return (bool)GetValue(AutoFitProperty); }
            set { SetValue(AutoFitProperty, value); }
        }

        public GroupByAreaLocation GroupByAreaLocation
        {
            get { return (GroupByAreaLocation)GetValue(GroupByAreaLocationProperty); }
            set { SetValue(GroupByAreaLocationProperty, value); }
        }

        public FieldLayoutCollection FieldLayouts
        {
            get { return fieldLayouts; }
        }

        public FieldLayoutSettings FieldLayoutSettings
        {
            get { return fieldLayoutSettings; }
        }

        /// <summary>
        /// The records whose rows are selected.
        /// </summary>
        public new SelectedItemsCollection SelectedItems
        {
            get
            {
                List<DataRecord> records = new List<DataRecord>();
                if (fieldLayouts.Count > 0)
                {
                    foreach (object item in base.SelectedItems)
                    {
                        if (item != CollectionView.NewItemPlaceholder)
                        {
                            records.Add(new DataRecord(fieldLayouts[0], item));
                        }
                    }
                }

                return new SelectedItemsCollection(records);
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            RaiseEvent(new SelectedItemsChangedEventArgs(SelectedItemsChangedEvent, this));
        }

        protected override void OnSelectedCellsChanged(SelectedCellsChangedEventArgs e)
        {
            base.OnSelectedCellsChanged(e);
            RaiseEvent(new SelectedItemsChangedEventArgs(SelectedItemsChangedEvent, this));
        }

        private static void OnDataSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((XamDataGrid)d).ApplyDataSource((IEnumerable)e.NewValue);
        }

        private void ApplyDataSource(IEnumerable source)
        {
            if (source == null)
            {
                ItemsSource = dataItems;
                return;
            }

            if (fieldLayoutSettings.AutoGenerateFields != false && fieldLayouts.Count == 0)
            {
                fieldLayouts.Add(CreateLayout(source));
            }

            ItemsSource = source;

            // The caller sets the fields' settings right after the source, so the columns are
            // built once that code has run.
            if (!columnsPending)
            {
                columnsPending = true;
                Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(BuildColumns));
            }
        }

        /// <summary>
        /// One field per column of the source: a typed list names them, else the first item's
        /// properties.
        /// </summary>
        private static FieldLayout CreateLayout(IEnumerable source)
        {
            PropertyDescriptorCollection properties = null;
            ITypedList typedList = source as ITypedList;
            if (typedList != null)
            {
                properties = typedList.GetItemProperties(null);
            }
            else
            {
                IEnumerator enumerator = source.GetEnumerator();
                if (enumerator.MoveNext() && enumerator.Current != null)
                {
                    properties = TypeDescriptor.GetProperties(enumerator.Current);
                }
            }

            FieldLayout layout = new FieldLayout();
            if (properties != null)
            {
                foreach (PropertyDescriptor property in properties)
                {
                    layout.Fields.Add(new Field(property));
                }
            }

            return layout;
        }

        private void BuildColumns()
        {
            columnsPending = false;
            Columns.Clear();
            if (fieldLayouts.Count == 0)
            {
                return;
            }

            FieldLayout layout = fieldLayouts[0];
            FieldLayoutSettings own = layout.Settings;

            AllowClipboardOperations clipboard = own.AllowClipboardOperations ?? fieldLayoutSettings.AllowClipboardOperations ?? AllowClipboardOperations.Copy;
            bool copyLabels = own.CopyFieldLabelsToClipboard ?? fieldLayoutSettings.CopyFieldLabelsToClipboard ?? false;
            if ((clipboard & AllowClipboardOperations.Copy) == 0)
            {
                ClipboardCopyMode = DataGridClipboardCopyMode.None;
            }
            else
            {
                ClipboardCopyMode = copyLabels ? DataGridClipboardCopyMode.IncludeHeader : DataGridClipboardCopyMode.ExcludeHeader;
            }

            DataRecordSizingMode sizing = own.DataRecordSizingMode ?? fieldLayoutSettings.DataRecordSizingMode ?? DataRecordSizingMode.Default;
            CanUserResizeRows = sizing != DataRecordSizingMode.Fixed;

            bool highlight = own.HighlightAlternateRecords ?? fieldLayoutSettings.HighlightAlternateRecords ?? false;
            AlternationCount = highlight ? 2 : 0;
            AlternatingRowBackground = highlight ? SystemColors.ControlLightBrush : null;

            SelectionUnit = layout.FieldSettings.CellClickAction == CellClickAction.SelectCell
                ? DataGridSelectionUnit.CellOrRowHeader
                : DataGridSelectionUnit.FullRow;

            foreach (Field field in layout.Fields)
            {
                Columns.Add(CreateColumn(layout.FieldSettings, field));
            }
        }

        private DataGridColumn CreateColumn(FieldSettings layoutSettings, Field field)
        {
            FieldSettings own = field.Settings;
            DataGridTemplateColumn column = new DataGridTemplateColumn();
            column.Header = field.Name;
            column.IsReadOnly = !field.AllowEdit;
            column.CanUserResize = own.AllowResize ?? layoutSettings.AllowResize ?? true;

            // A source sorts only values it can compare.
            column.CanUserSort = typeof(IComparable).IsAssignableFrom(field.DataType);
            column.SortMemberPath = field.Name;
            column.ClipboardContentBinding = new Binding { Path = field.ValuePath, Mode = BindingMode.OneWay };

            double? width = field.Width.HasValue ? field.Width.Value.Value : own.CellWidth ?? layoutSettings.CellWidth ?? own.LabelWidth ?? layoutSettings.LabelWidth;
            if (width.HasValue)
            {
                column.Width = new DataGridLength(width.Value);
            }
            else if (AutoFit)
            {
                column.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
            }

            double? minWidth = own.CellMinWidth ?? layoutSettings.CellMinWidth;
            if (minWidth.HasValue)
            {
                column.MinWidth = minWidth.Value;
            }

            double? maxWidth = own.CellMaxWidth ?? layoutSettings.CellMaxWidth;
            if (maxWidth.HasValue)
            {
                column.MaxWidth = maxWidth.Value;
            }

            FrameworkElementFactory presenter = new FrameworkElementFactory(typeof(CellValuePresenter));
            presenter.SetValue(CellValuePresenter.FieldProperty, field);
            Style presenterStyle = own.CellValuePresenterStyle ?? layoutSettings.CellValuePresenterStyle;
            if (presenterStyle != null)
            {
                presenter.SetValue(FrameworkElement.StyleProperty, presenterStyle);
            }

            column.CellTemplate = new DataTemplate { VisualTree = presenter };
            return column;
        }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    /// <summary>
    /// Raised by the grid when its selection changed.
    /// </summary>
    public class SelectedItemsChangedEventArgs : RoutedEventArgs
    {
        public SelectedItemsChangedEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }
    }
}
