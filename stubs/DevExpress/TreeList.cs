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
using DevExpress.Utils.Drawing;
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

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : Collection<TreeListNode>
    {
    }

    public class TreeListNode
    {
        public TreeList TreeList { get; internal set; }

        public TreeListNode ParentNode { get; internal set; }

        public TreeListNodes Nodes { get; } = new TreeListNodes();

        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        public bool HasChildren => Nodes.Count > 0;

        public bool Visible { get; set; } = true;

        public bool Expanded { get; set; }

        internal object Record { get; set; }

        // The tree shows one column, so a node has one value.
        public string GetDisplayText(object column) => Convert.ToString(TreeList.GetCellValue(this));
    }
}

namespace DevExpress.XtraTreeList
{
    public enum FilterMode
    {
        Default,
        Smart
    }

    public enum ShowFilterPanelMode
    {
        Never
    }

    public class TreeListOptionsBehavior
    {
        /// <summary>
        /// Editable is only stored here and the stub never opens an editor in a cell, unlike
        /// DevExpress, where it allows in-place editing of node values.
        /// </summary>
        public bool Editable { get; set; }

        public bool EnableFiltering { get; set; }
    }

    public class TreeListOptionsFilter
    {
        public FilterMode FilterMode { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    /// <summary>
    /// These view flags are only stored: the stub draws no column headers, grid lines, row
    /// indicator or filter panel whatever they hold, unlike DevExpress, where each flag turns that
    /// part of the tree list on or off.
    /// </summary>
    public class TreeListOptionsView
    {
        public bool ShowColumns { get; set; }

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        public bool ShowHorzLines { get; set; }

        public bool ShowIndicator { get; set; }

        public bool ShowVertLines { get; set; }
    }

    public class VirtualTreeGetChildNodesInfo
    {
        public object Node { get; internal set; }

        public IList Children { get; set; }
    }

    public delegate void VirtualTreeGetChildNodesEventHandler(object sender, VirtualTreeGetChildNodesInfo e);

    public class VirtualTreeGetCellValueInfo
    {
        public object Node { get; internal set; }

        public object CellData { get; set; }
    }

    public delegate void VirtualTreeGetCellValueEventHandler(object sender, VirtualTreeGetCellValueInfo e);

    public class NodeEventArgs : EventArgs
    {
        public TreeListNode Node { get; internal set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class FilterNodeEventArgs : NodeEventArgs
    {
        public bool Handled { get; set; }
    }

    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);

    public class GetStateImageEventArgs : NodeEventArgs
    {
        public int NodeImageIndex { get; set; } = -1;
    }

    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public AppearanceObject Appearance { get; internal set; }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }
    }

    // Nodes are built eagerly from the virtual data source.
    public class TreeList : EditorContainer
    {
        private const int Indent = 16;
        private const int ImageSize = 16;
        private readonly List<TreeListNode> m_rows = new List<TreeListNode>();
        private object m_dataSource;
        private TreeListNode m_focusedNode;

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
                for (var parent = value?.ParentNode; parent != null; parent = parent.ParentNode)
                {
                    parent.Expanded = true;
                }

                LayoutNodes();
                SetFocusedNode(value);
            }
        }

        private int RowHeight => Math.Max(ImageSize + 2, Font.Height + 4);

        public object GetDataRecordByNode(TreeListNode node) => node?.Record;

        public TreeListNode FindNode(Predicate<TreeListNode> match) => AllNodes(Nodes).FirstOrDefault(node => match(node));

        public void RefreshDataSource()
        {
            if (IsLoading)
            {
                return;
            }

            Nodes.Clear();
            if (m_dataSource != null)
            {
                AddChildren(Nodes, null, m_dataSource);
            }

            FilterNodes();
        }

        public void ExpandAll()
        {
            foreach (var node in AllNodes(Nodes))
            {
                node.Expanded = node.HasChildren;
            }

            LayoutNodes();
        }

        public void FilterNodes()
        {
            var nodes = AllNodes(Nodes).ToList();
            foreach (var node in nodes)
            {
                node.Visible = true;
                FilterNode?.Invoke(this, new FilterNodeEventArgs { Node = node });
            }

            if (OptionsFilter.FilterMode == FilterMode.Smart)
            {
                // In reverse order the children come before their parents.
                foreach (var node in Enumerable.Reverse(nodes))
                {
                    node.Visible |= node.Nodes.Any(n => n.Visible);
                }
            }

            // A hidden or removed focused node passes the focus to the first row.
            LayoutNodes();
            if (!m_rows.Contains(m_focusedNode))
            {
                SetFocusedNode(m_rows.FirstOrDefault());
            }
        }

