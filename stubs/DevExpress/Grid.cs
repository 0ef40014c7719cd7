// Stand-in for the DevExpress XtraGrid control with its WinExplorer view, written on Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode
    {
        Default,
        Custom
    }

    // The WinExplorer main view paints the control and handles its mouse.
    public class GridControl : EditorContainer
    {
        public const int InvalidRowHandle = int.MinValue;
        private object m_dataSource;

        public ItemCollection<BaseView> ViewCollection { get; } = new ItemCollection<BaseView>();

        public BaseView MainView { get; set; }

        // A binding list (e.g. a BindingSource) is read again when it reports a change.
        public object DataSource
        {
            get => m_dataSource;
            set
            {
                m_dataSource = value;
                if (value is IBindingList list)
                {
                    list.ListChanged += (sender, e) => RefreshDataSource();
                }

                RefreshDataSource();
            }
        }

        public void RefreshDataSource()
        {
            if (!IsLoading)
            {
                (MainView as WinExplorerView)?.RefreshData();
            }
        }

        protected override void OnEndInit() => RefreshDataSource();
    }
}

namespace DevExpress.XtraGrid.WinExplorer
{
    public enum ItemHoverBordersShowMode
    {
        Auto
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool ReadOnly { get; set; }
    }

    public class GridColumn
    {
        public string Name { get; set; }

        public string FieldName { get; set; }

        public string Caption { get; set; }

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

        public GridControl GridControl { get; set; }

        public bool IsLoading { get; private set; }

        public void BeginInit() => IsLoading = true;

        public void EndInit()
        {
            IsLoading = false;
            OnEndInit();
        }

        protected virtual void OnEndInit() => GridControl?.Invalidate();
    }

    public class ColumnView : BaseView
    {
        public ItemCollection<GridColumn> Columns { get; } = new ItemCollection<GridColumn>();

        public ItemCollection<GridColumnSortInfo> SortInfo { get; } = new ItemCollection<GridColumnSortInfo>();
    }

    /// <summary>
    /// Empty in this stub, while DevExpress's FocusedRowChangedEventArgs carries
    /// PrevFocusedRowHandle and FocusedRowHandle.
    /// </summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }

        public object Value1 { get; internal set; }

        public object Value2 { get; internal set; }

