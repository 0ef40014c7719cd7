// Stand-in for the DevExpress WinForms utilities (appearances, tooltips, image collections, data enums), written on Windows Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Only Default is declared here, while the DevExpress DefaultBoolean also has True and False.
    /// </summary>
    public enum DefaultBoolean
    {
        Default
    }

    /// <summary>
    /// Only Near exists here; the DevExpress HorzAlignment also has Default, Center and Far.
    /// </summary>
    public enum HorzAlignment
    {
        Near
    }

    public enum Locations
    {
        Left
    }

    /// <summary>
    /// Only Custom exists here; the DevExpress FormatType also has None, Numeric and DateTime.
    /// </summary>
    public enum FormatType
    {
        Custom
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
    }

    // The collections the designer fills with AddRange.
    public class ItemCollection<T> : Collection<T>
    {
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }
    }

    /// <summary>
    /// Empty in this stub, while the DevExpress SuperToolTip holds title, content and separator
    /// items; nothing here can carry or show such items.
    /// </summary>
    public class SuperToolTip
    {
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }

        public bool UseBackColor { get; set; }

        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    /// <summary>
    /// Unlike the DevExpress DXMouseEventArgs, this one has no Handled flag, so a handler cannot
    /// mark the mouse event as handled.
    /// </summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
        }
    }

    public class ImageCollectionStreamer
    {
    }

    // The designer's serialized image stream is not read.
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public Images Images { get; } = new Images();

        public ImageCollectionStreamer ImageStream { get; set; }

        public bool IsLoading { get; private set; }

        public Image this[int index] => index >= 0 && index < Images.Count ? Images[index] : null;

        /// <summary>
        /// The name and resource type are dropped, so an image here can be reached only by its
        /// index, while the DevExpress ImageCollection also keeps the name as the image's key.
        /// </summary>
        public void InsertImage(Image image, string name, Type resourceType, int index)
        {
            Images.FillTo(index);
            Images.Insert(index, image);
        }

        public void BeginInit() => IsLoading = true;

        public void EndInit() => IsLoading = false;
    }

    public class Images : List<Image>
    {
        public void SetKeyName(int index, string key) => FillTo(index + 1);

        // Indexes without an image get blank 16x16 placeholders; the key names are not looked up.
        internal void FillTo(int count)
        {
            while (Count < count)
            {
                Add(new Bitmap(16, 16));
            }
        }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text, string title)
        {
            Object = obj;
            Text = text;
            Title = title;
        }

        public object Object { get; }

        public string Text { get; }

        public string Title { get; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object selectedObject, Point controlMousePosition)
        {
            SelectedControl = control;
            SelectedObject = selectedObject;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; }

        public object SelectedObject { get; }

        public Point ControlMousePosition { get; }

        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public object SelectedObject { get; set; }

        public string ToolTip { get; set; }

        public string Title { get; set; }

        public Image Image { get; set; }
    }

    public delegate void ToolTipControllerShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

    public class ToolTipController : Component
    {
        private readonly Timer m_timer = new Timer { Interval = 500 };
        private readonly Control m_popup = new Control { BackColor = SystemColors.Info, Visible = false };
        private Control m_control;
        private ToolTipControlInfo m_info;
        private ToolTipControllerShowEventArgs m_shown;

        public ToolTipController()
        {
            m_timer.Tick += Timer_Tick;
            m_popup.Paint += (sender, e) =>
            {
                LayoutHint(e.Graphics);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, m_popup.Width - 1, m_popup.Height - 1);
            };
        }

        // The controller of the form's DefaultToolTipController.
        public static ToolTipController DefaultController { get; internal set; }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public event ToolTipControllerShowEventHandler BeforeShow;

        internal void Attach(Control control)
        {
            control.MouseMove += Control_MouseMove;
            control.MouseLeave += (sender, e) => HideHint();
            control.MouseDown += (sender, e) => HideHint();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_timer.Dispose();
                m_popup.Dispose();
            }

            base.Dispose(disposing);
        }

        private void HideHint()
        {
            m_timer.Stop();
            m_info = null;
            m_popup.Visible = false;
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs((Control)sender, null, e.Location);
            GetActiveObjectInfo?.Invoke(this, args);
            if (args.Info == null || m_info == null || !Equals(args.Info.Object, m_info.Object))
            {
                // Another object restarts the delay; the same object keeps its tooltip.
                HideHint();
                m_control = (Control)sender;
                m_info = args.Info;
                m_timer.Enabled = m_info != null;
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            m_timer.Stop();
            m_shown = new ToolTipControllerShowEventArgs { SelectedObject = m_info.Object, ToolTip = m_info.Text, Title = m_info.Title };
            BeforeShow?.Invoke(this, m_shown);

            // The tooltip is a child of the form, drawn above the other controls, so it never takes the focus.
            var form = m_control.FindForm();
            form.Controls.Add(m_popup);
            var size = LayoutHint(null);
            var location = form.PointToClient(Cursor.Position + new Size(12, 18));
            location.X = Math.Max(0, Math.Min(location.X, form.ClientSize.Width - size.Width));
            location.Y = Math.Max(0, Math.Min(location.Y, form.ClientSize.Height - size.Height));
            m_popup.Bounds = new Rectangle(location, size);
            m_popup.Visible = true;
            m_popup.BringToFront();
        }

        // Stacks the bold title, the image and the text (each may be missing); with a Graphics it also draws them.
        private Size LayoutHint(Graphics g)
        {
            var size = new Size(0, 6);
            using (var bold = new Font(m_popup.Font, FontStyle.Bold))
            {
                foreach (var (part, font) in new[] { ((object)m_shown.Title, bold), (m_shown.Image, null), (m_shown.ToolTip, m_popup.Font) })
                {
                    var image = part as Image;
                    var partSize = image?.Size ?? TextRenderer.MeasureText(part as string, font);
                    if (g != null && image != null)
                    {
                        g.DrawImage(image, 6, size.Height, partSize.Width, partSize.Height);
                    }
                    else if (g != null)
                    {
                        TextRenderer.DrawText(g, part as string, font, new Point(6, size.Height), SystemColors.InfoText);
                    }

                    size = new Size(Math.Max(size.Width, partSize.Width), size.Height + (partSize.Height > 0 ? partSize.Height + 4 : 0));
                }
            }

            return size + new Size(12, 2);
        }
    }

    public class DefaultToolTipController : Component
    {
        private readonly Dictionary<Control, DefaultBoolean> m_allowHtmlText = new Dictionary<Control, DefaultBoolean>();

        public DefaultToolTipController(IContainer container)
        {
            container.Add(this);
            ToolTipController.DefaultController = DefaultController;
        }

        public ToolTipController DefaultController { get; } = new ToolTipController();

        // Tooltips are plain text, so the setting is only recorded.
        public void SetAllowHtmlText(Control control, DefaultBoolean value) => m_allowHtmlText[control] = value;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DefaultController.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ImageLayoutMode
    {
        Squeeze
    }

    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }

        public void FillRectangle(Color color, Rectangle bounds)
        {
            using (var brush = new SolidBrush(color))
            {
                Graphics.FillRectangle(brush, bounds);
            }
        }

        public void DrawRectangle(Color color, Rectangle bounds)
        {
            using (var pen = new Pen(color))
            {
                Graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }
        }
    }
}

namespace DevExpress.Utils.Menu
{
    public interface IDXMenuManager
    {
    }
}

namespace DevExpress.Data
{
    /// <summary>
    /// The DevExpress UnboundColumnType also has Integer, Decimal, DateTime, String and Boolean,
    /// which this stub leaves out.
    /// </summary>
    public enum UnboundColumnType
    {
        Bound,
        Object
    }

    /// <summary>
    /// Only Ascending exists here; the DevExpress ColumnSortOrder also has None and Descending.
    /// </summary>
    public enum ColumnSortOrder
    {
        Ascending
    }

    public class SelectionChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
