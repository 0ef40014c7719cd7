// Stand-in for the DevExpress XtraBars ribbon, status bar and galleries, written on Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class RibbonGalleryBarItem : BarItem
    {
        public RibbonGalleryBarItem()
        {
            Gallery = new InRibbonGallery();
        }

        public event GalleryItemClickEventHandler GalleryItemClick;

        public InRibbonGallery Gallery { get; }

        internal void OnGalleryItemClick(GalleryItem item)
        {
            if (Gallery.ItemCheckMode == ItemCheckMode.SingleRadio)
            {
                item.Checked = true;
            }
            else if (Gallery.ItemCheckMode != ItemCheckMode.None)
            {
                item.Checked = !item.Checked;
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
        Multiple,
        SingleCheck,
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
        Default,
        Office2007,
        Office2010,
        Office2013
    }

    [Flags]
    public enum RibbonItemStyles
    {
        Default = 0,
        Large = 1,
        SmallWithText = 2,
        SmallWithoutText = 4,
        All = 7
    }

    public enum RibbonQuickAccessToolbarLocation
    {
        Default,
        Above,
        Below,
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
        private string m_caption;
        private Image m_image;
        private bool m_checked;

        public string Caption
        {
            get => m_caption;
            set => Notifier.Set(this, ref m_caption, value);
        }

        public Image Image
        {
            get => m_image;
            set => Notifier.Set(this, ref m_image, value);
        }

        public bool Checked
        {
            get => m_checked;
            set
            {
                // In the single check modes, checking an item unchecks the others of its gallery.
                var gallery = Group?.Gallery;
                if (value && gallery != null && (gallery.ItemCheckMode == ItemCheckMode.SingleRadio || gallery.ItemCheckMode == ItemCheckMode.SingleCheck))
                {
                    foreach (var other in gallery.Groups.SelectMany(g => g.Items).Where(i => i != this))
                    {
                        other.Checked = false;
                    }
                }

                Notifier.Set(this, ref m_checked, value);
            }
        }

        public object Value { get; set; }

        public object Tag { get; set; }

        internal GalleryItemGroup Group { get; set; }
    }

    public class GalleryItemGroup
    {
        public GalleryItemGroup()
        {
            Items = new NotifyingCollection<GalleryItem>(item => item.Group = this);
        }

        public NotifyingCollection<GalleryItem> Items { get; }

        public string Caption { get; set; }

        internal InRibbonGallery Gallery { get; set; }
    }

    public class InRibbonGallery
    {
        public InRibbonGallery()
        {
            Groups = new NotifyingCollection<GalleryItemGroup>(group => group.Gallery = this);
        }

        public NotifyingCollection<GalleryItemGroup> Groups { get; }

        public GalleryAppearances Appearance { get; } = new GalleryAppearances();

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
        private string m_text;
        private bool m_visible = true;

        public RibbonPage()
        {
            Groups = new NotifyingCollection<RibbonPageGroup>();
        }

        public NotifyingCollection<RibbonPageGroup> Groups { get; }

        public string Name { get; set; }

        public string Text
        {
            get => m_text;
            set => Notifier.Set(this, ref m_text, value);
        }

        public bool Visible
        {
            get => m_visible;
            set => Notifier.Set(this, ref m_visible, value);
        }
    }

    public class RibbonPageGroup : Component
    {
        private string m_text;
        private bool m_visible = true;

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public string Name { get; set; }

        public string Text
        {
            get => m_text;
            set => Notifier.Set(this, ref m_text, value);
        }

        public bool Visible
        {
            get => m_visible;
            set => Notifier.Set(this, ref m_visible, value);
        }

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

        // The bottom pane (e.g. an exit button) follows the item links, below a separator.
        internal override void AddItems(ToolStripItemCollection items)
        {
            base.AddItems(items);
            if (BottomPaneControlContainer != null)
            {
                if (m_bottomPane == null)
                {
                    m_bottomPane = new ToolStripControlHost(BottomPaneControlContainer) { Margin = Padding.Empty };
                }

                m_bottomPane.BackColor = UserLookAndFeel.Default.ControlColor;
                m_bottomPane.ForeColor = UserLookAndFeel.Default.ForeColor;
                items.Add(new ToolStripSeparator());
                items.Add(m_bottomPane);
            }
        }
    }

    public class RibbonControl : Control, ISupportInitialize, IDXMenuManager
    {
        private const int TabHeight = 24;
        private const int ContentTop = TabHeight + 3;
        private const int CaptionHeight = 17;
        private const int ApplicationButtonWidth = 56;
        private const int RibbonHeight = ContentTop + RibbonButton.LargeHeight + CaptionHeight + 2;
        private readonly List<GroupView> m_views = new List<GroupView>();
        private RibbonPage m_selectedPage;
        private bool m_initializing;
        private bool m_rebuildPending;

        public RibbonControl()
        {
            Height = RibbonHeight;
            DoubleBuffered = true;
            TabStop = false;
            SetStyle(ControlStyles.Selectable, false);
            Items = new NotifyingCollection<BarItem>(item => item.Ribbon = this);
        }

        public PopupMenu ApplicationButtonDropDownControl { get; set; }

        public string ApplicationButtonText { get; set; } = "File";

        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();

        public NotifyingCollection<BarItem> Items { get; }

        public int MaxItemId { get; set; }

        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();

        public NotifyingCollection<RibbonPage> Pages { get; } = new NotifyingCollection<RibbonPage>();

        public BarItemLinkCollection QuickToolbarItemLinks { get; } = new BarItemLinkCollection();

        public NotifyingCollection<RepositoryItem> RepositoryItems { get; } = new NotifyingCollection<RepositoryItem>();

        public RibbonControlStyle RibbonStyle { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        public ToolTipController ToolTipController { get; set; }

        public RibbonPage SelectedPage
        {
            get => m_selectedPage != null && m_selectedPage.Visible && Pages.Contains(m_selectedPage) ? m_selectedPage : Pages.FirstOrDefault(p => p.Visible);
            set
            {
                m_selectedPage = value;
                RebuildPage();
            }
        }

        public void BeginInit()
        {
            m_initializing = true;
        }

        public void EndInit()
        {
            m_initializing = false;
            RebuildPage();
        }

        // The ribbon's height follows its own layout, whatever the resources ask for.
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, RibbonHeight, specified);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Notifier.Changed += Bars_Changed;
            UserLookAndFeel.Default.StyleChanged += LookAndFeel_StyleChanged;
            RebuildPage();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            Notifier.Changed -= Bars_Changed;
            UserLookAndFeel.Default.StyleChanged -= LookAndFeel_StyleChanged;
            base.OnHandleDestroyed(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || e.Y >= TabHeight)
            {
                return;
            }

            if (e.X < ApplicationButtonWidth)
            {
                ApplicationButtonDropDownControl?.ShowPopup(PointToScreen(new Point(0, TabHeight)));
                return;
            }

            var tab = Tabs().FirstOrDefault(t => t.Bounds.Contains(e.Location));
            if (tab.Page != null)
            {
                SelectedPage = tab.Page;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var laf = UserLookAndFeel.Default;
            var g = e.Graphics;
            const TextFormatFlags Centered = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            g.Clear(laf.ControlColor);
            using (var accent = new SolidBrush(laf.AccentColor))
            using (var lighter = new SolidBrush(Color.FromArgb(50, Color.White)))
            using (var back = new SolidBrush(laf.ControlColor))
            using (var border = new Pen(laf.BorderColor))
            {
                g.FillRectangle(accent, 0, 0, Width, TabHeight);
                g.FillRectangle(lighter, 0, 0, ApplicationButtonWidth, TabHeight);
                TextRenderer.DrawText(g, ApplicationButtonText, Font, new Rectangle(0, 0, ApplicationButtonWidth, TabHeight), Color.White, Centered);
                var selected = SelectedPage;
                foreach (var tab in Tabs())
                {
                    if (tab.Page == selected)
                    {
                        g.FillRectangle(back, tab.Bounds);
                    }

                    TextRenderer.DrawText(g, tab.Page.Text, Font, tab.Bounds, tab.Page == selected ? laf.ForeColor : Color.White, Centered);
                }

                // Each group shows its caption under its buttons and a separator on its right.
                var captionColor = laf.IsDark ? Color.Silver : Color.DimGray;
                foreach (var view in m_views)
                {
                    g.DrawLine(border, view.Bounds.Right, view.Bounds.Top + 4, view.Bounds.Right, view.Bounds.Bottom - 4);
                    var caption = new Rectangle(view.Bounds.X, Height - CaptionHeight - 1, view.Bounds.Width, CaptionHeight);
                    TextRenderer.DrawText(g, view.Group.Text, Font, caption, captionColor, Centered);
                }

                g.DrawLine(border, 0, Height - 1, Width, Height - 1);
            }
        }

        private IEnumerable<(RibbonPage Page, Rectangle Bounds)> Tabs()
        {
            int x = ApplicationButtonWidth + 4;
            foreach (var page in Pages.Where(p => p.Visible))
            {
                int width = TextRenderer.MeasureText(page.Text ?? string.Empty, Font).Width + 20;
                yield return (page, new Rectangle(x, 3, width, TabHeight - 3));
                x += width;
            }
        }

        // Creates the buttons of the selected page: one per link of its visible groups, and one per gallery item.
        private void RebuildPage()
        {
            m_rebuildPending = false;
            if (m_initializing || IsDisposed)
            {
                return;
            }

            SuspendLayout();
            foreach (var button in m_views.SelectMany(v => v.Buttons))
            {
                button.Dispose();
            }

            m_views.Clear();
            foreach (var group in SelectedPage?.Groups.Where(g => g.Visible) ?? Enumerable.Empty<RibbonPageGroup>())
            {
                var view = new GroupView { Group = group };
                foreach (var link in group.ItemLinks)
                {
                    if (link.Item is RibbonGalleryBarItem galleryItem)
                    {
                        var items = galleryItem.Gallery.Groups.SelectMany(g => g.Items);
                        view.Buttons.AddRange(items.Select((item, i) => new RibbonButton(link, item, i == 0)));
                    }
                    else
                    {
                        view.Buttons.Add(new RibbonButton(link, null, link.BeginGroup));
                    }
                }

                m_views.Add(view);
            }

            foreach (var button in m_views.SelectMany(v => v.Buttons))
            {
                Controls.Add(button);
                button.Sync();
            }

            ResumeLayout(false);
            LayoutPage();
        }

        // Places the shown buttons of each group in columns: small buttons stack up to three high, a
        // large button fills a column, and a link that begins a group starts a new column.
        private void LayoutPage()
        {
            int x = 2;
            foreach (var view in m_views)
            {
                int columnX = x + 3;
                int columnWidth = 0;
                int y = ContentTop;
                var column = new List<RibbonButton>();

                void EndColumn()
                {
                    column.ForEach(b => b.Width = columnWidth);
                    column.Clear();
                    columnX += columnWidth + 2;
                    columnWidth = 0;
                    y = ContentTop;
                }

                foreach (var button in view.Buttons.Where(b => b.Shown))
                {
                    if (column.Count > 0 && (button.BeginsColumn || y + button.Height > ContentTop + RibbonButton.LargeHeight))
                    {
                        EndColumn();
                    }

                    button.Location = new Point(columnX, y);
                    y += button.Height;
                    columnWidth = Math.Max(columnWidth, button.PreferredWidth);
                    column.Add(button);
                }

                EndColumn();
                int captionWidth = TextRenderer.MeasureText(view.Group.Text ?? string.Empty, Font).Width + 12;
                view.Bounds = new Rectangle(x, TabHeight, Math.Max(columnX + 1 - x, captionWidth), Height - TabHeight);
                x = view.Bounds.Right + 1;
            }

            Invalidate(true);
        }

        private void Bars_Changed(object sender, EventArgs e)
        {
            if (sender is BarItem || sender is GalleryItem)
            {
                var buttons = m_views.SelectMany(v => v.Buttons).Where(b => b.Shows(sender)).ToList();
                buttons.ForEach(b => b.Sync());
                if (buttons.Count > 0)
                {
                    LayoutPage();
                }
            }
            else if (!m_rebuildPending)
            {
                // Structure changes come in bursts, so the page is rebuilt once they are done.
                m_rebuildPending = true;
                BeginInvoke((Action)RebuildPage);
            }
        }

        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            Invalidate(true);
        }

        private sealed class GroupView
        {
            public RibbonPageGroup Group;
            public List<RibbonButton> Buttons = new List<RibbonButton>();
            public Rectangle Bounds;
        }
    }

    // A button of the ribbon showing a bar item link, or one item of an in-ribbon gallery.
    internal sealed class RibbonButton : Control
    {
        public const int LargeHeight = 66;
        private const int SmallHeight = 22;
        private const int ArrowWidth = 14;
        private static readonly ImageAttributes s_disabled = CreateDisabledAttributes();
        private readonly BarItemLink m_link;
        private readonly GalleryItem m_galleryItem;
        private Image m_glyph;
        private bool m_checked;
        private bool m_large;
        private bool m_arrow;
        private bool m_hover;
        private bool m_pressed;

        public RibbonButton(BarItemLink link, GalleryItem galleryItem, bool beginsColumn)
        {
            m_link = link;
            m_galleryItem = galleryItem;
            BeginsColumn = beginsColumn;
            DoubleBuffered = true;
            TabStop = false;
            SetStyle(ControlStyles.Selectable, false);
        }

        public bool BeginsColumn { get; }

        public bool Shown { get; private set; }

        public int PreferredWidth { get; private set; }

        public bool Shows(object item)
        {
            return item == m_link.Item || item == m_galleryItem;
        }

        // Reads the item's current state; a large button needs a LargeGlyph and a style other than SmallWithText.
        public void Sync()
        {
            var item = m_link.Item;
            if (m_galleryItem != null)
            {
                Text = m_galleryItem.Caption;
                m_glyph = m_galleryItem.Image;
                m_checked = m_galleryItem.Checked;
            }
            else
            {
                Text = item.Caption;
                m_large = item.LargeGlyph != null && item.RibbonStyle != RibbonItemStyles.SmallWithText;
                m_glyph = m_large ? item.LargeGlyph : item.Glyph ?? item.LargeGlyph;
                m_checked = (item as BarBaseButtonItem)?.Down == true;
                var button = item as BarButtonItem;
                m_arrow = button?.DropDownControl != null && button.ButtonStyle == BarButtonStyle.DropDown;
            }

            Enabled = item.Enabled;
            m_hover &= Enabled;
            Shown = item.IsShown;
            Visible = Shown;
            int textWidth = TextRenderer.MeasureText(Text ?? string.Empty, Font).Width;
            PreferredWidth = m_large ? Math.Max(42, textWidth + 8) : (m_glyph != null ? 22 : 4) + textWidth + (m_arrow ? ArrowWidth : 4);
            Size = new Size(PreferredWidth, m_large ? LargeHeight : SmallHeight);
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            m_hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_pressed = e.Button == MouseButtons.Left;
        }

        // A click on the arrow part of a drop-down button opens its menu; any other click is an item click.
        // Clicks are taken from button releases, so quick clicks are not lost to double clicks.
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            bool clicked = m_pressed && e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location);
            m_pressed = false;
            if (!clicked)
            {
                return;
            }

            if (m_galleryItem != null)
            {
                ((RibbonGalleryBarItem)m_link.Item).OnGalleryItemClick(m_galleryItem);
            }
            else if (m_arrow && (m_large ? e.Y >= Height - ArrowWidth : e.X >= Width - ArrowWidth))
            {
                ((BarButtonItem)m_link.Item).DropDownControl.ShowPopup(PointToScreen(new Point(0, Height)));
            }
            else
            {
                m_link.Item.OnClick(m_link);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var laf = UserLookAndFeel.Default;
            var g = e.Graphics;
            g.Clear(laf.ControlColor);
            if (m_checked || m_hover && Enabled)
            {
                using (var brush = new SolidBrush(m_checked ? laf.HighlightColor : Color.FromArgb(110, laf.HighlightColor)))
                {
                    g.FillRectangle(brush, ClientRectangle);
                }
            }

            if (m_glyph != null)
            {
                var bounds = m_large ? new Rectangle((Width - 32) / 2, 2, 32, 32) : new Rectangle(3, 3, 16, 16);
                g.DrawImage(m_glyph, bounds, 0, 0, m_glyph.Width, m_glyph.Height, GraphicsUnit.Pixel, Enabled ? null : s_disabled);
            }

            var color = Enabled ? laf.ForeColor : Color.Gray;
            var text = m_large ? new Rectangle(0, 36, Width, 16) : new Rectangle(m_glyph != null ? 22 : 4, 0, Width, Height);
            TextRenderer.DrawText(g, Text, Font, text, color, m_large ? TextFormatFlags.HorizontalCenter : TextFormatFlags.VerticalCenter);
            if (m_arrow)
            {
                var c = m_large ? new Point(Width / 2, Height - 7) : new Point(Width - ArrowWidth / 2, Height / 2);
                using (var brush = new SolidBrush(color))
                {
                    g.FillPolygon(brush, new[] { new Point(c.X - 4, c.Y - 2), new Point(c.X + 4, c.Y - 2), new Point(c.X, c.Y + 2) });
                }
            }
        }

        // Disabled glyphs are drawn grey and faded.
        private static ImageAttributes CreateDisabledAttributes()
        {
            var attributes = new ImageAttributes();
            attributes.SetColorMatrix(new ColorMatrix(new[]
            {
                new[] { 0.3f, 0.3f, 0.3f, 0, 0 },
                new[] { 0.59f, 0.59f, 0.59f, 0, 0 },
                new[] { 0.11f, 0.11f, 0.11f, 0, 0 },
                new[] { 0, 0, 0, 0.45f, 0 },
                new[] { 0, 0, 0, 0, 1f }
            }));
            return attributes;
        }
    }

    public class RibbonStatusBar : Control
    {
        public RibbonStatusBar()
        {
            Height = 24;
            DoubleBuffered = true;
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public RibbonControl Ribbon { get; set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Notifier.Changed += Bars_Changed;
            UserLookAndFeel.Default.StyleChanged += Bars_Changed;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            Notifier.Changed -= Bars_Changed;
            UserLookAndFeel.Default.StyleChanged -= Bars_Changed;
            base.OnHandleDestroyed(e);
        }

        // Shown items are drawn left to right; those aligned right keep their order at the right end.
        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(UserLookAndFeel.Default.AccentColor);
            var links = ItemLinks.Where(l => l.Item.IsShown).ToList();
            int Measure(BarItem item) => TextRenderer.MeasureText(item.Caption ?? string.Empty, Font).Width + (item.Glyph != null ? 22 : 4) + 6;
            bool IsRight(BarItemLink link) => link.Item.Alignment == BarItemLinkAlignment.Right;
            int left = 4;
            int right = Width - 4 - links.Where(IsRight).Sum(l => Measure(l.Item));
            using (var separator = new Pen(Color.FromArgb(110, Color.White)))
            {
                foreach (var link in links)
                {
                    var item = link.Item;
                    int width = Measure(item);
                    int x = IsRight(link) ? right : left;
                    if (IsRight(link))
                    {
                        right += width;
                    }
                    else
                    {
                        left += width;
                    }

                    if (link.BeginGroup && x > 4)
                    {
                        g.DrawLine(separator, x, 4, x, Height - 5);
                    }

                    if (item.Glyph != null)
                    {
                        g.DrawImage(item.Glyph, x + 4, (Height - 16) / 2, 16, 16);
                    }

                    var text = new Rectangle(x + (item.Glyph != null ? 22 : 4), 0, width, Height);
                    TextRenderer.DrawText(g, item.Caption, Font, text, Color.White, TextFormatFlags.VerticalCenter);
                }
            }
        }

        private void Bars_Changed(object sender, EventArgs e)
        {
            Invalidate();
        }
    }

    public class RibbonForm : Form
    {
        public RibbonControl Ribbon { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        // Item shortcuts work anywhere in the form, for items that are enabled and shown; a focused text box
        // keeps its own editing keys (copy, cut, paste, select all, undo).
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool editingKey = (keyData & Keys.Modifiers) == Keys.Control && "ACVXZ".IndexOf((char)(keyData & Keys.KeyCode)) >= 0;
            var item = editingKey && FromHandle(msg.HWnd) is TextBoxBase ? null : Ribbon?.Items.FirstOrDefault(i => i.ItemShortcut != null && i.ItemShortcut.Key == keyData && i.Enabled && i.IsShown);
            if (item != null)
            {
                item.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            UserLookAndFeel.Default.StyleChanged += LookAndFeel_StyleChanged;
            LookAndFeel_StyleChanged(this, EventArgs.Empty);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            UserLookAndFeel.Default.StyleChanged -= LookAndFeel_StyleChanged;
            base.OnHandleDestroyed(e);
        }

        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            BackColor = UserLookAndFeel.Default.ControlColor;
            ForeColor = UserLookAndFeel.Default.ForeColor;
        }
    }
}
