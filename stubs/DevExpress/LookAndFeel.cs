// Stand-in for the DevExpress WinForms look-and-feel and skins, written on Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        private string m_skinName = "Office 2016 Colorful";

        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        // Raised when the skin changes, so that controls repaint with the new colours.
        public event EventHandler StyleChanged;

        public string SkinName
        {
            get
            {
                return m_skinName;
            }
            set
            {
                if (value != m_skinName)
                {
                    m_skinName = value;
                    StyleChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        // Skins whose names mention "Dark" or "Black" use the dark colour set, all others the light one.
        public bool IsDark
        {
            get
            {
                return m_skinName != null && (m_skinName.Contains("Dark") || m_skinName.Contains("Black"));
            }
        }

        // The palette every stand-in control paints with: window, panel, text, selection, border and accent colours.
        public Color BackColor => IsDark ? Color.FromArgb(37, 37, 38) : Color.White;

        public Color ControlColor => IsDark ? Color.FromArgb(51, 51, 55) : Color.FromArgb(243, 243, 243);

        public Color ForeColor => IsDark ? Color.FromArgb(235, 235, 235) : Color.FromArgb(32, 32, 32);

        public Color HighlightColor => IsDark ? Color.FromArgb(0, 122, 204) : Color.FromArgb(197, 222, 245);

        public Color BorderColor => IsDark ? Color.FromArgb(70, 70, 74) : Color.FromArgb(205, 205, 205);

        public Color AccentColor => IsDark ? Color.FromArgb(30, 30, 30) : Color.FromArgb(43, 87, 154);

        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
        }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container)
        {
            container.Add(this);
        }

        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }
}

namespace DevExpress.Skins
{
    public class SkinPaddingEdges
    {
        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }
    }
}
