// Stand-in for the DevExpress XtraNavBar navigation pane, written on Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class BaseViewInfoRegistrator
    {
    }

    public class SkinNavigationPaneViewInfoRegistrator : BaseViewInfoRegistrator
    {
    }
}

namespace DevExpress.XtraNavBar
{
    public enum NavPaneState
    {
        Expanded,
        Collapsed
    }

    public enum NavBarGroupStyle
    {
        ControlContainer
    }

    public class NavBarItem
    {
        public string Name { get; set; }

        public string Caption { get; set; }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item)
        {
            Item = item;
        }

        public NavBarItem Item { get; }
    }

    public class NavBarGroupControlContainer : Panel
    {
    }

    public class NavBarGroup
    {
        public string Name { get; set; }

        public string Caption { get; set; }

        public NavBarGroupControlContainer ControlContainer { get; set; }

        public bool Expanded { get; set; }

        public int GroupClientHeight { get; set; }

        public NavBarGroupStyle GroupStyle { get; set; }

        public bool NavigationPaneVisible { get; set; }

        public ItemCollection<NavBarItemLink> ItemLinks { get; } = new ItemCollection<NavBarItemLink>();
    }

    public class NavPaneOptions
    {
        private readonly NavBarControl m_owner;
        private NavPaneState m_state;

        internal NavPaneOptions(NavBarControl owner)
        {
            m_owner = owner;
        }

        public int ExpandedWidth { get; set; }

        /// <summary>
        /// This and ShowSplitter are stored only, and this stub never draws an overflow panel or a
        /// splitter, unlike DevExpress, where these options show or hide those parts of the
        /// navigation pane.
        /// </summary>
        public bool ShowOverflowPanel { get; set; }

        public bool ShowSplitter { get; set; }

        public NavPaneState NavPaneState
        {
            get => m_state;
            set
            {
                m_state = value;
                m_owner.OnNavPaneStateChanged();
            }
        }
    }

    // The pane shows the active group's container under a header with a button that collapses it to a strip.
    public class NavBarControl : Control, ISupportInitialize
    {
        public NavBarControl()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            OptionsNavPane = new NavPaneOptions(this);
            UserLookAndFeel.Default.Follow(this);
        }

        public event EventHandler NavPaneStateChanged;

        public ItemCollection<NavBarGroup> Groups { get; } = new ItemCollection<NavBarGroup>();

        public ItemCollection<NavBarItem> Items { get; } = new ItemCollection<NavBarItem>();

        public NavPaneOptions OptionsNavPane { get; }

        /// <summary>
        /// Stored only: this stub paints the same header and chevron whatever registrator is
        /// assigned, unlike DevExpress, where the assigned view decides how the whole control is
        /// drawn.
        /// </summary>
        public BaseViewInfoRegistrator View { get; set; }

        public NavBarGroup ActiveGroup { get; set; }

        private bool Collapsed => OptionsNavPane.NavPaneState == NavPaneState.Collapsed;

        private int HeaderHeight => Font.Height + 14;

        private Rectangle ButtonBounds => Collapsed ? new Rectangle(0, 0, Width, HeaderHeight) : new Rectangle(Width - HeaderHeight, 0, HeaderHeight, HeaderHeight);

        public void BeginInit() => SuspendLayout();

        public void EndInit() => ResumeLayout();

        internal void OnNavPaneStateChanged()
        {
            Width = Collapsed ? 30 : OptionsNavPane.ExpandedWidth;
            PerformLayout();
            Invalidate();
            NavPaneStateChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            foreach (var group in Groups)
            {
                if (group.ControlContainer != null)
                {
                    group.ControlContainer.Visible = !Collapsed && group == ActiveGroup;
                    group.ControlContainer.SetBounds(1, HeaderHeight, Width - 2, Height - HeaderHeight - 1);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && ButtonBounds.Contains(e.Location))
            {
                OptionsNavPane.NavPaneState = Collapsed ? NavPaneState.Expanded : NavPaneState.Collapsed;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var palette = UserLookAndFeel.Default;
            var cache = new GraphicsCache(e.Graphics);
            cache.FillRectangle(palette.AccentColor, new Rectangle(0, 0, Width, HeaderHeight));
            cache.DrawRectangle(palette.BorderColor, ClientRectangle);
            if (!Collapsed && ActiveGroup != null)
            {
                TextRenderer.DrawText(e.Graphics, ActiveGroup.Caption, Font, new Rectangle(8, 0, Width - HeaderHeight - 8, HeaderHeight), Color.White,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            }

            // A double chevron points left to collapse the pane and right to expand it.
            var center = ButtonBounds.Location + new Size(ButtonBounds.Width / 2, ButtonBounds.Height / 2);
            int d = Collapsed ? -3 : 3;
            using (var glyph = new Pen(Color.White, 2))
            {
                for (int offset = -3; offset <= 3; offset += 6)
                {
                    e.Graphics.DrawLines(glyph, new[] { center + new Size(offset + d, -5), center + new Size(offset - d, 0), center + new Size(offset + d, 5) });
                }
            }
        }
    }
}
