// Stand-in for the DevExpress XtraEditors library (editors, containers, dialogs, repository items), written on Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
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
        NoBorder
    }

    public enum ButtonPredefines
    {
        Search,
        Clear
    }

    public enum ProgressViewStyle
    {
        Solid
    }

    public enum PictureSizeMode
    {
        Squeeze
    }

    public class EditorButton
    {
        // Only the kind and the image change how the stand-in shows a button.
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance,
            AppearanceObject appearanceHovered, AppearanceObject appearancePressed, AppearanceObject appearanceDisabled,
            string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind;
            Image = image;
        }

        public ButtonPredefines Kind { get; }

        public Image Image { get; }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public EditorButton Button { get; internal set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    public enum ScrollThumbStyle
    {
        ArrowDownRight
    }

    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public BorderStyles BorderStyle { get; set; }

        public bool AllowFocused { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool IsLoading { get; private set; }

        public void BeginInit() => IsLoading = true;

        public void EndInit() => IsLoading = false;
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
        public bool PercentView { get; set; }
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

        public bool ShowMenu { get; set; }

        public PictureSizeMode SizeMode { get; set; }
    }
}

namespace DevExpress.XtraEditors.Container
{
    // The scrolling base of the painted grid and tree: skin colours, mouse wheel and tooltips.
    public class EditorContainer : ScrollableControl, ISupportInitialize
    {
        public EditorContainer()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            AutoScroll = true;
            UserLookAndFeel.Default.Follow(this);
        }

        public IDXMenuManager MenuManager { get; set; }

        public bool IsLoading { get; private set; }

        public void BeginInit() => IsLoading = true;

        public void EndInit()
        {
            IsLoading = false;
            ToolTipController.DefaultController?.Attach(this);
            OnEndInit();
        }

        protected virtual void OnEndInit() => Invalidate();

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            AutoScrollPosition = new Point(0, Math.Max(0, -AutoScrollPosition.Y - e.Delta / 40 * (Font.Height + 6)));
        }
    }
}

namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        MiddleCenter
    }

    public enum SplitFixedPanel
    {
        None,
        Panel1,
        Panel2
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Shows the standard Windows message box, whereas DevExpress shows its own skinned message
        /// form.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            => MessageBox.Show(owner, text, caption, buttons, icon);
    }

    public static class XtraDialog
    {
        // A modal dialog with the content over a row of buttons; the buttons' names give their results, e.g. OKCancel
        // gives OK (the accept button) and Cancel (the cancel button).
        public static DialogResult Show(IWin32Window owner, Control content, string caption, MessageBoxButtons buttons)
        {
            using (var form = new Form { Text = caption, ClientSize = new Size(Math.Max(content.Width, 240) + 16, content.Height + 56), ShowInTaskbar = false,
                FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var body = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };
                var row = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(4) };
                foreach (Match name in Regex.Matches(buttons.ToString(), "OK|[A-Z][a-z]+"))
                {
                    var button = new Button { Text = name.Value, DialogResult = (DialogResult)Enum.Parse(typeof(DialogResult), name.Value) };
                    row.Controls.Add(button);
                    row.Controls.SetChildIndex(button, 0);
                    form.AcceptButton = form.AcceptButton ?? button;
                    form.CancelButton = button;
                }

                content.Dock = DockStyle.Fill;
                body.Controls.Add(content);
                form.Controls.Add(body);
                form.Controls.Add(row);
                var result = form.ShowDialog(owner);

                // The caller owns the content, so it leaves the form before the form is disposed.
                body.Controls.Remove(content);
                return result;
            }
        }
    }

    public static class XtraInputBox
    {
        public static string Show(string prompt, string title, string defaultResponse)
        {
            using (var panel = new Panel { Size = new Size(344, 54) })
            {
                var textBox = new TextBox { Text = defaultResponse, Dock = DockStyle.Top };
                panel.Controls.Add(textBox);
                panel.Controls.Add(new Label { Text = prompt, Dock = DockStyle.Top, AutoSize = true });
                return XtraDialog.Show(null, panel, title, MessageBoxButtons.OKCancel) == DialogResult.OK ? textBox.Text : null;
            }
        }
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

    // SplitterPosition is the width of the fixed panel (Panel1 when none is fixed); it is kept when the control
    // is resized, and follows the splitter when the user moves it.
    public class SplitContainerControl : SplitContainer
    {
        private int m_position;

        public SplitContainerControl()
        {
            SplitterMoved += (sender, e) => m_position = FixedPanel == SplitFixedPanel.Panel2 ? Width - SplitterDistance - SplitterWidth : SplitterDistance;
        }

        public new SplitFixedPanel FixedPanel
        {
            get => (SplitFixedPanel)base.FixedPanel;
            set => base.FixedPanel = (FixedPanel)value;
        }

        public int SplitterPosition
        {
            get => m_position;
            set
            {
                m_position = value;
                ApplyPosition();
            }
        }

        public ToolTipController ToolTipController { get; set; }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplyPosition();
        }

        private void ApplyPosition()
        {
            int distance = FixedPanel == SplitFixedPanel.Panel2 ? Width - m_position - SplitterWidth : m_position;
            if (distance >= Panel1MinSize && distance <= Width - Panel2MinSize - SplitterWidth)
            {
                SplitterDistance = distance;
            }
        }
    }

    public class GroupControl : Panel, ISupportInitialize
    {
        public GroupControl()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            UserLookAndFeel.Default.Follow(this);
        }

        private int HeaderHeight => Font.Height + 8;

        // Docked children fill the area below the caption header.
        public override Rectangle DisplayRectangle => new Rectangle(1, HeaderHeight, Math.Max(0, Width - 2), Math.Max(0, Height - HeaderHeight - 1));

        public ToolTipController ToolTipController { get; set; }

        public void BeginInit() => SuspendLayout();

        public void EndInit() => ResumeLayout();

        protected override void OnPaint(PaintEventArgs e)
        {
            var palette = UserLookAndFeel.Default;
            var cache = new GraphicsCache(e.Graphics);
            cache.FillRectangle(palette.ControlColor, new Rectangle(0, 0, Width, HeaderHeight));
            cache.DrawRectangle(palette.BorderColor, ClientRectangle);
            cache.DrawRectangle(palette.BorderColor, new Rectangle(0, 0, Width, HeaderHeight));
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(6, 4), palette.ForeColor);
        }
    }

    public class PictureEdit : Control
    {
        private Image m_image;

        public PictureEdit()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();

        public IDXMenuManager MenuManager { get; set; }

        public Image Image
        {
            get => m_image;
            set
            {
                m_image = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The image is always drawn squeezed, and no context menu is offered, whatever
        /// Properties.SizeMode and ShowMenu hold. DevExpress draws the image by SizeMode (Clip,
        /// Stretch, Zoom and others) and shows an edit menu when ShowMenu is set.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Properties.Appearance.Options.UseBackColor ? Properties.Appearance.BackColor : BackColor);
            if (m_image == null)
            {
                TextRenderer.DrawText(e.Graphics, Properties.NullText, Font, ClientRectangle, SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
            else
            {
                e.Graphics.DrawImage(m_image, Squeeze(m_image.Size, ClientRectangle));
            }
        }

        // A larger image shrinks to fit the box, a smaller one keeps its size; both are centred.
        internal static Rectangle Squeeze(Size size, Rectangle box)
        {
            double scale = Math.Min(1, Math.Min((double)box.Width / size.Width, (double)box.Height / size.Height));
            size = new Size(Math.Max(1, (int)(size.Width * scale)), Math.Max(1, (int)(size.Height * scale)));
            return new Rectangle(box.X + (box.Width - size.Width) / 2, box.Y + (box.Height - size.Height) / 2, size.Width, size.Height);
        }
    }

    public class ButtonEdit : Panel
    {
        private readonly TextBox m_textBox = new TextBox { BorderStyle = BorderStyle.None, Dock = DockStyle.Fill };
        private readonly Label m_prompt = new Label { Dock = DockStyle.Fill, ForeColor = SystemColors.GrayText, Cursor = Cursors.IBeam };
        private readonly Panel m_textPanel = new Panel { Dock = DockStyle.Fill, Padding = new Padding(3, 3, 2, 0) };

        public ButtonEdit()
        {
            BorderStyle = BorderStyle.FixedSingle;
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
        }

        public event ButtonPressedEventHandler ButtonClick;

        public event EventHandler EditValueChanged;

        public RepositoryItemButtonEdit Properties { get; } = new RepositoryItemButtonEdit();

        public IDXMenuManager MenuManager { get; set; }

        public override string Text
        {
            get => m_textBox.Text;
            set => m_textBox.Text = value;
        }

        /// <summary>
        /// Buttons are built once, when the handle is created, so buttons added to
        /// Properties.Buttons later never appear here. DevExpress updates the editor when that
        /// collection changes.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            foreach (var editorButton in Properties.Buttons)
            {
                var button = new Button { Dock = DockStyle.Right, Width = 20, FlatStyle = FlatStyle.Flat, TabStop = false, Image = editorButton.Image ?? CreateGlyph(editorButton.Kind) };
                button.FlatAppearance.BorderSize = 0;
                button.Click += (sender, args) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs { Button = editorButton });
                Controls.Add(button);
            }

            UpdatePrompt();
        }

        // The text is never null, so the grey prompt shows while it is empty if NullValuePromptShowForEmptyValue is set.
        private void UpdatePrompt()
        {
            m_prompt.Text = Properties.NullValuePrompt;
            m_prompt.Visible = m_textBox.Text.Length == 0 && Properties.NullValuePromptShowForEmptyValue;
        }

        private static Image CreateGlyph(ButtonPredefines kind)
        {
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
                else
                {
                    g.DrawLine(pen, 2, 2, 10, 10);
                    g.DrawLine(pen, 10, 2, 2, 10);
                }
            }

            return bitmap;
        }
    }
}
