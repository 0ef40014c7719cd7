// Stand-in for the DevExpress XtraGrid control with its WinExplorer view, written on Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.WinExplorer;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode
    {
        Default,
        Custom
    }

    // The control paints the items of its WinExplorer main view.
    public class GridControl : EditorContainer
    {
        public const int InvalidRowHandle = int.MinValue;
        private object m_dataSource;
        private INotifyCollectionChanged m_observableList;
        private BaseView m_mainView;

        public ItemCollection<BaseView> ViewCollection { get; } = new ItemCollection<BaseView>();

        // The list behind DataSource: an IListSource gives its list, a BindingSource is a list itself.
        public IList DataList { get; private set; }

        public object DataSource
        {
            get => m_dataSource;
            set
            {
                if (m_dataSource is IBindingList oldList)
                {
                    oldList.ListChanged -= DataList_ListChanged;
                }

                m_dataSource = value;
                if (value is IBindingList newList)
                {
                    newList.ListChanged += DataList_ListChanged;
                }

                RefreshDataSource();
            }
        }

        public BaseView MainView
        {
            get => m_mainView;
            set
            {
                m_mainView = value;
                value.GridControl = this;
                RefreshDataSource();
            }
        }

        private WinExplorerView View => m_mainView as WinExplorerView;

        public void RefreshDataSource()
        {
            DataList = m_dataSource is IListSource source ? source.GetList() : m_dataSource as IList;

            // A BindingSource does not pass on the changes of an ObservableCollection, so the inner list is followed too.
            var inner = (m_dataSource as BindingSource)?.List as INotifyCollectionChanged;
            if (inner != m_observableList)
            {
                if (m_observableList != null)
                {
                    m_observableList.CollectionChanged -= DataList_CollectionChanged;
                }

                m_observableList = inner;
                if (inner != null)
                {
                    inner.CollectionChanged += DataList_CollectionChanged;
                }
            }

            if (!IsLoading)
            {
                View?.RefreshData();
            }
        }

        protected override void OnEndInit()
        {
            RefreshDataSource();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            View?.Draw(e.Graphics, e.ClipRectangle);
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            View?.LayoutItems();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            View?.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            View?.OnMouseUp(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            View?.OnMouseDoubleClick(e);
        }

        private void DataList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.PropertyDescriptorChanged)
            {
                RefreshDataSource();
            }
        }

        private void DataList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshDataSource();
        }
    }
}

namespace DevExpress.XtraGrid.WinExplorer
{
    public enum ItemHoverBordersShowMode
    {
        Auto,
        Always,
        Never
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool ReadOnly { get; set; }

        public bool AllowEdit { get; set; } = true;
    }

    public class GridColumn
    {
        public string Name { get; set; }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; } = -1;

        public FormatInfo GroupFormat { get; } = new FormatInfo();

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public ColumnSortMode SortMode { get; set; }

