// Stand-in for the DevExpress XtraBars ribbon, status bar and galleries, written on Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class RibbonGalleryBarItem : BarItem
    {
        public event GalleryItemClickEventHandler GalleryItemClick;

        public InRibbonGallery Gallery { get; } = new InRibbonGallery();

        internal void OnGalleryItemClick(GalleryItem item)
        {
            if (Gallery.ItemCheckMode == ItemCheckMode.SingleRadio)
            {
                // The clicked item becomes the only checked one.
                foreach (var other in Gallery.Groups.SelectMany(g => g.Items))
                {
                    other.Checked = other == item;
                }
            }

            GalleryItemClick?.Invoke(this, new GalleryItemClickEventArgs(item));
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public enum ItemCheckMode
    {
        None,
        SingleRadio
    }

    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();

        public AppearanceObject Hovered { get; } = new AppearanceObject();

        public AppearanceObject Pressed { get; } = new AppearanceObject();

        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    public class GalleryAppearances
    {
        public StateAppearances ItemCaptionAppearance { get; } = new StateAppearances();

        public StateAppearances ItemDescriptionAppearance { get; } = new StateAppearances();
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle
    {
        Office2010
    }

    public enum RibbonItemStyles
    {
        Default,
        SmallWithText
    }

    public enum RibbonQuickAccessToolbarLocation
    {
        Hidden
    }

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item)
        {
            Item = item;
        }

        public GalleryItem Item { get; }
    }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public class GalleryItem
    {
        public string Caption { get; set; }

        public Image Image { get; set; }

        public bool Checked { get; set; }

        public object Value { get; set; }
    }

    public class GalleryItemGroup
    {
        public ItemCollection<GalleryItem> Items { get; } = new ItemCollection<GalleryItem>();
    }

    public class InRibbonGallery
    {
        public ItemCollection<GalleryItemGroup> Groups { get; } = new ItemCollection<GalleryItemGroup>();

        /// <summary>
        /// Stored only: gallery captions are drawn in the look-and-feel text colour, or gray when
        /// the item is disabled, and never with these state appearances, unlike DevExpress, which
        /// applies them per item state.
        /// </summary>
        public GalleryAppearances Appearance { get; } = new GalleryAppearances();

        /// <summary>
        /// This and the image, padding and text options below are stored only: the ribbon makes one
        /// button per gallery item, sized from its caption and image, and always draws the caption.
        /// DevExpress applies the column count, image size, paddings, image location and
        /// ShowItemText to the gallery layout.
        /// </summary>
        public int ColumnCount { get; set; }

        public bool DrawImageBackground { get; set; }

        public Size ImageSize { get; set; }

        public ItemCheckMode ItemCheckMode { get; set; }

        public Locations ItemImageLocation { get; set; }

        public SkinPaddingEdges ItemImagePadding { get; set; }

        public SkinPaddingEdges ItemTextPadding { get; set; }

        public bool ShowItemText { get; set; }
    }

    public class RibbonPage : Component
    {
        public ItemCollection<RibbonPageGroup> Groups { get; } = new ItemCollection<RibbonPageGroup>();

        public string Name { get; set; }

        public string Text { get; set; }
    }

    public class RibbonPageGroup : Component
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public string Name { get; set; }

        public string Text { get; set; }

        public bool Visible { get; set; } = true;

        /// <summary>
        /// Stored only, like AllowTextClipping: no caption button is drawn beside the group
        /// caption, unlike DevExpress, where this shows a button in the group's caption area.
        /// </summary>
        public bool ShowCaptionButton { get; set; }

        public bool AllowTextClipping { get; set; }
    }

    public class ApplicationMenu : PopupMenu
    {
        private ToolStripControlHost m_bottomPane;

        public ApplicationMenu(IContainer container) : base(container)
        {
        }

        public bool AllowRibbonQATMenu { get; set; }

        public PopupControlContainer BottomPaneControlContainer { get; set; }

        internal override void AddItems(ToolStripItemCollection items)
        {
            base.AddItems(items);
            m_bottomPane = m_bottomPane ?? new ToolStripControlHost(BottomPaneControlContainer) { Margin = Padding.Empty };
            items.Add(new ToolStripSeparator());
            items.Add(m_bottomPane);
        }
    }

    // The selected page's buttons are laid out from the items at each paint, so a changed item only needs a
    // repaint.
    public class RibbonControl : Control, ISupportInitialize, IDXMenuManager
    {
        private const int TabHeight = 24;
        private const int ContentTop = TabHeight + 3;
        private const int LargeHeight = 66;
        private const int CaptionHeight = 17;
        private const int ApplicationButtonWidth = 56;
        private const int ArrowWidth = 14;
        private RibbonPage m_selectedPage;
        private Point m_pressed;

        public RibbonControl()
        {
            Height = ContentTop + LargeHeight + CaptionHeight + 2;
            DoubleBuffered = true;
            SetStyle(ControlStyles.Selectable, false);
        }

        public PopupMenu ApplicationButtonDropDownControl { get; set; }

        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();

        public ItemCollection<BarItem> Items { get; } = new ItemCollection<BarItem>();

        public int MaxItemId { get; set; }

        /// <summary>
        /// These links are never drawn or clicked in this stub, unlike DevExpress, which shows page
        /// header items in the tab row beside the page tabs.
        /// </summary>
        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();

        public ItemCollection<RibbonPage> Pages { get; } = new ItemCollection<RibbonPage>();

        /// <summary>
        /// Neither these links nor ToolbarLocation is read by this stub, so no quick access toolbar
        /// ever appears. DevExpress shows the toolbar unless its location is Hidden.
        /// </summary>
        public BarItemLinkCollection QuickToolbarItemLinks { get; } = new BarItemLinkCollection();

        public ItemCollection<RepositoryItem> RepositoryItems { get; } = new ItemCollection<RepositoryItem>();

        public RibbonControlStyle RibbonStyle { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        /// <summary>
        /// Stored only: no tooltips are shown for ribbon items, unlike DevExpress, which uses the
        /// assigned controller to display item hints.
        /// </summary>
        public ToolTipController ToolTipController { get; set; }

        private RibbonPage SelectedPage => m_selectedPage ?? Pages.FirstOrDefault();

        public void BeginInit() => SuspendLayout();

        public void EndInit()
        {
            foreach (var item in Items)
            {
                item.Ribbon = this;
            }

            ResumeLayout();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_pressed = e.Location;
            if (e.Button != MouseButtons.Left || e.Y >= TabHeight)
            {
                return;
            }

            if (e.X < ApplicationButtonWidth)
            {
                ApplicationButtonDropDownControl?.ShowPopup(PointToScreen(new Point(0, TabHeight)));
            }

            m_selectedPage = Tabs().FirstOrDefault(t => t.Bounds.Contains(e.Location)).Page ?? m_selectedPage;
            Invalidate();
        }

        // Clicks are taken from releases, so quick clicks are not lost to double clicks. The arrow part of a
        // drop-down button opens its menu.
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var button = LayoutPage(null).FirstOrDefault(b => b.Bounds.Contains(e.Location) && b.Bounds.Contains(m_pressed));
            if (e.Button != MouseButtons.Left || button == null || !button.Item.Enabled)
            {
                return;
            }

            var bounds = button.Bounds;
            if (button.GalleryItem != null)
            {
                ((RibbonGalleryBarItem)button.Item).OnGalleryItemClick(button.GalleryItem);
            }
            else if (button.Arrow && (button.Large ? e.Y >= bounds.Bottom - ArrowWidth : e.X >= bounds.Right - ArrowWidth))
            {
                ((BarButtonItem)button.Item).DropDownControl.ShowPopup(PointToScreen(new Point(bounds.X, bounds.Bottom)));
            }
            else
            {
                button.Item.OnClick(button.Link);
            }

            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var laf = UserLookAndFeel.Default;
            var g = e.Graphics;
            var cache = new GraphicsCache(g);
            const TextFormatFlags Centered = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            g.Clear(laf.ControlColor);
            cache.FillRectangle(laf.AccentColor, new Rectangle(0, 0, Width, TabHeight));
            cache.FillRectangle(Color.FromArgb(50, Color.White), new Rectangle(0, 0, ApplicationButtonWidth, TabHeight));
            TextRenderer.DrawText(g, "File", Font, new Rectangle(0, 0, ApplicationButtonWidth, TabHeight), Color.White, Centered);
            foreach (var tab in Tabs())
            {
                if (tab.Page == SelectedPage)
                {
                    cache.FillRectangle(laf.ControlColor, tab.Bounds);
                }

                TextRenderer.DrawText(g, tab.Page.Text, Font, tab.Bounds, tab.Page == SelectedPage ? laf.ForeColor : Color.White, Centered);
            }

            var groups = new List<(RibbonPageGroup Group, Rectangle Bounds)>();
            foreach (var button in LayoutPage(groups))
            {
                var bounds = button.Bounds;
                if (button.Checked)
                {
                    cache.FillRectangle(laf.HighlightColor, bounds);
                }

                var glyph = button.Glyph;
                if (glyph != null)
                {
                    var glyphBounds = button.Large ? new Rectangle(bounds.X + (bounds.Width - 32) / 2, bounds.Y + 2, 32, 32) : new Rectangle(bounds.X + 3, bounds.Y + 3, 16, 16);
                    g.DrawImage(glyph, glyphBounds);
                }

                var color = button.Item.Enabled ? laf.ForeColor : Color.Gray;
                var text = button.Large ? new Rectangle(bounds.X, bounds.Y + 36, bounds.Width, 16) : new Rectangle(bounds.X + (glyph != null ? 22 : 4), bounds.Y, bounds.Width, bounds.Height);
                TextRenderer.DrawText(g, button.Text, Font, text, color, button.Large ? TextFormatFlags.HorizontalCenter : TextFormatFlags.VerticalCenter);
                if (button.Arrow)
                {
                    var c = button.Large ? new Point(bounds.X + bounds.Width / 2, bounds.Bottom - 7) : new Point(bounds.Right - ArrowWidth / 2, bounds.Y + bounds.Height / 2);
                    using (var brush = new SolidBrush(color))
                    {
                        g.FillPolygon(brush, new[] { new Point(c.X - 4, c.Y - 2), new Point(c.X + 4, c.Y - 2), new Point(c.X, c.Y + 2) });
                    }
                }
            }

            foreach (var group in groups)
            {
                var bounds = group.Bounds;
                cache.FillRectangle(laf.BorderColor, new Rectangle(bounds.Right, bounds.Top + 4, 1, bounds.Height - 7));
                var caption = new Rectangle(bounds.X, Height - CaptionHeight - 1, bounds.Width, CaptionHeight);
                TextRenderer.DrawText(g, group.Group.Text, Font, caption, laf.IsDark ? Color.Silver : Color.DimGray, Centered);
            }

            cache.FillRectangle(laf.BorderColor, new Rectangle(0, Height - 1, Width, 1));
        }

        private IEnumerable<(RibbonPage Page, Rectangle Bounds)> Tabs()
        {
            int x = ApplicationButtonWidth + 4;
            foreach (var page in Pages)
            {
                int width = TextRenderer.MeasureText(page.Text, Font).Width + 20;
                yield return (page, new Rectangle(x, 3, width, TabHeight - 3));
                x += width;
            }
        }

        // Small buttons stack up to three high in a column, a large button fills one, and a link that begins a group
        // starts a new one.
        private List<Button> LayoutPage(List<(RibbonPageGroup Group, Rectangle Bounds)> groups)
        {
            var buttons = new List<Button>();
            int x = 2;
            foreach (var group in SelectedPage?.Groups.Where(g => g.Visible) ?? Enumerable.Empty<RibbonPageGroup>())
            {
                int columnX = x + 3;
                int y = ContentTop;
                var column = new List<Button>();

                void EndColumn()
                {
                    int width = column.Select(b => b.Bounds.Width).DefaultIfEmpty().Max();
                    column.ForEach(b => b.Bounds.Width = width);
                    column.Clear();
                    columnX += width + 2;
                    y = ContentTop;
                }

                foreach (var link in group.ItemLinks.Where(l => l.Item.IsShown))
                {
                    var galleryItems = (link.Item as RibbonGalleryBarItem)?.Gallery.Groups.SelectMany(g => g.Items).ToList();
                    for (int i = 0; i < (galleryItems?.Count ?? 1); i++)
                    {
                        var button = new Button(link, galleryItems?[i]);
                        int textWidth = TextRenderer.MeasureText(button.Text, Font).Width;
                        var size = button.Large ? new Size(Math.Max(42, textWidth + 8), LargeHeight)
                            : new Size((button.Glyph != null ? 22 : 4) + textWidth + (button.Arrow ? ArrowWidth : 4), 22);
                        if (column.Count > 0 && ((galleryItems == null ? link.BeginGroup : i == 0) || y + size.Height > ContentTop + LargeHeight))
                        {
                            EndColumn();
                        }

                        button.Bounds = new Rectangle(new Point(columnX, y), size);
                        y += size.Height;
                        column.Add(button);
                        buttons.Add(button);
                    }
                }

                EndColumn();
                int captionWidth = TextRenderer.MeasureText(group.Text, Font).Width + 12;
                var bounds = new Rectangle(x, TabHeight, Math.Max(columnX + 1 - x, captionWidth), Height - TabHeight);
                groups?.Add((group, bounds));
                x = bounds.Right + 1;
            }

            return buttons;
        }

        // A bar item link, or one item of an in-ribbon gallery.
        private sealed class Button
        {
            public readonly BarItemLink Link;
            public readonly GalleryItem GalleryItem;
            public readonly bool Large;
            public readonly bool Arrow;
            public Rectangle Bounds;

            public Button(BarItemLink link, GalleryItem galleryItem)
            {
                Link = link;
                GalleryItem = galleryItem;
                Large = galleryItem == null && Item.LargeGlyph != null && Item.RibbonStyle != RibbonItemStyles.SmallWithText;
                Arrow = Item is BarButtonItem button && button.DropDownControl != null && button.ButtonStyle == BarButtonStyle.DropDown;
            }

            public BarItem Item => Link.Item;

            public string Text => GalleryItem != null ? GalleryItem.Caption : Item.Caption;

            public Image Glyph => GalleryItem != null ? GalleryItem.Image : Large ? Item.LargeGlyph : Item.Glyph ?? Item.LargeGlyph;

            public bool Checked => GalleryItem != null ? GalleryItem.Checked : (Item as BarBaseButtonItem)?.Down == true;
        }
    }

    // Shown items are drawn left to right; those aligned right follow at the right end.
    public class RibbonStatusBar : Control
    {
        public RibbonStatusBar()
        {
            Height = 24;
            DoubleBuffered = true;
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public RibbonControl Ribbon { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(UserLookAndFeel.Default.AccentColor);
            var links = ItemLinks.Where(l => l.Item.IsShown).ToList();
            int Measure(BarItem item) => TextRenderer.MeasureText(item.Caption, Font).Width + (item.Glyph != null ? 22 : 4) + 6;
            int right = Width - 4 - links.Where(l => l.Item.Alignment == BarItemLinkAlignment.Right).Sum(l => Measure(l.Item));
            int x = 4;
            foreach (var link in links.OrderBy(l => l.Item.Alignment))
            {
                var item = link.Item;
                x = item.Alignment == BarItemLinkAlignment.Right ? Math.Max(x, right) : x;
                if (link.BeginGroup && x > 4)
                {
                    new GraphicsCache(g).FillRectangle(Color.FromArgb(110, Color.White), new Rectangle(x, 4, 1, Height - 8));
                }

                if (item.Glyph != null)
                {
                    g.DrawImage(item.Glyph, x + 4, (Height - 16) / 2, 16, 16);
                }

                var text = new Rectangle(x + (item.Glyph != null ? 22 : 4), 0, Measure(item), Height);
                TextRenderer.DrawText(g, item.Caption, Font, text, Color.White, TextFormatFlags.VerticalCenter);
                x += Measure(item);
            }
        }
    }

    public class RibbonForm : Form
    {
        public RibbonForm()
        {
            UserLookAndFeel.Default.Follow(this, true);
        }

        /// <summary>
        /// Stored only, like StatusBar: the form keeps its standard caption and does not add or
        /// place either control. In DevExpress, assigning a ribbon merges it with the form's title
        /// bar.
        /// </summary>
        public RibbonControl Ribbon { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        // A focused text box keeps its own editing keys (copy, cut, paste, select all, undo).
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool editingKey = (keyData & Keys.Modifiers) == Keys.Control && "ACVXZ".IndexOf((char)(keyData & Keys.KeyCode)) >= 0;
            var item = editingKey && FromHandle(msg.HWnd) is TextBoxBase ? null : Ribbon?.Items.FirstOrDefault(i => i.ItemShortcut?.Key == keyData && i.Enabled && i.IsShown);
            item?.OnClick(null);
            return item != null || base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
