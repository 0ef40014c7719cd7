// Stand-in for the DevExpress XtraEditors library (editors, containers, dialogs, repository items), written on Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple
    }

    public enum ButtonPredefines
    {
        Glyph,
        Close,
        Right,
        Left,
        Up,
        Down,
        Ellipsis,
        Combo,
        SpinUp,
        SpinDown,
        SpinRight,
        SpinLeft,
        OK,
        Delete,
        Minus,
        Plus,
        Undo,
        Redo,
        Search,
        Clear
    }

    public enum ProgressViewStyle
    {
        Broken,
        Solid
    }

    public enum PictureSizeMode
    {
        Clip,
        Stretch,
        Zoom,
        Squeeze
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        // The designer's image location, shortcut, appearances and super tip do not change how the stand-in draws.
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance,
            AppearanceObject appearanceHovered, AppearanceObject appearancePressed, AppearanceObject appearanceDisabled,
            string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind;
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            Image = image;
            ToolTip = toolTip;
            Tag = tag;
        }

        public ButtonPredefines Kind { get; set; }

        public string Caption { get; set; }

        public int Width { get; set; } = -1;

        public bool Enabled { get; set; } = true;

        public bool Visible { get; set; } = true;

        public bool IsLeft { get; set; }

        public Image Image { get; set; }

        public string ToolTip { get; set; }

        public object Tag { get; set; }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    public enum ScrollThumbStyle
    {
        Rectangle,
        ArrowDownRight
    }

    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public BorderStyles BorderStyle { get; set; }

        public bool AllowFocused { get; set; } = true;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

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

    public class RepositoryItemZoomTrackBar : RepositoryItem
    {
        public int LargeChange { get; set; }

        public int SmallChange { get; set; }

        public int Minimum { get; set; }

        public int Maximum { get; set; }

        public int Middle { get; set; }

        public ScrollThumbStyle ScrollThumbStyle { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public bool PercentView { get; set; } = true;
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public ProgressViewStyle ProgressViewStyle { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public ItemCollection<EditorButton> Buttons { get; } = new ItemCollection<EditorButton>();

        public string NullValuePrompt { get; set; }

        public bool NullValuePromptShowForEmptyValue { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public string NullText { get; set; }

        public bool ShowMenu { get; set; } = true;

        public PictureSizeMode SizeMode { get; set; }
    }
}

namespace DevExpress.XtraEditors.Container
{
    // The scrolling, double-buffered base of the painted grid and tree: palette colours, mouse wheel and tooltips.
    public class EditorContainer : ScrollableControl, ISupportInitialize
    {
        private ToolTipController m_toolTipController;

        public EditorContainer()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            AutoScroll = true;
            TabStop = true;
            BackColor = UserLookAndFeel.Default.BackColor;
            UserLookAndFeel.Default.StyleChanged += LookAndFeel_StyleChanged;
        }

        public IDXMenuManager MenuManager { get; set; }

        public bool IsLoading { get; private set; }

        public ToolTipController ToolTipController
        {
            get => m_toolTipController;
            set
            {
                m_toolTipController = value;
                value?.Attach(this);
            }
        }

        public void BeginInit()
        {
            IsLoading = true;
        }

        public void EndInit()
        {
            IsLoading = false;
            OnEndInit();
        }

        protected virtual void OnEndInit()
        {
            Invalidate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            (m_toolTipController ?? ToolTipController.DefaultController)?.Attach(this);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            AutoScrollPosition = new Point(-AutoScrollPosition.X, Math.Max(0, -AutoScrollPosition.Y - e.Delta / 120 * 3 * (Font.Height + 6)));
        }

        protected override void Dispose(bool disposing)
        {
            UserLookAndFeel.Default.StyleChanged -= LookAndFeel_StyleChanged;
            base.Dispose(disposing);
        }

        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            BackColor = UserLookAndFeel.Default.BackColor;
            Invalidate();
        }
    }
}

namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        Default,
        MiddleCenter,
        MiddleLeft,
        MiddleRight
    }

    public enum SplitFixedPanel
    {
        None,
        Panel1,
        Panel2
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    public static class XtraDialog
    {
        public static DialogResult Show(IWin32Window owner, Control content, string caption, MessageBoxButtons buttons)
        {
            var results = buttons == MessageBoxButtons.OKCancel ? new[] { DialogResult.OK, DialogResult.Cancel }
                : buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No }
                : buttons == MessageBoxButtons.YesNoCancel ? new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }
                : new[] { DialogResult.OK };
            using (var form = new DialogForm(caption, new Size(Math.Max(content.Width, 240) + 16, content.Height + 56), results))
            {
                content.Dock = DockStyle.Fill;
                form.Body.Controls.Add(content);
                var result = form.ShowDialog(owner);

                // The caller owns the content, so it leaves the form before the form is disposed.
                form.Body.Controls.Remove(content);
                return result;
            }
        }
    }

    public static class XtraInputBox
    {
        public static string Show(string prompt, string title, string defaultResponse)
        {
            using (var form = new DialogForm(title, new Size(360, 110), DialogResult.OK, DialogResult.Cancel))
            {
                var textBox = new TextBox { Text = defaultResponse, Dock = DockStyle.Top };
                form.Body.Controls.Add(textBox);
                form.Body.Controls.Add(new Label { Text = prompt, Dock = DockStyle.Top, AutoSize = true });
                form.ActiveControl = textBox;
                return form.ShowDialog() == DialogResult.OK ? textBox.Text : null;
            }
        }
    }

    internal class DialogForm : Form
    {
        public DialogForm(string caption, Size clientSize, params DialogResult[] results)
        {
            Text = caption;
            ClientSize = clientSize;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(4) };
            foreach (var result in results.Reverse())
            {
                var button = new Button { Text = result.ToString(), DialogResult = result };
                buttons.Controls.Add(button);
                if (result == DialogResult.OK || result == DialogResult.Yes)
                {
                    AcceptButton = button;
                }
                else
                {
                    CancelButton = button;
                }
            }

            Controls.Add(Body);
            Controls.Add(buttons);
        }

        public Panel Body { get; } = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            ImageAlign = ContentAlignment.MiddleLeft;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }
    }

    public class SplitterControl : Splitter
    {
    }

    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        private SplitFixedPanel m_fixedPanel = SplitFixedPanel.Panel1;
        private int m_position = 100;
        private ToolTipController m_toolTipController;

        public SplitContainerControl()
        {
            SplitterMoved += (sender, e) => m_position = m_fixedPanel == SplitFixedPanel.Panel2 ? Width - SplitterDistance - SplitterWidth : SplitterDistance;
        }

        public new SplitFixedPanel FixedPanel
        {
            get => m_fixedPanel;
            set
            {
                m_fixedPanel = value;
                base.FixedPanel = (FixedPanel)value;
                ApplyPosition();
            }
        }

        // The width of the fixed panel (Panel1 when none is fixed).
        public int SplitterPosition
        {
            get => m_position;
            set
            {
                m_position = value;
                ApplyPosition();
            }
        }

        public ToolTipController ToolTipController
        {
            get => m_toolTipController;
            set
            {
                m_toolTipController = value;
                value?.Attach(this);
            }
        }

        public new void BeginInit()
        {
            SuspendLayout();
        }

        public new void EndInit()
        {
            ResumeLayout();
            ApplyPosition();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplyPosition();
        }

        private void ApplyPosition()
        {
            int distance = m_fixedPanel == SplitFixedPanel.Panel2 ? Width - m_position - SplitterWidth : m_position;
            if (distance >= Panel1MinSize && distance <= Width - Panel2MinSize - SplitterWidth && distance != SplitterDistance)
            {
                SplitterDistance = distance;
            }
        }
    }

    public class GroupControl : Panel, ISupportInitialize
    {
        private ToolTipController m_toolTipController;

        public GroupControl()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            UserLookAndFeel.Default.StyleChanged += LookAndFeel_StyleChanged;
        }

        private int HeaderHeight => Font.Height + 8;

        // Docked children fill the area below the caption header.
        public override Rectangle DisplayRectangle => new Rectangle(1, HeaderHeight, Math.Max(0, Width - 2), Math.Max(0, Height - HeaderHeight - 1));

        public ToolTipController ToolTipController
        {
            get => m_toolTipController;
            set
            {
                m_toolTipController = value;
                value?.Attach(this);
            }
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var palette = UserLookAndFeel.Default;
            var cache = new GraphicsCache(e.Graphics);
            cache.FillRectangle(palette.ControlColor, new Rectangle(0, 0, Width, HeaderHeight));
            cache.DrawRectangle(palette.BorderColor, ClientRectangle);
            cache.DrawRectangle(palette.BorderColor, new Rectangle(0, 0, Width, HeaderHeight));
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(6, 4), palette.ForeColor);
        }

        protected override void Dispose(bool disposing)
        {
            UserLookAndFeel.Default.StyleChanged -= LookAndFeel_StyleChanged;
            base.Dispose(disposing);
        }

        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            BackColor = UserLookAndFeel.Default.BackColor;
            Invalidate();
        }
    }

    public class PictureEdit : Control
    {
        private object m_editValue;

        public PictureEdit()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();

        public IDXMenuManager MenuManager { get; set; }

        public object EditValue
        {
            get => m_editValue;
            set
            {
                m_editValue = value;
                Invalidate();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Image Image
        {
            get => m_editValue as Image;
            set => EditValue = value;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Properties.Appearance.Options.UseBackColor ? Properties.Appearance.BackColor : BackColor);
            var image = Image;
            if (image == null)
            {
                TextRenderer.DrawText(e.Graphics, Properties.NullText, Font, ClientRectangle, SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
            else
            {
                e.Graphics.DrawImage(image, FitImage(image.Size, ClientRectangle, Properties.SizeMode == PictureSizeMode.Zoom));
            }
        }

        // Squeeze: a larger image shrinks to fit the box, a smaller one keeps its size (Zoom also enlarges); both are centred.
        internal static Rectangle FitImage(Size size, Rectangle box, bool enlarge)
        {
            double scale = Math.Min((double)box.Width / size.Width, (double)box.Height / size.Height);
            if (scale < 1 || enlarge)
            {
                size = new Size(Math.Max(1, (int)(size.Width * scale)), Math.Max(1, (int)(size.Height * scale)));
            }

            return new Rectangle(box.X + (box.Width - size.Width) / 2, box.Y + (box.Height - size.Height) / 2, size.Width, size.Height);
        }
    }

    public class ButtonEdit : Panel
    {
        private readonly TextBox m_textBox = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.None, Dock = DockStyle.Fill };
        private readonly Label m_prompt = new Label { Dock = DockStyle.Fill, ForeColor = SystemColors.GrayText, Cursor = Cursors.IBeam };
        private readonly Panel m_textPanel = new Panel { Dock = DockStyle.Fill, Padding = new Padding(3, 3, 2, 0) };

        public ButtonEdit()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            BackColor = SystemColors.Window;
            Height = 22;
            m_textPanel.Controls.Add(m_prompt);
            m_textPanel.Controls.Add(m_textBox);
            Controls.Add(m_textPanel);
            m_prompt.Click += (sender, e) => m_textBox.Focus();
            m_textBox.TextChanged += (sender, e) =>
            {
                UpdatePrompt();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            };
            m_textBox.GotFocus += (sender, e) => UpdatePrompt();
            m_textBox.LostFocus += (sender, e) => UpdatePrompt();
        }

        public event ButtonPressedEventHandler ButtonClick;

        public event EventHandler EditValueChanged;

        public RepositoryItemButtonEdit Properties { get; } = new RepositoryItemButtonEdit();

        public IDXMenuManager MenuManager { get; set; }

        [Browsable(true)]
        public override string Text
        {
            get => m_textBox.Text;
            set => m_textBox.Text = value;
        }

        public object EditValue
        {
            get => m_textBox.Text;
            set => m_textBox.Text = value?.ToString() ?? "";
        }

        // The buttons are made from Properties.Buttons when the control is created.
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                if (Controls[i] != m_textPanel)
                {
                    Controls[i].Dispose();
                }
            }

            foreach (var editorButton in Properties.Buttons.Where(b => b.Visible))
            {
                var button = new Button
                {
                    Dock = editorButton.IsLeft ? DockStyle.Left : DockStyle.Right,
                    Width = editorButton.Width > 0 ? editorButton.Width : 20,
                    FlatStyle = FlatStyle.Flat,
                    Enabled = editorButton.Enabled,
                    TabStop = false,
                    Image = editorButton.Image ?? CreateGlyph(editorButton.Kind),
                    Text = editorButton.Image == null && editorButton.Kind == ButtonPredefines.Glyph ? editorButton.Caption : ""
                };
                button.FlatAppearance.BorderSize = 0;
                button.Click += (sender, args) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(editorButton));
                Controls.Add(button);
            }

            m_textPanel.BringToFront();
            UpdatePrompt();
        }

        private void UpdatePrompt()
        {
            // The grey prompt covers the empty box; NullValuePromptShowForEmptyValue keeps it while the box has the focus.
            m_prompt.Text = Properties.NullValuePrompt;
            m_prompt.Visible = m_textBox.Text.Length == 0 && !string.IsNullOrEmpty(Properties.NullValuePrompt)
                && (Properties.NullValuePromptShowForEmptyValue || !m_textBox.Focused);
            m_prompt.BringToFront();
        }

        private static Image CreateGlyph(ButtonPredefines kind)
        {
            if (kind == ButtonPredefines.Glyph)
            {
                return null;
            }

            // A magnifier for Search, a cross for Clear, Close and Delete, three dots for the other kinds.
            var bitmap = new Bitmap(12, 12);
            using (var g = Graphics.FromImage(bitmap))
            using (var pen = new Pen(SystemColors.ControlText, 1.6f))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                if (kind == ButtonPredefines.Search)
                {
                    g.DrawEllipse(pen, 1, 1, 7, 7);
                    g.DrawLine(pen, 7, 7, 11, 11);
                }
                else if (kind == ButtonPredefines.Clear || kind == ButtonPredefines.Close || kind == ButtonPredefines.Delete)
                {
                    g.DrawLine(pen, 2, 2, 10, 10);
                    g.DrawLine(pen, 10, 2, 2, 10);
                }
                else
                {
                    for (int x = 1; x < 12; x += 4)
                    {
                        g.FillEllipse(Brushes.Black, x, 5, 2, 2);
                    }
                }
            }

            return bitmap;
        }
    }
}