        public int Result { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    /// <summary>
    /// The stub only asks for values, so IsGetData is always true. DevExpress also raises
    /// CustomUnboundColumnData with IsSetData to store edited cell values.
    /// </summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }

        public int ListSourceRowIndex { get; internal set; }

        public bool IsGetData { get; internal set; }

        public object Value { get; set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class RowFilterEventArgs : EventArgs
    {
        public int ListSourceRow { get; internal set; }

        public bool Visible { get; set; } = true;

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
        Press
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
        public bool Editable { get; set; }

        public bool EnableSmoothScrolling { get; set; }
    }

    public class WinExplorerViewOptionsSelection
    {
        /// <summary>
        /// Ignored in this stub, which has no drag selection, while DevExpress selects the items
        /// inside a dragged rectangle when this is set.
        /// </summary>
        public bool AllowMarqueeSelection { get; set; }

        public IconItemSelectionMode ItemSelectionMode { get; set; }

        public bool MultiSelect { get; set; }
    }

    public class WinExplorerViewOptionsView
    {
        private readonly WinExplorerView m_view;
        private WinExplorerViewStyle m_style;

        internal WinExplorerViewOptionsView(WinExplorerView view)
        {
            m_view = view;
        }

        public ImageLayoutMode ImageLayoutMode { get; set; }

        public XtraGrid.WinExplorer.ItemHoverBordersShowMode ItemHoverBordersShowMode { get; set; }

        /// <summary>
        /// Read by nothing here, and groups cannot be collapsed in this stub, while DevExpress
        /// shows expand and collapse buttons on group headers when this is set.
        /// </summary>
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
    }

    public class WinExplorerGroupViewInfo
    {
        public int RowHandle { get; internal set; }

        public Rectangle Bounds { get; internal set; }

        public string Text { get; set; }
    }

    public class WinExplorerViewHitInfo
    {
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;

        public bool InItem => RowHandle >= 0;
    }

    public class WinExplorerViewItemClickEventArgs : EventArgs
    {
        public DXMouseEventArgs MouseInfo { get; internal set; }

        public WinExplorerItemViewInfo ItemInfo { get; internal set; }
    }

    public delegate void WinExplorerViewItemClickEventHandler(object sender, WinExplorerViewItemClickEventArgs e);

    public delegate void WinExplorerViewItemDoubleClickEventHandler(object sender, WinExplorerViewItemClickEventArgs e);

    // DefaultDraw draws the item as the view would.
    public class WinExplorerViewCustomDrawEventArgs<TInfo> : EventArgs
    {
        internal Action<WinExplorerViewCustomDrawEventArgs<TInfo>> Draw;

        public GraphicsCache Cache { get; internal set; }

        public TInfo ItemInfo { get; internal set; }

        public AppearanceObject Appearance { get; internal set; }

        public bool Handled { get; set; }

        public void DefaultDraw() => Draw(this);
    }

    public class WinExplorerViewCustomDrawItemEventArgs : WinExplorerViewCustomDrawEventArgs<WinExplorerItemViewInfo>
    {
    }

    public delegate void WinExplorerViewCustomDrawItemEventHandler(object sender, WinExplorerViewCustomDrawItemEventArgs e);

    public class WinExplorerViewCustomDrawGroupItemEventArgs : WinExplorerViewCustomDrawEventArgs<WinExplorerGroupViewInfo>
    {
    }

    public delegate void WinExplorerViewCustomDrawGroupItemEventHandler(object sender, WinExplorerViewCustomDrawGroupItemEventArgs e);

    public class WinExplorerView : ColumnView
    {
        private const int Margin = 6;
        private const int Spacing = 4;

        // List indexes of the shown rows by row handle; groups have the handles -1, -2, ...
        private readonly List<int> m_rows = new List<int>();
        private readonly List<object> m_groups = new List<object>();
        private readonly Dictionary<int, Rectangle> m_bounds = new Dictionary<int, Rectangle>();
        private readonly HashSet<object> m_selection = new HashSet<object>();
        private object m_focusedRow;
        private int m_focusedRowHandle = GridControl.InvalidRowHandle;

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
            set => SetFocus(value, true);
        }

        /// <summary>
        /// Only a data source that is itself an IList is read. DevExpress also accepts IListSource
        /// objects such as a DataTable, which give null here.
        /// </summary>
        private IList DataList => GridControl.DataSource as IList;

        public object GetRow(int rowHandle) => rowHandle >= 0 && rowHandle < m_rows.Count ? DataList[m_rows[rowHandle]] : null;

        public object GetFocusedRow() => GetRow(m_focusedRowHandle);

        public int GetRowHandle(int dataSourceRowIndex)
        {
            int handle = m_rows.IndexOf(dataSourceRowIndex);
            return handle < 0 ? GridControl.InvalidRowHandle : handle;
        }

        public object GetGroupRowValue(int rowHandle) => m_groups[-rowHandle - 1];

        public int[] GetSelectedRows() => Enumerable.Range(0, m_rows.Count).Where(handle => m_selection.Contains(GetRow(handle))).ToArray();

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
            foreach (var pair in m_bounds.Where(p => Offset(p.Value).Contains(point)))
            {
                info.RowHandle = pair.Key;
            }

            return info;
        }

        // When the focused row is gone the first row gets the focus.
        public void RefreshData()
        {
            if (IsLoading)
            {
                return;
            }

            var list = DataList;
            var sorts = new[] { ColumnSet.GroupColumn }.Where(c => c != null).Concat(SortInfo.Select(s => s.Column)).Distinct().ToList();
            m_rows.Clear();
            m_rows.AddRange(Enumerable.Range(0, list.Count).Where(i =>
            {
                var args = new RowFilterEventArgs { ListSourceRow = i };
                CustomRowFilter?.Invoke(this, args);
                return args.Visible || !args.Handled;
            }).OrderBy(i => i, Comparer<int>.Create((a, b) => CompareRows(sorts, a, b))));
            int selected = m_selection.Count;
            m_selection.IntersectWith(m_rows.Select(i => list[i]));
            int focused = m_rows.FindIndex(i => list[i] == m_focusedRow);
            SetFocus(Math.Max(0, focused), focused < 0);
            if (selected != m_selection.Count && focused >= 0)
            {
                OnSelectionChanged();
            }

            LayoutItems();
        }

        // The rows are sorted by the group column first, so the rows of a group are next to each other.
        internal void LayoutItems()
        {
            m_bounds.Clear();
            m_groups.Clear();
            var metrics = GetMetrics();
            int width = Math.Max(metrics.Width, GridControl.ClientSize.Width - 2 * Margin);
            int itemWidth = metrics.Width > 0 ? metrics.Width : width;
            int x = Margin;
            int y = Margin;
            for (int handle = 0; handle < m_rows.Count; handle++)
            {
                var value = ColumnSet.GroupColumn == null ? null : GetListValue(m_rows[handle], ColumnSet.GroupColumn);
                bool header = ColumnSet.GroupColumn != null && (handle == 0 || !Equals(value, m_groups.Last()));
                if (x > Margin && (header || x + itemWidth > Margin + width))
                {
                    x = Margin;
                    y += metrics.Height + Spacing;
                }

                if (header)
                {
                    m_groups.Add(value);
                    m_bounds[-m_groups.Count] = new Rectangle(Margin, y, width, GridControl.Font.Height + 12);
                    y += GridControl.Font.Height + 12 + Spacing;
                }

                m_bounds[handle] = new Rectangle(x, y, itemWidth, metrics.Height);
                x += itemWidth + Spacing;
            }

            GridControl.AutoScrollMinSize = new Size(0, y + (x > Margin ? metrics.Height + Spacing : 0) + Margin);
            GridControl.Invalidate();
        }

        private void Draw(Graphics graphics, Rectangle clip)
        {
            var cache = new GraphicsCache(graphics);
            var palette = UserLookAndFeel.Default;
            foreach (var pair in m_bounds.Where(p => Offset(p.Value).IntersectsWith(clip)).ToList())
            {
                var bounds = Offset(pair.Value);
                var appearance = new AppearanceObject { Font = GridControl.Font, ForeColor = palette.ForeColor, BackColor = palette.BackColor };
                if (pair.Key < 0)
                {
                    var info = new WinExplorerGroupViewInfo { RowHandle = pair.Key, Bounds = bounds, Text = Convert.ToString(GetGroupRowValue(pair.Key)) };
                    var args = new WinExplorerViewCustomDrawGroupItemEventArgs { Cache = cache, ItemInfo = info, Appearance = appearance, Draw = DrawGroup };
                    CustomDrawGroupItem?.Invoke(this, args);
                    if (!args.Handled)
                    {
                        args.DefaultDraw();
                    }
                }
                else
                {
                    var args = new WinExplorerViewCustomDrawItemEventArgs { Cache = cache, ItemInfo = CreateItemInfo(pair.Key, bounds), Appearance = appearance, Draw = DrawItem };
                    CustomDrawItem?.Invoke(this, args);
                    if (!args.Handled)
                    {
                        args.DefaultDraw();
                    }
                }
            }
        }

        // A left click focuses and selects the item alone; with MultiSelect, Ctrl adds or removes the item. A right
        // click keeps a selection that holds the item.
        private void OnMouseDown(MouseEventArgs e)
        {
            var hit = CalcHitInfo(e.Location);
            var row = GetRow(hit.RowHandle);
            if (!hit.InItem)
            {
                return;
            }
            else if (OptionsSelection.MultiSelect && e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.Control)
            {
                if (!m_selection.Remove(row))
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

        private void OnMouseClick(MouseEventArgs e, Action<WinExplorerViewItemClickEventArgs> raise)
        {
            var hit = CalcHitInfo(e.Location);
            if (hit.InItem)
            {
                raise(new WinExplorerViewItemClickEventArgs { MouseInfo = new DXMouseEventArgs(e), ItemInfo = CreateItemInfo(hit.RowHandle, Rectangle.Empty) });
            }
        }

        /// <summary>
        /// Only painting, resizing and mouse input are wired, so this stub has no keyboard
        /// navigation between items, which the DevExpress view offers.
        /// </summary>
        protected override void OnEndInit()
        {
            GridControl.Paint += (sender, e) => Draw(e.Graphics, e.ClipRectangle);
            GridControl.ClientSizeChanged += (sender, e) => LayoutItems();
            GridControl.MouseDown += (sender, e) => OnMouseDown(e);
            GridControl.MouseUp += (sender, e) => OnMouseClick(e, args => ItemClick?.Invoke(this, args));
            GridControl.MouseDoubleClick += (sender, e) => OnMouseClick(e, args => ItemDoubleClick?.Invoke(this, args));
            RefreshData();
        }

        private Rectangle Offset(Rectangle bounds)
        {
            bounds.Offset(GridControl.AutoScrollPosition);
            return bounds;
        }

        private void SetFocus(int rowHandle, bool selectOnly)
        {
            int previous = m_focusedRowHandle;
            m_focusedRow = GetRow(rowHandle);
            m_focusedRowHandle = m_focusedRow != null ? rowHandle : GridControl.InvalidRowHandle;
            var selection = new[] { m_focusedRow }.Where(row => row != null).ToList();
            if (selectOnly && !m_selection.SetEquals(selection))
            {
                m_selection.Clear();
                m_selection.UnionWith(selection);
                OnSelectionChanged();
            }

            if (previous != m_focusedRowHandle)
            {
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs());
            }

            GridControl.Invalidate();
        }

        private void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            GridControl.Invalidate();
        }

        private object GetListValue(int listIndex, GridColumn column)
        {
            var row = DataList[listIndex];
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                var args = new CustomColumnDataEventArgs { Column = column, ListSourceRowIndex = listIndex, IsGetData = true };
                CustomUnboundColumnData?.Invoke(this, args);
                return args.Value;
            }

            return TypeDescriptor.GetProperties(row)[column.FieldName]?.GetValue(row);
        }

