// Stand-in for the DevExpress XtraBars items, links and popup menus, written on Windows Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility
    {
        Always,
        Never,
        OnlyInRuntime,
        OnlyInCustomizing
    }

    public enum BarButtonStyle
    {
        Default,
        Check,
        DropDown,
        CheckDropDown
    }

    public enum BarItemLinkAlignment
    {
        Default,
        Left,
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
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; }

        public BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    // Tells the ribbons and status bars that something they show changed. The sender is a bar or gallery
    // item when one of its shown properties changed; any other sender means the structure changed.
    internal static class Notifier
    {
        internal static event EventHandler Changed;

        internal static void Set<T>(object sender, ref T field, T value)
        {
            if (!Equals(field, value))
            {
                field = value;
                Changed?.Invoke(sender, EventArgs.Empty);
            }
        }

        internal static void Raise(object sender)
        {
            Changed?.Invoke(sender, EventArgs.Empty);
        }
    }

    public class NotifyingCollection<T> : Collection<T>
    {
        private readonly Action<T> m_added;

        public NotifyingCollection(Action<T> added = null)
        {
            m_added = added;
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            m_added?.Invoke(item);
            Notifier.Raise(this);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Notifier.Raise(this);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Notifier.Raise(this);
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; }

        public bool BeginGroup { get; }
    }

    public class BarItemLinkCollection : NotifyingCollection<BarItemLink>
    {
        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, beginGroup);
            Add(link);
            return link;
        }

        // Key tips and button groups are not shown, so only the group start is kept.
        public BarItemLink Add(BarItem item, bool beginGroup, string keyTip, string dropDownKeyTip, bool buttonGroup)
        {
            return Add(item, beginGroup);
        }
    }

    public class BarItem : Component
    {
        private string m_caption;
        private bool m_enabled = true;
        private BarItemVisibility m_visibility;
        private Image m_glyph;
        private Image m_largeGlyph;

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get => m_caption;
            set => Notifier.Set(this, ref m_caption, value);
        }

        public bool Enabled
        {
            get => m_enabled;
            set => Notifier.Set(this, ref m_enabled, value);
        }

        public BarItemVisibility Visibility
        {
            get => m_visibility;
            set => Notifier.Set(this, ref m_visibility, value);
        }

        public Image Glyph
        {
            get => m_glyph;
            set => Notifier.Set(this, ref m_glyph, value);
        }

        public Image LargeGlyph
        {
            get => m_largeGlyph;
            set => Notifier.Set(this, ref m_largeGlyph, value);
        }

        public string Hint { get; set; }

        public object Tag { get; set; }

        public int Id { get; set; }

        public string Name { get; set; }

        public BarShortcut ItemShortcut { get; set; }

        public BarItemLinkAlignment Alignment { get; set; }

        public RibbonItemStyles RibbonStyle { get; set; }

        public RibbonControl Ribbon { get; internal set; }

        internal bool IsShown => m_visibility == BarItemVisibility.Always || m_visibility == BarItemVisibility.OnlyInRuntime;

        public void PerformClick()
        {
            OnClick(null);
        }

        internal virtual void OnClick(BarItemLink link)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }
    }

    public class BarBaseButtonItem : BarItem
    {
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

                m_down = value;

                // Pressing an item of a group releases the other items of the same group.
                if (value && GroupIndex != 0 && Ribbon != null)
                {
                    foreach (var other in Ribbon.Items.OfType<BarBaseButtonItem>().Where(i => i != this && i.GroupIndex == GroupIndex))
                    {
                        other.Down = false;
                    }
                }

                m_downChanged?.Invoke(this, new ItemClickEventArgs(this, null));
                Notifier.Raise(this);
            }
        }

        internal virtual bool IsCheckable => ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown;

        internal override void OnClick(BarItemLink link)
        {
            // The pressed item of a group stays down unless AllowAllUp lets all items be up.
            if (IsCheckable && (!Down || AllowAllUp || GroupIndex == 0))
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

        internal override bool IsCheckable => true;
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip m_menu;

        public PopupMenu(IContainer container)
        {
            container.Add(this);
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public string Name { get; set; }

        public RibbonControl Ribbon { get; set; }

        public bool IsLoading { get; private set; }

        // The menu is built when shown, so it always follows the current state of its items.
        public void ShowPopup(Point screenPoint)
        {
            if (m_menu == null)
            {
                m_menu = new ContextMenuStrip();
            }

            m_menu.Items.Clear();
            m_menu.BackColor = UserLookAndFeel.Default.ControlColor;
            AddItems(m_menu.Items);
            m_menu.Show(screenPoint);
        }

        public void HidePopup()
        {
            m_menu?.Close();
        }

        public void BeginInit()
        {
            IsLoading = true;
        }

        public void EndInit()
        {
            IsLoading = false;
        }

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
                    Checked = (item as BarBaseButtonItem)?.Down == true,
                    ToolTipText = item.Hint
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
                m_menu?.Dispose();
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
        }

        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default;
            set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public RibbonControl Ribbon { get; set; }

        public bool IsLoading { get; private set; }

        public void BeginInit()
        {
            IsLoading = true;
        }

        public void EndInit()
        {
            IsLoading = false;
        }
    }
}
