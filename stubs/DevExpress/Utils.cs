// Stand-in for the DevExpress WinForms utilities (appearances, tooltips, image collections, data enums), written on Windows Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    public enum Locations
    {
        Default,
        Left,
        Top,
        Right,
        Bottom
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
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

    public class SuperToolTip
    {
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }

        public bool UseForeColor { get; set; }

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

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta)
        {
        }
    }

    public class ImageCollectionStreamer
    {
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public Images Images { get; } = new Images();

        // The designer's serialized image stream is not read: images come from InsertImage, SetKeyName adds blanks.
        public ImageCollectionStreamer ImageStream { get; set; }

        public int Count => Images.Count;

        public bool IsLoading { get; private set; }

        public Image this[int index] => Images[index];

        public void InsertImage(Image image, string name, Type resourceType, int index)
        {
            Images.Insert(index, image, name);
        }

        public void BeginInit()
        {
            IsLoading = true;
        }

        public void EndInit()
        {
            IsLoading = false;
        }
    }

    public class Images : List<Image>
    {
        private readonly List<string> m_keys = new List<string>();

        public new Image this[int index] => index >= 0 && index < Count ? base[index] : null;

        public Image this[string key] => this[m_keys.IndexOf(key)];

        public void Insert(int index, Image image, string key)
        {
            FillTo(index - 1);
            Insert(index, image);
            m_keys.Insert(index, key);
        }

        public void SetKeyName(int index, string key)
        {
            FillTo(index);
            m_keys[index] = key;
        }

        private void FillTo(int index)
        {
            // An index without an image gets a blank 16x16 placeholder.
            while (Count <= index)
            {
                Add(new Bitmap(16, 16));
                m_keys.Add("");
            }
        }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text) : this(obj, text, null)
        {
        }

        public ToolTipControlInfo(object obj, string text, string title)
        {
            Object = obj;
            Text = text;
            Title = title;
        }

        public object Object { get; set; }

        public string Text { get; set; }

        public string Title { get; set; }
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
        public Control SelectedControl { get; set; }

        public object SelectedObject { get; set; }

        public string ToolTip { get; set; }

        public string Title { get; set; }

        public Image Image { get; set; }
    }

    public delegate void ToolTipControllerShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

    public class ToolTipController : Component
    {
        private readonly Timer m_timer = new Timer { Interval = 500 };
        private readonly HashSet<Control> m_hooked = new HashSet<Control>();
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

        // The controller of the form's DefaultToolTipController; controls without their own controller use it.
        public static ToolTipController DefaultController { get; internal set; }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public event ToolTipControllerShowEventHandler BeforeShow;

        // The control and its children, also those added later, report the mouse to the controller.
        internal void Attach(Control control)
        {
            if (m_hooked.Add(control))
            {
                control.MouseMove += Control_MouseMove;
                control.MouseLeave += (sender, e) => HideHint();
                control.MouseDown += (sender, e) => HideHint();
                control.ControlAdded += (sender, e) => Attach(e.Control);
                foreach (Control child in control.Controls)
                {
                    Attach(child);
                }
            }
        }

        public void HideHint()
        {
            m_timer.Stop();
            m_info = null;
            m_popup.Visible = false;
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

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs((Control)sender, null, e.Location);
            GetActiveObjectInfo?.Invoke(this, args);
            if (args.Info == null)
            {
                HideHint();
            }
            else if (m_info == null || !Equals(args.Info.Object, m_info.Object))
            {
                // Another object restarts the delay; the same object keeps its tooltip.
                HideHint();
                m_control = (Control)sender;
                m_info = args.Info;
                m_timer.Start();
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            m_timer.Stop();
            m_shown = new ToolTipControllerShowEventArgs
            {
                SelectedControl = m_control,
                SelectedObject = m_info.Object,
                ToolTip = m_info.Text,
                Title = m_info.Title
            };
            BeforeShow?.Invoke(this, m_shown);

            // The tooltip is a child of the form, drawn above the other controls, so it never takes the focus.
            var form = m_control.FindForm();
            if (form == null)
            {
                return;
            }

            form.Controls.Add(m_popup);
            var size = LayoutHint(null);
            var location = form.PointToClient(Cursor.Position + new Size(12, 18));
            location.X = Math.Max(0, Math.Min(location.X, form.ClientSize.Width - size.Width));
            location.Y = Math.Max(0, Math.Min(location.Y, form.ClientSize.Height - size.Height));
            m_popup.Bounds = new Rectangle(location, size);
            m_popup.Visible = true;
            m_popup.BringToFront();
            m_popup.Invalidate();
        }

        // Stacks the bold title, the image and the text; with a Graphics it also draws them.
        private Size LayoutHint(Graphics g)
        {
            int y = 6;
            int width = 0;
            var parts = new object[] { m_shown.Title, m_shown.Image, m_shown.ToolTip };
            using (var bold = new Font(m_popup.Font, FontStyle.Bold))
            {
                for (int i = 0; i < parts.Length; i++)
                {
                    var size = Size.Empty;
                    var font = i == 0 ? bold : m_popup.Font;
                    if (parts[i] is Image image)
                    {
                        size = image.Size;
                        g?.DrawImage(image, 6, y, size.Width, size.Height);
                    }
                    else if (parts[i] is string text && text.Length > 0)
                    {
                        size = TextRenderer.MeasureText(text, font);
                        if (g != null)
                        {
                            TextRenderer.DrawText(g, text, font, new Point(6, y), SystemColors.InfoText);
                        }
                    }

                    y += size.Height > 0 ? size.Height + 4 : 0;
                    width = Math.Max(width, size.Width);
                }
            }

            return new Size(width + 12, y + 2);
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

        public void SetAllowHtmlText(Control control, DefaultBoolean value)
        {
            // Tooltips are plain text, so the setting is only recorded.
            m_allowHtmlText[control] = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (ToolTipController.DefaultController == DefaultController)
                {
                    ToolTipController.DefaultController = null;
                }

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
        Default,
        Stretch,
        Squeeze,
        ZoomInside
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
    public enum UnboundColumnType
    {
        Bound,
        Integer,
        String,
        Object
    }

    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
        {
            Action = action;
            ControllerRow = controllerRow;
        }

        public CollectionChangeAction Action { get; }

        public int ControllerRow { get; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