        /// <summary>
        /// Only Node is filled, from the row at the point's height whatever its X position, while
        /// the DevExpress hit info also reports which part of the control was hit and the column
        /// under the point.
        /// </summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            int index = (point.Y - AutoScrollPosition.Y) / RowHeight;
            return new TreeListHitInfo { Node = point.Y >= 0 && index < m_rows.Count ? m_rows[index] : null };
        }

        protected override void OnEndInit() => RefreshDataSource();

        internal object GetCellValue(TreeListNode node)
        {
            var info = new VirtualTreeGetCellValueInfo { Node = node.Record };
            VirtualTreeGetCellValue?.Invoke(this, info);
            return info.CellData;
        }

        // A click on the triangle of a node with visible children expands or collapses the node.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            var node = CalcHitInfo(e.Location).Node;
            int x = e.X - AutoScrollPosition.X - (node?.Level ?? 0) * Indent;
            if (node != null && x >= 0 && x < Indent && node.Nodes.Any(n => n.Visible) && e.Button == MouseButtons.Left)
            {
                node.Expanded = !node.Expanded;
                LayoutNodes();
            }
            else if (node != null)
            {
                SetFocusedNode(node);
            }

            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var palette = UserLookAndFeel.Default;
            int height = RowHeight;
            for (int i = 0; i < m_rows.Count; i++)
            {
                var node = m_rows[i];
                var row = new Rectangle(0, i * height + AutoScrollPosition.Y, ClientSize.Width, height);
                var appearance = new AppearanceObject { Font = Font, ForeColor = palette.ForeColor };
                // Only Font and ForeColor of the handler's appearance reach the drawing below; a
                // BackColor set by the handler is ignored, unlike DevExpress, which paints the
                // cell background with it.
                NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs { Node = node, Appearance = appearance });
                if (node == m_focusedNode)
                {
                    new GraphicsCache(e.Graphics).FillRectangle(palette.HighlightColor, row);
                }

                int x = node.Level * Indent + AutoScrollPosition.X;
                int middle = row.Y + height / 2;
                using (var brush = new SolidBrush(palette.ForeColor))
                {
                    if (node.Nodes.Any(n => n.Visible))
                    {
                        e.Graphics.FillPolygon(brush, node.Expanded
                            ? new[] { new Point(x + 4, middle - 2), new Point(x + 12, middle - 2), new Point(x + 8, middle + 3) }
                            : new[] { new Point(x + 6, middle - 4), new Point(x + 11, middle), new Point(x + 6, middle + 4) });
                    }
                }

                x += Indent;
                var args = new GetStateImageEventArgs { Node = node };
                GetStateImage?.Invoke(this, args);
                var image = (StateImageList as ImageCollection)?[args.NodeImageIndex];
                if (image != null)
                {
                    e.Graphics.DrawImage(image, new Rectangle(x, middle - ImageSize / 2, ImageSize, ImageSize));
                    x += ImageSize + 2;
                }

                TextRenderer.DrawText(e.Graphics, Convert.ToString(GetCellValue(node)), appearance.Font, new Rectangle(x + 2, row.Y, ClientSize.Width - x - 2, height),
                    appearance.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }

        private static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes) => nodes.SelectMany(node => new[] { node }.Concat(AllNodes(node.Nodes)));

        private void AddChildren(TreeListNodes nodes, TreeListNode parent, object record)
        {
            var info = new VirtualTreeGetChildNodesInfo { Node = record };
            VirtualTreeGetChildNodes?.Invoke(this, info);
            foreach (var child in info.Children ?? new object[0])
            {
                var node = new TreeListNode { TreeList = this, ParentNode = parent, Record = child };
                nodes.Add(node);
                AddChildren(node.Nodes, node, child);
            }
        }

        // Parents come before their children, so a visible node is a row when its parent is an expanded row.
        private void LayoutNodes()
        {
            m_rows.Clear();
            foreach (var node in AllNodes(Nodes).Where(n => n.Visible && (n.ParentNode == null || n.ParentNode.Expanded && m_rows.Contains(n.ParentNode))))
            {
                m_rows.Add(node);
            }

            AutoScrollMinSize = new Size(0, m_rows.Count * RowHeight);
            Invalidate();
        }

        private void SetFocusedNode(TreeListNode node)
        {
            if (node != m_focusedNode)
            {
                m_focusedNode = node;
                Invalidate();
                AfterFocusNode?.Invoke(this, new NodeEventArgs { Node = node });
            }
        }
    }
}
