// Stand-in for the DevExpress XtraNavBar navigation pane, written on Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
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
        Default,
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

        public bool NavigationPaneVisible { get; set; } = true;

        public ItemCollection<NavBarItemLink> ItemLinks { get; } = new ItemCollection<NavBarItemLink>();
    }

    public class NavPaneOptions
    {
        private readonly NavBarControl m_owner;
        private NavPaneState m_state;

        public NavPaneOptions(NavBarControl owner)
        {
            m_owner = owner;
        }

        public int ExpandedWidth { get; set; }

        public bool ShowOverflowPanel { get; set; } = true;

        public bool ShowSplitter { get; set; } = true;

        public NavPaneState NavPaneState
        {
            get => m_state;
            set
            {
                if (value != m_state)
                {
                    m_state = value;
                    m_owner.OnNavPaneStateChanged();
                }
            }
        }
    }

    // The pane shows the active group's container under a header with the group caption and a collapse button.
    public class NavBarControl : Control, ISupportInitialize
    {
        private const int CollapsedWidth = 30;
        private NavBarGroup m_activeGroup;
        private int m_lastExpandedWidth;

        public NavBarControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            OptionsNavPane = new NavPaneOptions(this);
            BackColor = UserLookAndFeel.Default.BackColor;
            UserLookAndFeel.Default.StyleChanged += LookAndFeel_StyleChanged;
        }

        public event EventHandler NavPaneStateChanged;

        public ItemCollection<NavBarGroup> Groups { get; } = new ItemCollection<NavBarGroup>();

        public ItemCollection<NavBarItem> Items { get; } = new ItemCollection<NavBarItem>();

        public NavPaneOptions OptionsNavPane { get; }

        public BaseViewInfoRegistrator View { get; set; }

        public NavBarGroup ActiveGroup
        {
            get => m_activeGroup;
            set
            {
                m_activeGroup = value;
                PerformLayout();
                Invalidate();
            }
        }

        private int HeaderHeight => Font.Height + 14;

        private Rectangle ButtonBounds => OptionsNavPane.NavPaneState == NavPaneState.Collapsed
            ? new Rectangle(0, 0, Width, HeaderHeight)
            : new Rectangle(Width - HeaderHeight, 0, HeaderHeight, HeaderHeight);

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout();
        }

        internal void OnNavPaneStateChanged()
        {
            // Collapsing shrinks the pane to a strip; expanding restores ExpandedWidth or the width it had.
            if (OptionsNavPane.NavPaneState == NavPaneState.Collapsed)
            {
                m_lastExpandedWidth = Width;
                Width = CollapsedWidth;
            }
            else
            {
                Width = OptionsNavPane.ExpandedWidth > 0 ? OptionsNavPane.ExpandedWidth : m_lastExpandedWidth;
            }

            PerformLayout();
            Invalidate();
            NavPaneStateChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            bool expanded = OptionsNavPane.NavPaneState == NavPaneState.Expanded;
            foreach (var group in Groups)
            {
                var container = group.ControlContainer;
                if (container == null)
                {
                    continue;
                }

                container.Visible = expanded && group == m_activeGroup;
                container.SetBounds(1, HeaderHeight, Math.Max(0, Width - 2), Math.Max(0, Height - HeaderHeight - 1));
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && ButtonBounds.Contains(e.Location))
            {
                OptionsNavPane.NavPaneState = OptionsNavPane.NavPaneState == NavPaneState.Expanded ? NavPaneState.Collapsed : NavPaneState.Expanded;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var palette = UserLookAndFeel.Default;
            var header = new Rectangle(0, 0, Width, HeaderHeight);
            using (var accent = new SolidBrush(palette.AccentColor))
            using (var border = new Pen(palette.BorderColor))
            using (var glyph = new Pen(Color.White, 2))
            {
                e.Graphics.FillRectangle(accent, header);
                e.Graphics.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
                bool collapsed = OptionsNavPane.NavPaneState == NavPaneState.Collapsed;
                if (!collapsed && m_activeGroup != null)
                {
                    var text = new Rectangle(8, 0, Width - HeaderHeight - 8, HeaderHeight);
                    TextRenderer.DrawText(e.Graphics, m_activeGroup.Caption, Font, text, Color.White,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
                }

                // A chevron points left to collapse the pane and right to expand it.
                var button = ButtonBounds;
                int cx = button.X + button.Width / 2;
                int cy = button.Y + button.Height / 2;
                int d = collapsed ? -3 : 3;
                for (int offset = -3; offset <= 3; offset += 6)
                {
                    e.Graphics.DrawLines(glyph, new[] { new Point(cx + offset + d, cy - 5), new Point(cx + offset - d, cy), new Point(cx + offset + d, cy + 5) });
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            UserLookAndFeel.Default.StyleChanged -= LookAndFeel_StyleChanged;
            base.Dispose(disposing);
        }

        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            BackColor = UserLookAndFeel.Default.BackColor;
            foreach (var group in Groups)
            {
                if (group.ControlContainer != null)
                {
                    group.ControlContainer.BackColor = BackColor;
                }
            }

            Invalidate();
        }
    }
}