        private object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : GetListValue(m_rows[rowHandle], column);

        // Equal rows keep the list's order.
        private int CompareRows(List<GridColumn> sorts, int a, int b)
        {
            foreach (var column in sorts)
            {
                var value1 = GetListValue(a, column);
                var value2 = GetListValue(b, column);
                var args = new CustomColumnSortEventArgs { Column = column, Value1 = value1, Value2 = value2 };
                if (column.SortMode == ColumnSortMode.Custom)
                {
                    CustomColumnSort?.Invoke(this, args);
                }

                int result = args.Handled ? args.Result : Comparer.Default.Compare(value1, value2);
                if (result != 0)
                {
                    return result;
                }
            }

            return a.CompareTo(b);
        }

        // Image size, item width (0 for the full width), item height, text beside the image and description shown, for
        // the styles in their order: ExtraLarge, Large, Medium, Small, List, Tiles, Content.
        private (int Image, int Width, int Height, bool Beside, bool Description) GetMetrics()
        {
            int style = (int)OptionsView.Style;
            int font = GridControl.Font.Height;
            int image = new[] { 96, 64, 48, 16, 16, 48, 48 }[style];
            int height = style < 3 ? image + 2 * font + 20 : style < 5 ? font + 8 : style == 5 ? 60 : 2 * font + 24;
            return (image, new[] { 124, 100, 88, 200, 0, 230, 0 }[style], height, style >= 3, style >= 5);
        }