        public UnboundColumnType UnboundType { get; set; }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }

        public ColumnSortOrder SortOrder { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public virtual GridControl GridControl { get; set; }

        public bool IsLoading { get; private set; }

        public void BeginInit()
        {
            IsLoading = true;
        }

        public void EndInit()
        {
            IsLoading = false;
            OnEndInit();
        }

        protected virtual void OnEndInit()
        {
            GridControl?.Invalidate();
        }
    }

    public class ColumnView : BaseView
    {
        public ItemCollection<GridColumn> Columns { get; } = new ItemCollection<GridColumn>();

        public ItemCollection<GridColumnSortInfo> SortInfo { get; } = new ItemCollection<GridColumnSortInfo>();
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }

        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, int listSourceRowIndex1,
            int listSourceRowIndex2, ColumnSortOrder sortOrder)
        {
            Column = column;
            Value1 = value1;
            Value2 = value2;
            ListSourceRowIndex1 = listSourceRowIndex1;
            ListSourceRowIndex2 = listSourceRowIndex2;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }

        public object Value1 { get; }

        public object Value2 { get; }

        public int ListSourceRowIndex1 { get; }

        public int ListSourceRowIndex2 { get; }

        public ColumnSortOrder SortOrder { get; }

        public int Result { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, bool isGetData)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Row = row;
            IsGetData = isGetData;
        }

        public GridColumn Column { get; }

        public int ListSourceRowIndex { get; }

        public object Row { get; }

        public bool IsGetData { get; }

        public bool IsSetData => !IsGetData;

        public object Value { get; set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow, bool visible)
        {
            ListSourceRow = listSourceRow;
            Visible = visible;
        }

        public int ListSourceRow { get; }

        public bool Visible { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    // The table view is only declared by the form; the WinExplorer view shows the data.
    public class GridView : ColumnView
    {
    }
}

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public enum WinExplorerViewStyle
    {
        Default,
        ExtraLarge,
        Large,
        Medium,
        Small,
        List,
        Tiles,
        Content
    }

    public enum IconItemSelectionMode
    {
        Press,
        Click
    }

    public class WinExplorerViewColumns
    {
        public GridColumn TextColumn { get; set; }

        public GridColumn DescriptionColumn { get; set; }

        public GridColumn GroupColumn { get; set; }

        public GridColumn ExtraLargeImageColumn { get; set; }

        public GridColumn LargeImageColumn { get; set; }

        public GridColumn MediumImageColumn { get; set; }

        public GridColumn SmallImageColumn { get; set; }
    }

    public class WinExplorerViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;

        public bool EnableSmoothScrolling { get; set; }
    }

    public class WinExplorerViewOptionsSelection
    {
        public bool AllowMarqueeSelection { get; set; }

        public IconItemSelectionMode ItemSelectionMode { get; set; }

        public bool MultiSelect { get; set; }
    }

    public class WinExplorerViewOptionsView
    {
        private readonly WinExplorerView m_view;
        private WinExplorerViewStyle m_style;

        public WinExplorerViewOptionsView(WinExplorerView view)
        {
            m_view = view;
        }

        public ImageLayoutMode ImageLayoutMode { get; set; }

        public XtraGrid.WinExplorer.ItemHoverBordersShowMode ItemHoverBordersShowMode { get; set; }

        public bool ShowExpandCollapseButtons { get; set; }

        public WinExplorerViewStyle Style
        {
            get => m_style;
            set
            {
                m_style = value;
                m_view.LayoutItems();
            }
        }
    }

    public class WinExplorerItemViewInfo
    {
        public int RowHandle { get; internal set; }

        public object Row { get; internal set; }

        public Rectangle Bounds { get; internal set; }

        public Rectangle ImageContentBounds { get; internal set; }

        public Rectangle TextBounds { get; internal set; }

        public Rectangle DescriptionBounds { get; internal set; }

        public bool IsSelected { get; internal set; }
    }

    public class WinExplorerGroupViewInfo
    {
        public int RowHandle { get; internal set; }

        public object GroupValue { get; internal set; }

        public Rectangle Bounds { get; internal set; }

        public string Text { get; set; }
    }

    public class WinExplorerViewHitInfo
    {
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;

        public bool InItem { get; internal set; }
    }

    public class WinExplorerViewItemClickEventArgs : EventArgs
    {
        public WinExplorerViewItemClickEventArgs(DXMouseEventArgs mouseInfo, WinExplorerItemViewInfo itemInfo)
        {
            MouseInfo = mouseInfo;
            ItemInfo = itemInfo;
        }

        public DXMouseEventArgs MouseInfo { get; }

        public WinExplorerItemViewInfo ItemInfo { get; }
    }

    public class WinExplorerViewItemDoubleClickEventArgs : WinExplorerViewItemClickEventArgs
    {
        public WinExplorerViewItemDoubleClickEventArgs(DXMouseEventArgs mouseInfo, WinExplorerItemViewInfo itemInfo)
            : base(mouseInfo, itemInfo)
        {
        }
    }

    public delegate void WinExplorerViewItemClickEventHandler(object sender, WinExplorerViewItemClickEventArgs e);

    public delegate void WinExplorerViewItemDoubleClickEventHandler(object sender, WinExplorerViewItemDoubleClickEventArgs e);

    // The arguments of both custom draw events; DefaultDraw draws the item as the view would.
    public class WinExplorerViewCustomDrawEventArgs<TInfo> : EventArgs
    {
        private readonly Action<WinExplorerViewCustomDrawEventArgs<TInfo>> m_defaultDraw;

        public WinExplorerViewCustomDrawEventArgs(GraphicsCache cache, TInfo itemInfo, AppearanceObject appearance,
            Action<WinExplorerViewCustomDrawEventArgs<TInfo>> defaultDraw)
        {
            Cache = cache;
            ItemInfo = itemInfo;
            Appearance = appearance;
            m_defaultDraw = defaultDraw;
        }

        public GraphicsCache Cache { get; }

        public TInfo ItemInfo { get; }

        public AppearanceObject Appearance { get; }

        public bool Handled { get; set; }

        internal bool Drawn { get; private set; }

        public void DefaultDraw()
        {
            Drawn = true;
            m_defaultDraw(this);
        }
    }

    public class WinExplorerViewCustomDrawItemEventArgs : WinExplorerViewCustomDrawEventArgs<WinExplorerItemViewInfo>
    {
        public WinExplorerViewCustomDrawItemEventArgs(GraphicsCache cache, WinExplorerItemViewInfo itemInfo, AppearanceObject appearance,
            Action<WinExplorerViewCustomDrawEventArgs<WinExplorerItemViewInfo>> defaultDraw) : base(cache, itemInfo, appearance, defaultDraw)
        {
        }
    }

    public delegate void WinExplorerViewCustomDrawItemEventHandler(object sender, WinExplorerViewCustomDrawItemEventArgs e);

    public class WinExplorerViewCustomDrawGroupItemEventArgs : WinExplorerViewCustomDrawEventArgs<WinExplorerGroupViewInfo>
    {
        public WinExplorerViewCustomDrawGroupItemEventArgs(GraphicsCache cache, WinExplorerGroupViewInfo itemInfo, AppearanceObject appearance,
            Action<WinExplorerViewCustomDrawEventArgs<WinExplorerGroupViewInfo>> defaultDraw) : base(cache, itemInfo, appearance, defaultDraw)
        {
        }
    }

    public delegate void WinExplorerViewCustomDrawGroupItemEventHandler(object sender, WinExplorerViewCustomDrawGroupItemEventArgs e);

    public class WinExplorerView : ColumnView
    {
        private const int Margin = 6;
        private const int Spacing = 4;

        // Visible data rows by row handle (list indexes); groups have the handles -1, -2, ...
        private readonly List<int> m_rows = new List<int>();
        private readonly List<Group> m_groups = new List<Group>();
        private readonly Dictionary<int, Rectangle> m_bounds = new Dictionary<int, Rectangle>();
        private readonly HashSet<object> m_selection = new HashSet<object>();
        private object m_focusedRow;
        private int m_focusedRowHandle = GridControl.InvalidRowHandle;
        private int m_pressedRowHandle = GridControl.InvalidRowHandle;

        public WinExplorerView()
        {
            OptionsView = new WinExplorerViewOptionsView(this);
        }

        public event WinExplorerViewItemClickEventHandler ItemClick;

        public event WinExplorerViewItemDoubleClickEventHandler ItemDoubleClick;

        public event WinExplorerViewCustomDrawItemEventHandler CustomDrawItem;

        public event WinExplorerViewCustomDrawGroupItemEventHandler CustomDrawGroupItem;

        public event SelectionChangedEventHandler SelectionChanged;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event CustomColumnSortEventHandler CustomColumnSort;

        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        public event RowFilterEventHandler CustomRowFilter;

        public WinExplorerViewColumns ColumnSet { get; } = new WinExplorerViewColumns();

        public WinExplorerViewOptionsBehavior OptionsBehavior { get; } = new WinExplorerViewOptionsBehavior();

        public WinExplorerViewOptionsSelection OptionsSelection { get; } = new WinExplorerViewOptionsSelection();

        public WinExplorerViewOptionsView OptionsView { get; }

        public int RowCount => m_rows.Count;

        public int FocusedRowHandle
        {
            get => m_focusedRowHandle;
            set
            {
                SetFocus(value, true);
                if (m_bounds.TryGetValue(value, out var bounds) && !GridControl.ClientRectangle.Contains(Offset(bounds)))
                {
                    GridControl.AutoScrollPosition = new Point(0, bounds.Top - Margin);
                }
            }
        }

        private IList DataList => GridControl?.DataList;

        public object GetRow(int rowHandle)
        {
            int index = GetDataSourceRowIndex(rowHandle);
            return index >= 0 && index < DataList.Count ? DataList[index] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(m_focusedRowHandle);
        }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < m_rows.Count ? m_rows[rowHandle] : -1;
        }

        public int GetRowHandle(int dataSourceRowIndex)
        {
            int handle = m_rows.IndexOf(dataSourceRowIndex);
            return handle < 0 ? GridControl.InvalidRowHandle : handle;
        }

        public object GetGroupRowValue(int rowHandle)
        {
            int index = -rowHandle - 1;
            return index >= 0 && index < m_groups.Count ? m_groups[index].Value : null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            int index = GetDataSourceRowIndex(rowHandle);
            return index < 0 ? null : GetListValue(index, column);
        }

        public int[] GetSelectedRows()
        {
            return Enumerable.Range(0, m_rows.Count).Where(handle => m_selection.Contains(GetRow(handle))).ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            var row = GetRow(rowHandle);
            if (row != null && m_selection.Add(row))
            {
                OnSelectionChanged();
            }
        }

        public void ClearSelection()
        {
            if (m_selection.Count > 0)
            {
                m_selection.Clear();
                OnSelectionChanged();
            }
        }

        public WinExplorerViewHitInfo CalcHitInfo(Point point)
        {
            var info = new WinExplorerViewHitInfo();
            foreach (var pair in m_bounds)
            {
                if (Offset(pair.Value).Contains(point))
                {
                    info.RowHandle = pair.Key;
                    info.InItem = pair.Key >= 0;
                }
            }

            return info;
        }

        // Reads the list again: filters, sorts and groups the rows, then lays the items out.
        public void RefreshData()
        {
            var list = DataList;
            if (IsLoading || list == null)
            {
                return;
            }

            var visible = Enumerable.Range(0, list.Count).Where(i =>
            {
                var args = new RowFilterEventArgs(i, true);
                CustomRowFilter?.Invoke(this, args);
                return args.Visible || !args.Handled;
            });
            var sorts = SortInfo.ToList();
            if (ColumnSet.GroupColumn != null && sorts.All(sort => sort.Column != ColumnSet.GroupColumn))
            {
                sorts.Insert(0, new GridColumnSortInfo(ColumnSet.GroupColumn, ColumnSortOrder.Ascending));
            }

            m_rows.Clear();
            m_rows.AddRange(visible.OrderBy(i => i, Comparer<int>.Create((a, b) => CompareRows(sorts, a, b))));
            m_groups.Clear();
            for (int handle = 0; ColumnSet.GroupColumn != null && handle < m_rows.Count; handle++)
            {
                var value = GetListValue(m_rows[handle], ColumnSet.GroupColumn);
                if (m_groups.Count == 0 || !Equals(m_groups[m_groups.Count - 1].Value, value))
                {
                    m_groups.Add(new Group { Value = value, FirstRow = handle });
                }

                m_groups[m_groups.Count - 1].RowCount++;
            }

            // Selection and focus follow the row objects; when the focused row is gone the first row gets the focus.
            int selected = m_selection.Count;
            m_selection.IntersectWith(m_rows.Select(i => list[i]));
            bool selectionLost = selected != m_selection.Count;
            int focused = m_rows.FindIndex(i => list[i] == m_focusedRow);
            if (focused < 0)
            {
                SetFocus(m_rows.Count > 0 ? 0 : GridControl.InvalidRowHandle, true);
            }
            else if (focused != m_focusedRowHandle)
            {
                int previous = m_focusedRowHandle;
                m_focusedRowHandle = focused;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, focused));
            }

            if (selectionLost && focused >= 0)
            {
                OnSelectionChanged();
            }

            LayoutItems();
        }

        internal void LayoutItems()
        {
            m_bounds.Clear();
            var grid = GridControl;
            if (grid == null || grid.MainView != this)
            {
                return;
            }

            var metrics = GetMetrics();
            int width = Math.Max(metrics.Width, grid.ClientSize.Width - 2 * Margin);
            int itemWidth = metrics.Width > 0 ? metrics.Width : width;
            int header = grid.Font.Height + 12;
            int y = Margin;
            var groups = m_groups.Count > 0 ? m_groups : new List<Group> { new Group { RowCount = m_rows.Count } };
            for (int g = 0; g < groups.Count; g++)
            {
                if (m_groups.Count > 0)
                {
                    m_bounds[-g - 1] = new Rectangle(Margin, y, width, header);
                    y += header + Spacing;
                }

                int x = Margin;
                for (int handle = groups[g].FirstRow; handle < groups[g].FirstRow + groups[g].RowCount; handle++)
                {
                    if (x > Margin && x + itemWidth > Margin + width)
                    {
                        x = Margin;
                        y += metrics.Height + Spacing;
                    }

                    m_bounds[handle] = new Rectangle(x, y, itemWidth, metrics.Height);
                    x += itemWidth + Spacing;
                }

                y += groups[g].RowCount > 0 ? metrics.Height + Spacing : 0;
            }

            grid.AutoScrollMinSize = new Size(0, y + Margin);
            grid.Invalidate();
        }

        internal void Draw(Graphics graphics, Rectangle clip)
        {
            var cache = new GraphicsCache(graphics);
            var palette = UserLookAndFeel.Default;
            foreach (var pair in m_bounds.ToList())
            {
                var bounds = Offset(pair.Value);
                var appearance = new AppearanceObject { Font = GridControl.Font, ForeColor = palette.ForeColor, BackColor = palette.BackColor };
                if (!bounds.IntersectsWith(clip))
                {
                    continue;
                }

                if (pair.Key < 0)
                {
                    var value = GetGroupRowValue(pair.Key);
                    var info = new WinExplorerGroupViewInfo
                    {
                        RowHandle = pair.Key,
                        GroupValue = value,
                        Bounds = bounds,
                        Text = value?.ToString() ?? ""
                    };
                    var args = new WinExplorerViewCustomDrawGroupItemEventArgs(cache, info, appearance, DrawGroup);
                    CustomDrawGroupItem?.Invoke(this, args);
                    if (!args.Handled && !args.Drawn)
                    {
                        args.DefaultDraw();
                    }
                }
                else
                {
                    var args = new WinExplorerViewCustomDrawItemEventArgs(cache, CreateItemInfo(pair.Key, bounds), appearance, DrawItem);
                    CustomDrawItem?.Invoke(this, args);
                    if (!args.Handled && !args.Drawn)
                    {
                        args.DefaultDraw();
                    }
                }
            }
        }

        internal void OnMouseDown(MouseEventArgs e)
        {
            var hit = CalcHitInfo(e.Location);
            m_pressedRowHandle = hit.RowHandle;
            var row = GetRow(hit.RowHandle);
            var modifiers = Control.ModifierKeys;
            bool multi = OptionsSelection.MultiSelect && e.Button == MouseButtons.Left;
            if (!hit.InItem)
            {
                return;
            }
            else if (multi && (modifiers & (Keys.Shift | Keys.Control)) != 0)
            {
                // Shift selects the range from the focused item, Ctrl adds or removes the item.
                if ((modifiers & Keys.Shift) != 0 && m_focusedRowHandle >= 0)
                {
                    m_selection.Clear();
                    int from = Math.Min(m_focusedRowHandle, hit.RowHandle);
                    m_selection.UnionWith(Enumerable.Range(from, Math.Abs(m_focusedRowHandle - hit.RowHandle) + 1).Select(GetRow));
                }
                else if (!m_selection.Remove(row))
                {
                    m_selection.Add(row);
                }

                SetFocus(hit.RowHandle, false);
                OnSelectionChanged();
            }
            else if (e.Button == MouseButtons.Left || !m_selection.Contains(row))
            {
                SetFocus(hit.RowHandle, true);
            }
        }

        internal void OnMouseUp(MouseEventArgs e)
        {
            var hit = CalcHitInfo(e.Location);
            if (hit.InItem && hit.RowHandle == m_pressedRowHandle)
            {
                ItemClick?.Invoke(this, new WinExplorerViewItemClickEventArgs(ToDXMouse(e), CreateItemInfo(hit.RowHandle, Rectangle.Empty)));
            }

            m_pressedRowHandle = GridControl.InvalidRowHandle;
        }

        internal void OnMouseDoubleClick(MouseEventArgs e)
        {
            var hit = CalcHitInfo(e.Location);
            if (hit.InItem)
            {
                ItemDoubleClick?.Invoke(this, new WinExplorerViewItemDoubleClickEventArgs(ToDXMouse(e), CreateItemInfo(hit.RowHandle, Rectangle.Empty)));
            }
        }

        protected override void OnEndInit()
        {
            RefreshData();
        }

        private static DXMouseEventArgs ToDXMouse(MouseEventArgs e)
        {
            return new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }

        private Rectangle Offset(Rectangle bounds)
        {
            bounds.Offset(GridControl.AutoScrollPosition);
            return bounds;
        }

        private void SetFocus(int rowHandle, bool selectOnly)
        {
            int previous = m_focusedRowHandle;
            m_focusedRowHandle = rowHandle >= 0 && rowHandle < m_rows.Count ? rowHandle : GridControl.InvalidRowHandle;
            m_focusedRow = GetRow(m_focusedRowHandle);
            if (selectOnly && !m_selection.SetEquals(new[] { m_focusedRow }.Where(row => row != null)))
            {
                m_selection.Clear();
                if (m_focusedRow != null)
                {
                    m_selection.Add(m_focusedRow);
                }

                OnSelectionChanged();
            }

            if (previous != m_focusedRowHandle)
            {
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, m_focusedRowHandle));
            }

            GridControl?.Invalidate();
        }

        private void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, -1));
            GridControl?.Invalidate();
        }

        // Bound columns read the row's property; unbound ones ask CustomUnboundColumnData.
        private object GetListValue(int listIndex, GridColumn column)
        {
            var row = DataList[listIndex];
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                var args = new CustomColumnDataEventArgs(column, listIndex, row, true);
                CustomUnboundColumnData?.Invoke(this, args);
                return args.Value;
            }

            return row == null ? null : TypeDescriptor.GetProperties(row)[column.FieldName]?.GetValue(row);
        }

        private int CompareRows(List<GridColumnSortInfo> sorts, int a, int b)
        {
            foreach (var sort in sorts)
            {
                var value1 = GetListValue(a, sort.Column);
                var value2 = GetListValue(b, sort.Column);
                var args = new CustomColumnSortEventArgs(sort.Column, value1, value2, a, b, sort.SortOrder);
                if (sort.Column.SortMode == ColumnSortMode.Custom)
                {
                    CustomColumnSort?.Invoke(this, args);
                }

                int result = args.Handled ? args.Result
                    : value1 is IComparable comparable && value1.GetType() == value2?.GetType() ? comparable.CompareTo(value2)
                    : string.Compare(value1?.ToString(), value2?.ToString(), StringComparison.CurrentCulture);
                if (result != 0)
                {
                    return sort.SortOrder == ColumnSortOrder.Descending ? -result : result;
                }
            }

            return a.CompareTo(b);
        }

        // Image size, item width (0 for the full width), item height, text beside the image, description shown.
        private (int Image, int Width, int Height, bool Beside, bool Description) GetMetrics()
        {
            int font = GridControl.Font.Height;
            switch (OptionsView.Style)
            {
                case WinExplorerViewStyle.ExtraLarge:
                    return (96, 124, 96 + 2 * font + 20, false, false);
                case WinExplorerViewStyle.Large:
                    return (64, 100, 64 + 2 * font + 20, false, false);
                case WinExplorerViewStyle.Small:
                    return (16, 200, font + 8, true, false);
                case WinExplorerViewStyle.List:
                    return (16, 0, font + 8, true, false);
                case WinExplorerViewStyle.Tiles:
                    return (48, 230, 60, true, true);
                case WinExplorerViewStyle.Content:
                    return (48, 0, 2 * font + 24, true, true);
                default:
                    return (48, 88, 48 + 2 * font + 20, false, false);
            }
        }

        private WinExplorerItemViewInfo CreateItemInfo(int rowHandle, Rectangle bounds)
        {
            var info = new WinExplorerItemViewInfo
            {
                RowHandle = rowHandle,
                Row = GetRow(rowHandle),
                Bounds = bounds,
                IsSelected = m_selection.Contains(GetRow(rowHandle))
            };
            var metrics = GetMetrics();
            int size = metrics.Image;
            if (metrics.Beside)
            {
                info.ImageContentBounds = new Rectangle(bounds.X + 4, bounds.Y + (bounds.Height - size) / 2, size, size);
                var text = new Rectangle(bounds.X + size + 10, bounds.Y + 2, bounds.Width - size - 14, bounds.Height - 4);
                text.Height /= metrics.Description ? 2 : 1;
                info.TextBounds = text;
                info.DescriptionBounds = new Rectangle(text.X, text.Bottom, text.Width, text.Height);
            }
            else
            {
                info.ImageContentBounds = new Rectangle(bounds.X + (bounds.Width - size) / 2, bounds.Y + 6, size, size);
                info.TextBounds = new Rectangle(bounds.X + 2, bounds.Y + size + 10, bounds.Width - 4, bounds.Height - size - 12);
            }

            return info;
        }

        private void DrawItem(WinExplorerViewCustomDrawEventArgs<WinExplorerItemViewInfo> e)
        {
            var info = e.ItemInfo;
            var palette = UserLookAndFeel.Default;
            var metrics = GetMetrics();
            e.Cache.FillRectangle(info.IsSelected ? palette.HighlightColor : e.Appearance.BackColor, info.Bounds);
            if (info.RowHandle == m_focusedRowHandle || OptionsView.Style == WinExplorerViewStyle.Tiles)
            {
                e.Cache.DrawRectangle(palette.BorderColor, info.Bounds);
            }
            else if (OptionsView.Style == WinExplorerViewStyle.Content)
            {
                e.Cache.FillRectangle(palette.BorderColor, new Rectangle(info.Bounds.X, info.Bounds.Bottom - 1, info.Bounds.Width, 1));
            }

            // The image column of the current style gives the image, drawn squeezed.
            var column = metrics.Image == 16 ? ColumnSet.SmallImageColumn : metrics.Image == 48 ? ColumnSet.MediumImageColumn
                : metrics.Image == 64 ? ColumnSet.LargeImageColumn : ColumnSet.ExtraLargeImageColumn;
            var value = column == null ? null : GetRowCellValue(info.RowHandle, column);
            if (value is Image image)
            {
                e.Cache.Graphics.DrawImage(image, PictureEdit.FitImage(image.Size, info.ImageContentBounds, false));
            }

            var text = Convert.ToString(ColumnSet.TextColumn == null ? null : GetRowCellValue(info.RowHandle, ColumnSet.TextColumn));
            var flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | (metrics.Beside
                ? TextFormatFlags.SingleLine | (metrics.Description ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter)
                : TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak);
            TextRenderer.DrawText(e.Cache.Graphics, text, e.Appearance.Font, info.TextBounds, e.Appearance.ForeColor, flags);
            if (metrics.Description && ColumnSet.DescriptionColumn != null)
            {
                var description = Convert.ToString(GetRowCellValue(info.RowHandle, ColumnSet.DescriptionColumn));
                TextRenderer.DrawText(e.Cache.Graphics, description, e.Appearance.Font, info.DescriptionBounds, SystemColors.GrayText,
                    TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }

        private void DrawGroup(WinExplorerViewCustomDrawEventArgs<WinExplorerGroupViewInfo> e)
        {
            var info = e.ItemInfo;
            var g = e.Cache.Graphics;
            int x = info.Bounds.X + 4;
            int middle = info.Bounds.Y + info.Bounds.Height / 2;
            using (var font = new Font(e.Appearance.Font, FontStyle.Bold))
            {
                var size = TextRenderer.MeasureText(g, info.Text, font);
                TextRenderer.DrawText(g, info.Text, font, new Point(x, middle - size.Height / 2), e.Appearance.ForeColor, TextFormatFlags.NoPrefix);
                e.Cache.FillRectangle(UserLookAndFeel.Default.BorderColor, new Rectangle(x + size.Width + 6, middle, info.Bounds.Right - x - size.Width - 10, 1));
            }
        }

        private class Group
        {
            public object Value;
            public int FirstRow;
            public int RowCount;
        }
    }
}
