// Stand-in for the CPF UI framework's item controls (CPF.Controls: ItemsControl, ComboBox, ListBox,
// CheckBox, TabControl/TabItem, TreeView/TreeViewItem, DataGrid with its columns and
// DataGridCellTemplate): items, selection and their change events. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CPF.Drawing;

namespace CPF.Controls
{
    public class ItemsControl : Control
    {
        public static readonly PropertyKey ItemsProperty = new PropertyKey(nameof(Items));
        public static readonly PropertyKey SelectedIndexProperty = new PropertyKey(nameof(SelectedIndex));
        public static readonly PropertyKey SelectionChangedEvent = new PropertyKey(nameof(SelectionChanged));

        public IList Items
        {
            get
            {
                var v = GetValue<IList>();
                if (v == null) { v = new Collection<object>(); SetValue(v); }
                return v;
            }
            set => SetValue(value);
        }

        [PropertyMetadata(-1)]
        public int SelectedIndex
        {
            get => GetValue<int>();
            set
            {
                if (value == SelectedIndex) return;
                SetValue(value);
                Raise(nameof(SelectionChanged), new RoutedEventArgs(this));
            }
        }

        public object SelectedItem
        {
            get
            {
                var i = SelectedIndex;
                var items = Items;
                return i >= 0 && i < items.Count ? items[i] : null;
            }
            set => SelectedIndex = value == null ? -1 : Items.IndexOf(value);
        }

        public event EventHandler SelectionChanged { add => AddHandler(value, nameof(SelectionChanged)); remove => RemoveHandler(value, nameof(SelectionChanged)); }
    }

    public class ComboBox : ItemsControl
    {
    }

    public class ListBox : ItemsControl
    {
    }

    public class CheckBox : ContentControl
    {
        public bool? IsChecked
        {
            get => GetValue<bool?>();
            set
            {
                if (value == IsChecked) return;
                SetValue(value);
                if (value == true) Raise(nameof(Checked), new RoutedEventArgs(this));
            }
        }

        public event EventHandler<RoutedEventArgs> Checked { add => AddHandler(value, nameof(Checked)); remove => RemoveHandler(value, nameof(Checked)); }
    }

    public class TabItem : ContentControl
    {
        public object Header { get => GetValue<object>(); set => SetValue(value); }
        public bool IsSelected { get => GetValue<bool>(); set => SetValue(value); }
    }

    public class TabControl : Control
    {
        public Dock TabStripPlacement { get => GetValue<Dock>(); set => SetValue(value); }
        public static readonly PropertyKey SelectedIndexProperty = new PropertyKey(nameof(SelectedIndex));

        /// <summary>The tabs, kept as the control's children.</summary>
        public UIElementCollection Items => Children;

        public int SelectedIndex
        {
            get => GetValue<int>();
            set
            {
                if (value == SelectedIndex) return;
                SetValue(value);
                for (int i = 0; i < Items.Count; i++)
                    if (Items[i] is TabItem t) t.IsSelected = i == value;
                Raise(nameof(SelectionChanged), new RoutedEventArgs(this));
            }
        }

        public TabItem SelectedItem => SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] as TabItem : null;

