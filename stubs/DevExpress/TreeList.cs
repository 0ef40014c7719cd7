// Stand-in for the DevExpress XtraTreeList control in virtual mode, written on Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string Name { get; set; }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public bool Visible { get; set; } = true;

        public int VisibleIndex { get; set; }

        public int Width { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : Collection<TreeListNode>
    {
    }

    public class TreeListNode
    {
        private bool m_expanded;

        internal TreeListNode(TreeList treeList, TreeListNode parent, object record, int id)
        {
            TreeList = treeList;
            ParentNode = parent;
            Record = record;
            Id = id;
        }

        public int Id { get; }

        public TreeList TreeList { get; }

        public TreeListNode ParentNode { get; }

        public TreeListNodes Nodes { get; } = new TreeListNodes();

        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        public bool HasChildren => Nodes.Count > 0;

        public bool Visible { get; set; } = true;

        public bool Expanded
        {
            get => m_expanded;
            set
            {
                m_expanded = value;
                TreeList.LayoutNodes();
            }
        }

        internal object Record { get; }

        internal bool ExpandedValue
        {
            set => m_expanded = value;
        }

        public object GetValue(object column)
        {
            return TreeList.GetCellValue(this, TreeList.ResolveColumn(column));
        }

        public string GetDisplayText(object column)
        {
            return Convert.ToString(GetValue(column));
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum FilterMode
    {
        Default,
        Standard,
        Smart
    }

    public enum ShowFilterPanelMode
    {
        Default,
        ShowAlways,
        Never
    }

    public enum HitInfoType
    {
        Empty,
        Button,
        StateImage,
        Cell
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;

        public bool EnableFiltering { get; set; }
    }

    public class TreeListOptionsFilter
    {
        public FilterMode FilterMode { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class TreeListOptionsView
    {
        public bool ShowColumns { get; set; } = true;

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        public bool ShowHorzLines { get; set; } = true;

        public bool ShowIndicator { get; set; } = true;

        public bool ShowVertLines { get; set; } = true;
    }

    public class VirtualTreeGetChildNodesInfo
    {
        public VirtualTreeGetChildNodesInfo(object node)
        {
            Node = node;
        }

        public object Node { get; }

        public IList Children { get; set; }
    }

    public delegate void VirtualTreeGetChildNodesEventHandler(object sender, VirtualTreeGetChildNodesInfo e);

    public class VirtualTreeGetCellValueInfo
    {
        public VirtualTreeGetCellValueInfo(object node, TreeListColumn column)
        {
            Node = node;
            Column = column;
        }

        public object Node { get; }

        public TreeListColumn Column { get; }

        public object CellData { get; set; }
    }

    public delegate void VirtualTreeGetCellValueEventHandler(object sender, VirtualTreeGetCellValueInfo e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class FilterNodeEventArgs : NodeEventArgs
    {
        public FilterNodeEventArgs(TreeListNode node) : base(node)
        {
        }

        public bool Handled { get; set; }
    }

    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);

    public class GetStateImageEventArgs : NodeEventArgs
    {
        public GetStateImageEventArgs(TreeListNode node, int nodeImageIndex) : base(node)
        {
            NodeImageIndex = nodeImageIndex;
        }

        public int NodeImageIndex { get; set; }
    }

    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node)
        {
            Column = column;
            Appearance = appearance;
        }

        public TreeListColumn Column { get; }

        public AppearanceObject Appearance { get; }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }

        public HitInfoType HitInfoType { get; internal set; }
    }

    // Nodes are built eagerly from the virtual data source and painted as indented rows.
    public class TreeList : EditorContainer
    {
        private const int Indent = 16;
        private const int ImageSize = 16;
        private readonly List<TreeListNode> m_rows = new List<TreeListNode>();
        private object m_dataSource;
        private TreeListNode m_focusedNode;
        private int m_nextId;

        public event VirtualTreeGetChildNodesEventHandler VirtualTreeGetChildNodes;

        public event VirtualTreeGetCellValueEventHandler VirtualTreeGetCellValue;

        public event GetStateImageEventHandler GetStateImage;

        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

        public event NodeEventHandler AfterFocusNode;

        public event FilterNodeEventHandler FilterNode;

        public ItemCollection<TreeListColumn> Columns { get; } = new ItemCollection<TreeListColumn>();

        public TreeListNodes Nodes { get; } = new TreeListNodes();

        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();

        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        public object StateImageList { get; set; }

        public object DataSource
        {
            get => m_dataSource;
            set
            {
                m_dataSource = value;
                RefreshDataSource();
            }
        }

        public TreeListNode FocusedNode
        {
            get => m_focusedNode;
            set
            {
                // Focusing a node expands its parents so that it can be seen.
                for (var parent = value?.ParentNode; parent != null; parent = parent.ParentNode)
                {
                    parent.ExpandedValue = true;
                }

                LayoutNodes();
                SetFocusedNode(value);
            }
        }

        private int RowHeight => Math.Max(ImageSize + 2, Font.Height + 4);

        public object GetDataRecordByNode(TreeListNode node)
        {
            return node?.Record;
        }

        public TreeListNode FindNode(Predicate<TreeListNode> match)
        {
            return AllNodes(Nodes).FirstOrDefault(node => match(node));
        }

        // Builds all nodes again from the data source; expanded nodes and the focused node are kept by their records.
        public void RefreshDataSource()
        {
            if (IsLoading)
            {
                return;
            }

            var expanded = new HashSet<object>(AllNodes(Nodes).Where(node => node.Expanded).Select(node => node.Record));
            var focused = m_focusedNode?.Record;
            Nodes.Clear();
            m_nextId = 0;
            if (m_dataSource != null)
            {
                AddChildren(Nodes, null, m_dataSource, expanded);
            }

            if (FilterNode != null)
            {
                FilterNodes();
            }

            var node = focused == null ? null : FindNode(n => Equals(n.Record, focused));
            LayoutNodes();
            SetFocusedNode(node ?? (Nodes.Count > 0 ? Nodes[0] : null));
        }

        public void ExpandAll()
        {
            foreach (var node in AllNodes(Nodes))
            {
                node.ExpandedValue = node.HasChildren;
            }

            LayoutNodes();
        }

        // Runs FilterNode for every node; in Smart mode the parents of a visible node stay visible.
        public void FilterNodes()
        {
            var nodes = AllNodes(Nodes).ToList();
            foreach (var node in nodes)
            {
                node.Visible = true;
                FilterNode?.Invoke(this, new FilterNodeEventArgs(node));
            }

            if (OptionsFilter.FilterMode == FilterMode.Smart || OptionsFilter.FilterMode == FilterMode.Default)
            {
                foreach (var node in nodes.Where(n => n.Visible))
                {
                    for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                    {
                        parent.Visible = true;
                    }
                }
            }

            LayoutNodes();
            if (m_focusedNode != null && !m_rows.Contains(m_focusedNode))
            {
                SetFocusedNode(m_rows.FirstOrDefault());
            }
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var info = new TreeListHitInfo { HitInfoType = HitInfoType.Empty };
            int index = (point.Y - AutoScrollPosition.Y) / RowHeight;
            if (point.Y < 0 || index >= m_rows.Count)
            {
                return info;
            }

            var node = m_rows[index];
            int x = point.X - AutoScrollPosition.X - node.Level * Indent;
            info.Node = node;
            info.HitInfoType = x < 0 ? HitInfoType.Empty
                : x < Indent ? (node.Nodes.Any(n => n.Visible) ? HitInfoType.Button : HitInfoType.Empty)
                : x < Indent + ImageSize + 2 && GetStateImageOf(node) != null ? HitInfoType.StateImage
                : HitInfoType.Cell;
            return info;
        }

        protected override void OnEndInit()
        {
            RefreshDataSource();
        }

        internal void LayoutNodes()
        {
            m_rows.Clear();
            AddVisibleRows(Nodes);
            AutoScrollMinSize = new Size(0, m_rows.Count * RowHeight);
            Invalidate();
        }

        // A column is given as the column itself or its field name.
        internal TreeListColumn ResolveColumn(object column)
        {
            return column as TreeListColumn ?? Columns.FirstOrDefault(c => c.FieldName == column as string);
        }

        internal object GetCellValue(TreeListNode node, TreeListColumn column)
        {
            var info = new VirtualTreeGetCellValueInfo(node.Record, column);
            VirtualTreeGetCellValue?.Invoke(this, info);
            return info.CellData;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            int index = m_rows.IndexOf(m_focusedNode) + (e.KeyCode == Keys.Up ? -1 : e.KeyCode == Keys.Down ? 1 : 0);
            if (index >= 0 && index < m_rows.Count)
            {
                SetFocusedNode(m_rows[index]);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var hit = CalcHitInfo(e.Location);
            if (hit.HitInfoType == HitInfoType.Button && e.Button == MouseButtons.Left)
            {
                hit.Node.Expanded = !hit.Node.Expanded;
            }
            else if (hit.Node != null)
            {
                SetFocusedNode(hit.Node);
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            var hit = CalcHitInfo(e.Location);
            if (hit.HitInfoType == HitInfoType.Cell && hit.Node.HasChildren && e.Button == MouseButtons.Left)
            {
                hit.Node.Expanded = !hit.Node.Expanded;
            }

            base.OnMouseDoubleClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var palette = UserLookAndFeel.Default;
            var column = Columns.FirstOrDefault(c => c.Visible);
            int height = RowHeight;
            int first = Math.Max(0, (e.ClipRectangle.Top - AutoScrollPosition.Y) / height);
            using (var glyphBrush = new SolidBrush(palette.ForeColor))
            {
                for (int i = first; i < m_rows.Count; i++)
                {
                    var node = m_rows[i];
                    var row = new Rectangle(0, i * height + AutoScrollPosition.Y, ClientSize.Width, height);
                    if (row.Top > e.ClipRectangle.Bottom)
                    {
                        break;
                    }

                    var appearance = new AppearanceObject { Font = Font, ForeColor = palette.ForeColor, BackColor = palette.BackColor };
                    NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs(node, column, appearance));
                    if (node == m_focusedNode)
                    {
                        using (var brush = new SolidBrush(palette.HighlightColor))
                        {
                            e.Graphics.FillRectangle(brush, row);
                        }
                    }

                    int x = node.Level * Indent + AutoScrollPosition.X;
                    int middle = row.Y + height / 2;
                    if (node.Nodes.Any(n => n.Visible))
                    {
                        // A small triangle points right for a collapsed node and down for an expanded one.
                        var points = node.Expanded
                            ? new[] { new Point(x + 4, middle - 2), new Point(x + 12, middle - 2), new Point(x + 8, middle + 3) }
                            : new[] { new Point(x + 6, middle - 4), new Point(x + 11, middle), new Point(x + 6, middle + 4) };
                        e.Graphics.FillPolygon(glyphBrush, points);
                    }

                    x += Indent;
                    var image = GetStateImageOf(node);
                    if (image != null)
                    {
                        e.Graphics.DrawImage(image, new Rectangle(x, middle - ImageSize / 2, ImageSize, ImageSize));
                        x += ImageSize + 2;
                    }

                    var text = column == null ? "" : node.GetDisplayText(column);
                    TextRenderer.DrawText(e.Graphics, text, appearance.Font ?? Font, new Rectangle(x + 2, row.Y, ClientSize.Width - x - 2, height),
                        appearance.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
            }
        }

        private static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
        {
            foreach (var node in nodes)
            {
                yield return node;
                foreach (var child in AllNodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        private void AddChildren(TreeListNodes nodes, TreeListNode parent, object record, HashSet<object> expanded)
        {
            var info = new VirtualTreeGetChildNodesInfo(record);
            VirtualTreeGetChildNodes?.Invoke(this, info);
            if (info.Children == null)
            {
                return;
            }

            foreach (var child in info.Children)
            {
                var node = new TreeListNode(this, parent, child, m_nextId++);
                nodes.Add(node);
                AddChildren(node.Nodes, node, child, expanded);
                node.ExpandedValue = expanded.Contains(child);
            }
        }

        private void AddVisibleRows(TreeListNodes nodes)
        {
            foreach (var node in nodes.Where(n => n.Visible))
            {
                m_rows.Add(node);
                if (node.Expanded)
                {
                    AddVisibleRows(node.Nodes);
                }
            }
        }

        private Image GetStateImageOf(TreeListNode node)
        {
            var args = new GetStateImageEventArgs(node, -1);
            GetStateImage?.Invoke(this, args);
            return StateImageList is ImageCollection images ? images[args.NodeImageIndex] : null;
        }

        private void SetFocusedNode(TreeListNode node)
        {
            int index = m_rows.IndexOf(node);
            if (index >= 0)
            {
                // Scrolls the focused row into view.
                int top = index * RowHeight;
                if (top < -AutoScrollPosition.Y || top + RowHeight > -AutoScrollPosition.Y + ClientSize.Height)
                {
                    AutoScrollPosition = new Point(0, Math.Max(0, top - ClientSize.Height / 2));
                }
            }

            if (node == m_focusedNode)
            {
                return;
            }

            m_focusedNode = node;
            Invalidate();
            AfterFocusNode?.Invoke(this, new NodeEventArgs(node));
        }
    }
}
