// Stand-in for DevExpress WPF (not served here): only the types and members RENVILIO uses,
// each a thin subclass of the nearest WPF control that hands on to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/core", "DevExpress.Xpf.Core")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/layoutcontrol", "DevExpress.Xpf.LayoutControl")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/windowsui", "DevExpress.Xpf.WindowsUI")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/navbar", "DevExpress.Xpf.NavBar")]

namespace DevExpress.Xpf.Core
{
    public class DXWindow : Window { }

    public static class DXMessageBox
    {
        public static MessageBoxResult Show(string text) => MessageBox.Show(text);
        public static MessageBoxResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon) => MessageBox.Show(text, caption, button, icon);
    }

    public class SimpleButton : Button { }
}

namespace DevExpress.Xpf.Editors
{
    public class TextEdit : TextBox
    {
        public event EventHandler<EditValueChangedEventArgs> EditValueChanged;
        /// <summary>
        /// NullText is only a tooltip in this stub, whereas DevExpress shows it as placeholder text
        /// inside the empty editor.
        /// </summary>
        public string NullText { get => (string)ToolTip; set => ToolTip = value; }
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, new EditValueChangedEventArgs());
        }
    }

    public class DateEdit : DatePicker
    {
        public DateTime DateTime { get => SelectedDate ?? DateTime.MinValue; set => SelectedDate = value; }
        /// <summary>
        /// Mask and MaskUseAsDisplayFormat are stored but ignored in this stub, whereas DevExpress
        /// uses the mask to format and constrain the date.
        /// </summary>
        public string Mask { get; set; }
        public bool MaskUseAsDisplayFormat { get; set; }
    }

    public class ComboBoxEdit : ComboBox
    {
        public event EventHandler<EditValueChangedEventArgs> EditValueChanged;
        public bool IsTextEditable { get => IsEditable; set => IsEditable = value; }
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            EditValueChanged?.Invoke(this, new EditValueChangedEventArgs());
        }
    }

    public class ComboBoxEditItem : ComboBoxItem { }

    public class ComboBoxEditSettings : DependencyObject
    {
        public List<object> Items { get; } = new List<object>();
        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }
    }

    public class CheckEdit : CheckBox { }
    /// <summary>
    /// These args carry no data in this stub, whereas DevExpress's EditValueChangedEventArgs expose
    /// OldValue and NewValue.
    /// </summary>
    public class EditValueChangedEventArgs : RoutedEventArgs { }
}

namespace DevExpress.Xpf.Grid
{
    public enum MultiSelectMode { None, Row }
    public enum AutoGenerateColumnsMode { None, AddNew }
    public enum GridViewNavigationStyle { Cell, Row }
    public enum ShowSearchPanelMode { Default, Never }

    public class GridControl : DataGrid
    {
        DataViewBase view;
        public event EventHandler<SelectedItemChangedEventArgs> SelectedItemChanged;

        public DataViewBase View
        {
            get => view;
            set
            {
                view = value;
                view.Grid = this;
                view.Apply();
            }
        }

        // DataGrid 의 같은 이름 속성을 XAML 에서 가리도록 이 형식에 다시 등록한다.
        public static readonly new DependencyProperty SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(MultiSelectMode), typeof(GridControl),
            new PropertyMetadata(MultiSelectMode.None, (d, e) => ((DataGrid)d).SelectionMode = (MultiSelectMode)e.NewValue == MultiSelectMode.Row ? DataGridSelectionMode.Extended : DataGridSelectionMode.Single));
        public static readonly new DependencyProperty AutoGenerateColumnsProperty = DependencyProperty.Register("AutoGenerateColumns", typeof(AutoGenerateColumnsMode), typeof(GridControl),
            new PropertyMetadata(AutoGenerateColumnsMode.None, (d, e) => ((DataGrid)d).AutoGenerateColumns = (AutoGenerateColumnsMode)e.NewValue != AutoGenerateColumnsMode.None));

        public GridControl()
        {
            base.SelectionMode = DataGridSelectionMode.Single;
            base.AutoGenerateColumns = false;
            CanUserAddRows = CanUserDeleteRows = false;
        }

        public new MultiSelectMode SelectionMode { get => (MultiSelectMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public new AutoGenerateColumnsMode AutoGenerateColumns { get => (AutoGenerateColumnsMode)GetValue(AutoGenerateColumnsProperty); set => SetValue(AutoGenerateColumnsProperty, value); }

        /// <summary>
        /// In this stub the loading panel only switches the grid's cursor to the wait cursor,
        /// whereas DevExpress draws a loading indicator over the grid.
        /// </summary>
        public bool ShowLoadingPanel
        {
            get => Cursor == Cursors.Wait;
            set => Cursor = value ? Cursors.Wait : null;
        }

        internal ScrollViewer ScrollViewer => GetTemplateChild("DG_ScrollViewer") as ScrollViewer;

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            (view as TreeListView)?.Load(newValue);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            SelectedItemChanged?.Invoke(this, new SelectedItemChangedEventArgs());
        }
    }