        public event EventHandler SelectionChanged { add => AddHandler(value, nameof(SelectionChanged)); remove => RemoveHandler(value, nameof(SelectionChanged)); }
    }

    public class TreeViewItem : ItemsControl
    {
        static readonly List<WeakReference<TreeViewItem>> all = new List<WeakReference<TreeViewItem>>();

        public TreeViewItem()
        {
            lock (all)
            {
                all.RemoveAll(w => !w.TryGetTarget(out _));
                all.Add(new WeakReference<TreeViewItem>(this));
            }
        }

        /// <summary>The item whose Items hold this one (null at the top).</summary>
        public TreeViewItem ParentItem
        {
            get
            {
                lock (all)
                {
                    foreach (var w in all)
                        if (w.TryGetTarget(out var t) && t != this && t.GetValue("Items") is IList items && items.Contains(this))
                            return t;
                }
                return null;
            }
        }

        public object Header { get => GetValue<object>(); set => SetValue(value); }
        public bool IsExpanded { get => GetValue<bool>(); set => SetValue(value); }
        public bool IsSelected { get => GetValue<bool>(); set => SetValue(value); }
    }

    public class TreeViewItemEventArgs : RoutedEventArgs
    {
        public TreeViewItemEventArgs(TreeViewItem item) : base(item) { Item = item; }
        public TreeViewItem Item { get; }
    }

    public class TreeView : ItemsControl
    {
        /// <summary>The selected item at any depth.</summary>
        public new TreeViewItem SelectedItem
        {
            get => GetValue<TreeViewItem>("SelectedTreeViewItem");
            set
            {
                if (value == SelectedItem) return;
                SetValue(value, "SelectedTreeViewItem");
                Raise(nameof(SelectionChanged), new TreeViewItemEventArgs(value));
            }
        }
    }

    /// <summary>A column width: pixels, or "*" for a share of what is left.</summary>
    public struct DataGridLength
    {
        public float Value;
        public bool IsStar;
        public static DataGridLength Star => new DataGridLength { Value = 1, IsStar = true };
        public static implicit operator DataGridLength(float v) => new DataGridLength { Value = v };
        public static implicit operator DataGridLength(string s) => s != null && s.Trim().EndsWith("*")
            ? new DataGridLength { Value = s.Trim() == "*" ? 1 : float.Parse(s.Trim().TrimEnd('*')), IsStar = true }
            : new DataGridLength { Value = float.Parse(s) };
    }

    /// <summary>The row member a column shows.</summary>
    public class DataGridBinding
    {
        public DataGridBinding(string sourcePropertyName, BindingMode bindingMode = BindingMode.OneWay)
        {
            SourcePropertyName = sourcePropertyName;
            BindingMode = bindingMode;
        }

        public string SourcePropertyName { get; set; }
        public BindingMode BindingMode { get; set; }
        public Func<object, object> Convert { get; set; }
        public Func<object, object> ConvertBack { get; set; }
    }

    public class DataGridColumn : CpfObject
    {
        public object Header { get => GetValue<object>(); set => SetValue(value); }
        public DataGridBinding Binding { get => GetValue<DataGridBinding>(); set => SetValue(value); }
        public DataGridLength Width { get => GetValue<DataGridLength>(); set => SetValue(value); }
        public DataGrid DataGrid { get; internal set; }
    }

    public class DataGridTextColumn : DataGridColumn
    {
    }

    public class DataGridTemplateColumn : DataGridColumn
    {
        /// <summary>The DataGridCellTemplate type each cell is built from.</summary>
        public Type CellTemplate { get => GetValue<Type>(); set => SetValue(value); }
    }

    public class DataGridColumnCollection : System.Collections.ObjectModel.Collection<DataGridColumn>
    {
        readonly DataGrid grid;
        internal DataGridColumnCollection(DataGrid grid) { this.grid = grid; }
        protected override void InsertItem(int index, DataGridColumn item)
        {
            item.DataGrid = grid;
            base.InsertItem(index, item);
        }
    }

    public class DataGrid : ItemsControl
    {
        DataGridColumnCollection columns;

        public DataGridColumnCollection Columns => columns ??= new DataGridColumnCollection(this);
        public uint AlternationCount { get => GetValue<uint>(); set => SetValue(value); }

        /// <summary>New items give one cell per row and template column, the row as its DataContext.</summary>
        protected override void OnPropertyChanged(string propertyName, object oldValue, object newValue, PropertyMetadataAttribute propertyMetadata)
        {
            base.OnPropertyChanged(propertyName, oldValue, newValue, propertyMetadata);
            if (propertyName != nameof(Items)) return;
            Children.Clear();
            if (newValue is not IEnumerable rows) return;
            foreach (var row in rows)
                foreach (var column in Columns.OfType<DataGridTemplateColumn>().Where(c => c.CellTemplate != null))
                {
                    var cell = new DataGridCell { Column = column, DataContext = row };
                    var template = (DataGridCellTemplate)Activator.CreateInstance(column.CellTemplate, true);
                    template.Cell = cell;
                    cell.Children.Add(template);
                    Children.Add(cell);
                }
        }
    }

    public class DataGridCell : Control
    {
        public DataGridColumn Column { get; internal set; }
    }

    /// <summary>The content of a template column's cell; built per row with the row as DataContext.</summary>
    public class DataGridCellTemplate : Control
    {
        public DataGridCell Cell { get; internal set; }

        protected Func<object, object> Convert(Func<object, object> convert) => convert;
        protected Func<object, object> ConvertBack(Func<object, object> convertBack) => convertBack;

        protected void Error(Binding binding, object value, Exception exception)
        {
            Console.Error.WriteLine($"binding {binding?.SourcePropertyName}: {exception?.Message}");
        }
    }
}
