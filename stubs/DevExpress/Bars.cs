// Stand-in for the DevExpress XtraBars items, links and popup menus, written on Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// This stub has only Always and Never, while DevExpress's BarItemVisibility also defines
    /// OnlyInCustomizing and OnlyInRuntime.
    /// </summary>
    public enum BarItemVisibility
    {
        Always,
        Never
    }

    public enum BarButtonStyle
    {
        Default,
        Check,
        DropDown
    }

    public enum BarItemLinkAlignment
    {
        Default,
        Right
    }

    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public BarItem Item { get; internal set; }

        public BarItemLink Link { get; internal set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemLink
    {
        public BarItem Item { get; internal set; }

        public bool BeginGroup { get; internal set; }
    }

    public class BarItemLinkCollection : ItemCollection<BarItemLink>
    {
        // Key tips and button groups are not shown.
        public BarItemLink Add(BarItem item, bool beginGroup = false, string keyTip = null, string dropDownKeyTip = null, bool buttonGroup = false)
        {
            var link = new BarItemLink { Item = item, BeginGroup = beginGroup };
            Add(link);
            return link;
        }
    }

    public class BarItem : Component
    {
        private string m_caption;
        private bool m_enabled = true;
        private BarItemVisibility m_visibility;

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get => m_caption;
            set => Set(ref m_caption, value);
        }

        public bool Enabled
        {
            get => m_enabled;
            set => Set(ref m_enabled, value);
        }

        public BarItemVisibility Visibility
        {
            get => m_visibility;
            set => Set(ref m_visibility, value);
        }

        public Image Glyph { get; set; }

        public Image LargeGlyph { get; set; }

        public int Id { get; set; }

        public string Name { get; set; }

        public BarShortcut ItemShortcut { get; set; }

        public BarItemLinkAlignment Alignment { get; set; }

        public RibbonItemStyles RibbonStyle { get; set; }

        // Set when the initialization of the ribbon whose Items hold the item ends.
        internal RibbonControl Ribbon { get; set; }

        internal bool IsShown => m_visibility == BarItemVisibility.Always;

        internal virtual void OnClick(BarItemLink link)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs { Item = this, Link = link });
        }

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Ribbon?.Invalidate();
            Ribbon?.StatusBar?.Invalidate();
        }
    }

    public class BarBaseButtonItem : BarItem
    {
        /// <summary>
        /// Down changes reach only handlers added through BarCheckItem.CheckedChanged, because this
        /// stub declares no public DownChanged event, unlike DevExpress, where BarBaseButtonItem
        /// itself has one.
        /// </summary>
        protected ItemClickEventHandler m_downChanged;
        private bool m_down;

        public int GroupIndex { get; set; }

        public bool AllowAllUp { get; set; }

        public BarButtonStyle ButtonStyle { get; set; }

        public bool Down
        {
            get => m_down;
            set
            {
                if (value == m_down)
                {
                    return;
                }

                Set(ref m_down, value);
                if (value && GroupIndex != 0 && Ribbon != null)
                {
                    foreach (var other in Ribbon.Items.OfType<BarBaseButtonItem>().Where(i => i != this && i.GroupIndex == GroupIndex))
                    {
                        other.Down = false;
                    }
                }

                m_downChanged?.Invoke(this, new ItemClickEventArgs { Item = this });
            }
        }

        internal override void OnClick(BarItemLink link)
        {
            // The pressed item of a group stays down unless AllowAllUp lets all items be up.
            if ((this is BarCheckItem || ButtonStyle == BarButtonStyle.Check) && (!Down || AllowAllUp || GroupIndex == 0))
            {
                Down = !Down;
            }

            base.OnClick(link);
        }
    }

    public class BarButtonItem : BarBaseButtonItem
    {
        public PopupMenu DropDownControl { get; set; }
    }

    public class BarCheckItem : BarBaseButtonItem
    {
        public event ItemClickEventHandler CheckedChanged
        {
            add => m_downChanged += value;
            remove => m_downChanged -= value;
        }

        public bool Checked
        {
            get => Down;
            set => Down = value;
        }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
    }

    // The menu is built when shown, so it always follows the current state of its items.
    public class PopupMenu : Component, ISupportInitialize
    {
        private readonly ContextMenuStrip m_menu = new ContextMenuStrip();

        public PopupMenu(IContainer container)
        {
            container.Add(this);
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public string Name { get; set; }

        public RibbonControl Ribbon { get; set; }

        public bool IsLoading { get; private set; }

        public void ShowPopup(Point screenPoint)
        {
            m_menu.Items.Clear();
            m_menu.BackColor = UserLookAndFeel.Default.ControlColor;
            AddItems(m_menu.Items);
            m_menu.Show(screenPoint);
        }

        public void BeginInit() => IsLoading = true;

        public void EndInit() => IsLoading = false;

        internal virtual void AddItems(ToolStripItemCollection items)
        {
            foreach (var link in ItemLinks.Where(l => l.Item.IsShown))
            {
                var item = link.Item;
                if (link.BeginGroup && items.Count > 0)
                {
                    items.Add(new ToolStripSeparator());
                }

                var menuItem = new ToolStripMenuItem(item.Caption, item.Glyph ?? item.LargeGlyph, (sender, e) => item.OnClick(link))
                {
                    Enabled = item.Enabled,
                    ForeColor = item.Enabled ? UserLookAndFeel.Default.ForeColor : Color.Gray,
                    Checked = (item as BarBaseButtonItem)?.Down == true
                };

                // A drop-down button shows its own menu as a submenu.
                (item as BarButtonItem)?.DropDownControl?.AddItems(menuItem.DropDownItems);
                items.Add(menuItem);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_menu.Dispose();
            }

            base.Dispose(disposing);
        }
    }

    public class PopupControlContainer : Panel, ISupportInitialize
    {
        public PopupControlContainer(IContainer container)
        {
            container.Add(this);
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            UserLookAndFeel.Default.Follow(this, true);
        }

        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default;
            set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public RibbonControl Ribbon { get; set; }

        public void BeginInit() => SuspendLayout();

        public void EndInit() => ResumeLayout();
    }
}