    public class GridColumn : DataGridTextColumn
    {
        public string FieldName { get => (Binding as Binding)?.Path.Path; set => Binding = new Binding(value); }
        public Editors.ComboBoxEditSettings EditSettings { get; set; }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem) =>
            EditSettings == null ? base.GenerateElement(cell, dataItem) : Combo(false);

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem) =>
            EditSettings == null ? base.GenerateEditingElement(cell, dataItem) : Combo(true);

        ComboBox Combo(bool enabled)
        {
            var box = new ComboBox
            {
                IsEnabled = enabled,
                DisplayMemberPath = "Value",
                SelectedValuePath = "Key",
                ItemsSource = EditSettings.Items.Select(i => new KeyValuePair<object, object>(
                    i.GetType().GetProperty(EditSettings.ValueMember).GetValue(i),
                    i.GetType().GetProperty(EditSettings.DisplayMember).GetValue(i))).ToList(),
            };
            box.SetBinding(Selector.SelectedValueProperty, new Binding(FieldName) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            return box;
        }
    }

    public abstract class DataViewBase : FrameworkContentElement
    {
        internal GridControl Grid;

        bool allowEditing = true, autoWidth;

        // XAML 은 뷰를 속성보다 먼저 그리드에 넘기므로, 붙기 전후 어느 쪽에서 정해도 그리드에 반영한다.
        public bool AllowEditing { get => allowEditing; set { allowEditing = value; Apply(); } }
        public bool AutoWidth { get => autoWidth; set { autoWidth = value; Apply(); } }

        internal void Apply()
        {
            if (Grid == null) return;
            Grid.IsReadOnly = !allowEditing;
            if (autoWidth) Grid.ColumnWidth = new DataGridLength(1, DataGridLengthUnitType.Star);
        }

        public string SearchString
        {
            set
            {
                Grid.Items.Filter = string.IsNullOrEmpty(value) ? (Predicate<object>)null : row => Grid.Columns.OfType<GridColumn>()
                    .Any(c => Convert.ToString(row.GetType().GetProperty(c.FieldName)?.GetValue(row)).Contains(value));
            }
        }

        public void MovePrevPage() => Grid.ScrollViewer?.PageUp();
        public void MoveNextPage() => Grid.ScrollViewer?.PageDown();
    }

    public class TableView : DataViewBase
    {
        /// <summary>
        /// These three settings are stored but ignored in this stub, whereas DevExpress uses them
        /// to show the group panel, set keyboard navigation and show the search panel.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
        public GridViewNavigationStyle NavigationStyle { get; set; }
        public ShowSearchPanelMode ShowSearchPanelMode { get; set; }
    }

    // 행은 Nodes 와 같다: ItemsSource 를 넣으면 Nodes 가 새로 만들어지고, Nodes 를 고치면 행이 따라간다.
    public class TreeListView : DataViewBase
    {
        bool syncing;
        public ObservableCollection<TreeListNode> Nodes { get; } = new ObservableCollection<TreeListNode>();
        /// <summary>
        /// This stub shows no checkboxes and builds nodes as a flat list, whereas DevExpress
        /// renders a hierarchy and node checkboxes.
        /// </summary>
        public bool ShowCheckboxes { get; set; }
        public IList SelectedRows => Grid.SelectedItems;
        public TreeListNode FocusedNode => Nodes.FirstOrDefault(n => n.Content == Grid.SelectedItem);

        public TreeListView()
        {
            Nodes.CollectionChanged += (s, e) => Sync(() => Grid.ItemsSource = Nodes.Select(n => n.Content).ToList());
        }

        internal void Load(IEnumerable rows) => Sync(() =>
        {
            Nodes.Clear();
            foreach (var row in rows ?? new object[0]) Nodes.Add(new TreeListNode(row));
        });

        void Sync(Action action)
        {
            if (syncing) return;
            syncing = true;
            try { action(); } finally { syncing = false; }
        }

        public void DeleteNode(TreeListNode node) => Nodes.Remove(node);
        /// <summary>
        /// This stub only commits the pending edit, whereas DevExpress moves focus to the previous
        /// cell.
        /// </summary>
        public void MovePrevCell() => Grid.CommitEdit();
    }

    public class TreeListNode
    {
        public TreeListNode(object content) { Content = content; }
        public object Content { get; }
        public bool IsCheckBoxEnabled { get; set; }
    }

    public class SelectedItemChangedEventArgs : RoutedEventArgs { }
}

namespace DevExpress.Xpf.LayoutControl
{
    public class TileLayoutControl : WrapPanel { }
    public enum TileSize { Small, Large }

    public class Tile : Button
    {
        TileSize size;
        public new event EventHandler Click;

        public Tile() { Size = TileSize.Large; Margin = new Thickness(5); }

        public object Header { get => Content; set => Content = value; }
        public TileSize Size { get => size; set { size = value; Width = value == TileSize.Large ? 310 : 150; Height = 150; } }

        protected override void OnClick() { base.OnClick(); Click?.Invoke(this, EventArgs.Empty); }
    }
}

namespace DevExpress.Xpf.WindowsUI
{
    public class PageView : TabControl { }
    public class PageViewItem : TabItem { }
}

namespace DevExpress.Xpf.NavBar
{
    public class NavBarControl : TreeView
    {
        public ItemCollection Groups => Items;
        public ExplorerBarView View { get; set; }
    }

    public class NavBarGroup : TreeViewItem
    {
        public NavBarGroup() { IsExpanded = true; }
    }

    public class NavBarItem : Button { }
    public class ExplorerBarView { }
}
