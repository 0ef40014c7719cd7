// Stand-in for the DevExpress WinForms look-and-feel and skins, written on Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        private string m_skinName = "Office 2016 Colorful";

        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public event EventHandler StyleChanged;

        public string SkinName
        {
            get => m_skinName;
            set
            {
                m_skinName = value;
                StyleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        // Skins whose names mention "Dark" or "Black" use the dark colours, all others the light ones.
        public bool IsDark => m_skinName.Contains("Dark") || m_skinName.Contains("Black");

        // The colours every stand-in control paints with.
        public Color BackColor => IsDark ? Color.FromArgb(37, 37, 38) : Color.White;

        public Color ControlColor => IsDark ? Color.FromArgb(51, 51, 55) : Color.FromArgb(243, 243, 243);

        public Color ForeColor => IsDark ? Color.FromArgb(235, 235, 235) : Color.FromArgb(32, 32, 32);

        public Color HighlightColor => IsDark ? Color.FromArgb(0, 122, 204) : Color.FromArgb(197, 222, 245);

        public Color BorderColor => IsDark ? Color.FromArgb(70, 70, 74) : Color.FromArgb(205, 205, 205);

        public Color AccentColor => IsDark ? Color.FromArgb(30, 30, 30) : Color.FromArgb(43, 87, 154);

        public void SetSkinStyle(string skinName) => SkinName = skinName;

        // Keeps the control on the skin's window (or panel) and text colours; its children inherit them.
        internal void Follow(Control control, bool panel = false)
        {
            EventHandler apply = (sender, e) =>
            {
                control.BackColor = panel ? ControlColor : BackColor;
                control.ForeColor = ForeColor;
            };
            apply(this, EventArgs.Empty);
            StyleChanged += apply;
            control.Disposed += (sender, e) => StyleChanged -= apply;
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
        public int Top { get; set; }

        public int Bottom { get; set; }
    }
}