        private WinExplorerItemViewInfo CreateItemInfo(int rowHandle, Rectangle bounds)
        {
            var info = new WinExplorerItemViewInfo { RowHandle = rowHandle, Row = GetRow(rowHandle), Bounds = bounds };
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
            e.Cache.FillRectangle(m_selection.Contains(info.Row) ? palette.HighlightColor : e.Appearance.BackColor, info.Bounds);
            if (info.RowHandle == m_focusedRowHandle || OptionsView.Style == WinExplorerViewStyle.Tiles)
            {
                e.Cache.DrawRectangle(palette.BorderColor, info.Bounds);
            }
            else if (OptionsView.Style == WinExplorerViewStyle.Content)
            {
                e.Cache.FillRectangle(palette.BorderColor, new Rectangle(info.Bounds.X, info.Bounds.Bottom - 1, info.Bounds.Width, 1));
            }

            var column = metrics.Image == 16 ? ColumnSet.SmallImageColumn : metrics.Image == 48 ? ColumnSet.MediumImageColumn
                : metrics.Image == 64 ? ColumnSet.LargeImageColumn : ColumnSet.ExtraLargeImageColumn;
            if (GetRowCellValue(info.RowHandle, column) is Image image)
            {
                e.Cache.Graphics.DrawImage(image, PictureEdit.Squeeze(image.Size, info.ImageContentBounds));
            }

            var flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | (metrics.Beside
                ? TextFormatFlags.SingleLine | (metrics.Description ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter)
                : TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak);
            var text = Convert.ToString(GetRowCellValue(info.RowHandle, ColumnSet.TextColumn));
            TextRenderer.DrawText(e.Cache.Graphics, text, e.Appearance.Font, info.TextBounds, e.Appearance.ForeColor, flags);
            if (metrics.Description)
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
    }
}
