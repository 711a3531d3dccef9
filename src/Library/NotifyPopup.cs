/*
 * A notify popup split in two parts. NotifyPopup is a designer component that only stores
 * settings, and PopupWindow is the borderless, topmost form that Show opens and paints from those
 * settings. Each setter calls Apply, which reaches the open window, if there is one, to reset its
 * bounds and opacity, re-arrange it and repaint. The window tracks a hot index and a pressed index
 * over four rectangles: two menu buttons, a close button and a size grip. It rebuilds the
 * drop-down menu from MenuItems on each press and reports clicks on leaf items back through
 * NotifyPopup.MenuItemClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BitLaboratory.Windows.NavigationPanes.Drawing;
using BitLaboratory.Windows.NavigationPanes.Popup;
using BitLaboratory.Windows.NavigationPanes.PopupMenus;

namespace BitLaboratory.Windows.NavigationPanes.Popup
{
    /// <summary>
    /// Custom paints the popup with its own colours, System with the system's.
    /// </summary>
    public enum ColorScheme
    {
        Custom,
        System
    }

    /// <summary>
    /// Fade fades the text in after Show; Normal shows it at once.
    /// </summary>
    public enum TextBehavior
    {
        Normal,
        Fade
    }
}

namespace BitLaboratory.Windows.NavigationPanes.PopupMenus
{
    /// <summary>
    /// An item of the popup's menu; the commands given to the constructor make its submenu.
    /// </summary>
    public class PopupMenuCommand
    {
        public PopupMenuCommand(PopupMenuCommand[] menuCommands)
        {
            // Stored as given. PopupWindow.AddItems reads its Length, so an empty array makes a
            // plain clickable item.
            MenuCommands = menuCommands;
        }

        internal PopupMenuCommand[] MenuCommands { get; }
        /// <summary>
        /// Puts a separator before this item unless it is the first item in its menu.
        /// </summary>
        public bool Break { get; set; }
        public bool Checked { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public Icon Icon { get; set; }
        public Image Image { get; set; }
        public string Key { get; set; }
        /// <summary>
        /// Cast straight to Keys when the menu is built.
        /// </summary>
        public Shortcut Shortcut { get; set; }
        public object State { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
    }
}

namespace BitLaboratory.Windows.NavigationPanes
{
    /// <summary>
    /// The side of the popup's body that its Image stands on.
    /// </summary>
    public enum DisplayPosition
    {
        Left,
        Right
    }

    public delegate void NotifyMenuEventHandler(object sender, NotifyMenuEventArgs e);

    public class NotifyMenuEventArgs : EventArgs
    {
        public NotifyMenuEventArgs(PopupMenuCommand menuCommand)
        {
            MenuCommand = menuCommand;
        }

        public PopupMenuCommand MenuCommand { get; }
    }

    /// <summary>
    /// The image and tooltip of one of the popup's caption buttons.
    /// </summary>
    public class ButtonOptions : Options
    {
        /// <summary>
        /// -1 draws no image on the caption button.
        /// </summary>
        private int _imageIndex = -1;
        private string _toolTip = "";

        public int ImageIndex { get => _imageIndex; set => Set(ref _imageIndex, value); }
        public string ToolTip { get => _toolTip; set => Set(ref _toolTip, value); }
    }

    /// <summary>
    /// A notify popup: Show opens a small topmost window with caption buttons, a menu, an image and a text.
    /// </summary>
    public class NotifyPopup : Component
    {
        private readonly Gradient _backgroundGradient, _sizeGripGradient;
        private readonly ButtonOptions _button1Options, _button2Options;
        private Color _borderColor = SystemColors.WindowFrame;
        private string _closeButtonToolTip = "";
        private ColorScheme _colorScheme;
        private Font _font = Control.DefaultFont;
        private Color _foreColor = SystemColors.ControlText;
        private GradientStyle _gradientStyle = GradientStyle.Vertical;
        private Color _highlightColor = SystemColors.ControlLight;
        private Icon _icon;
        private Image _image;
        private ImageList _imageList;
        private double _opacity = 1;
        private Point _popupLocation;
        private Size _popupSize = new Size(200, 80);
        private DisplayPosition _position;
        private Color _selectColor = SystemColors.ControlDark;
        private bool _shadow;
        private string _text = "";
        private ContentAlignment _textAlign = ContentAlignment.MiddleLeft;
        private TextBehavior _textBehavior;
        private bool _useVisualStyles;
        private PopupWindow _window;

        public event NotifyMenuEventHandler MenuItemClick;

        public NotifyPopup()
        {
            // A change inside a gradient or button option reaches the window the same way a
            // property setter does.
            EventHandler changed = (sender, e) => Apply();
            _backgroundGradient = new Gradient(SystemColors.Window, SystemColors.Control) { Changed = changed };
            _sizeGripGradient = new Gradient(SystemColors.Control, SystemColors.ControlDark) { Changed = changed };
            _button1Options = new ButtonOptions { Changed = changed };
            _button2Options = new ButtonOptions { Changed = changed };
        }

        /// <summary>
        /// Changes to this list trigger nothing. They show the next time a menu button is pressed,
        /// because the window rebuilds its menu from this list each time.
        /// </summary>
        public List<PopupMenuCommand> MenuItems { get; } = new List<PopupMenuCommand>();
        public Gradient BackgroundGradient => _backgroundGradient;
        public Gradient SizeGripGradient => _sizeGripGradient;
        public ButtonOptions Button1Options => _button1Options;
        public ButtonOptions Button2Options => _button2Options;
        public Color BorderColor { get => _borderColor; set => Set(ref _borderColor, value); }
        public string CloseButtonToolTip { get => _closeButtonToolTip; set => Set(ref _closeButtonToolTip, value); }
        public ColorScheme ColorScheme { get => _colorScheme; set => Set(ref _colorScheme, value); }
        public Font Font { get => _font; set => Set(ref _font, value); }
        public Color ForeColor { get => _foreColor; set => Set(ref _foreColor, value); }
        public GradientStyle GradientStyle { get => _gradientStyle; set => Set(ref _gradientStyle, value); }
        public Color HighlightColor { get => _highlightColor; set => Set(ref _highlightColor, value); }
        public Icon Icon { get => _icon; set => Set(ref _icon, value); }
        public Image Image { get => _image; set => Set(ref _image, value); }
        public ImageList ImageList { get => _imageList; set => Set(ref _imageList, value); }
        public double Opacity { get => _opacity; set => Set(ref _opacity, value); }
        public Point PopupLocation { get => _popupLocation; set => Set(ref _popupLocation, value); }
        public Size PopupSize { get => _popupSize; set => Set(ref _popupSize, value); }
        public DisplayPosition Position { get => _position; set => Set(ref _position, value); }
        public Color SelectColor { get => _selectColor; set => Set(ref _selectColor, value); }
        public bool Shadow { get => _shadow; set => Set(ref _shadow, value); }
        public string Text { get => _text; set => Set(ref _text, value); }
        public ContentAlignment TextAlign { get => _textAlign; set => Set(ref _textAlign, value); }
        public TextBehavior TextBehavior { get => _textBehavior; set => Set(ref _textBehavior, value); }
        public bool UseVisualStyles { get => _useVisualStyles; set => Set(ref _useVisualStyles, value); }

        /// <summary>
        /// The open popup window, or null.
        /// </summary>
        internal PopupWindow Window => _window == null || _window.IsDisposed ? null : _window;

        public void Show()
        {
            // One window per popup: a second Show reuses the open window, re-applying settings and
            // restarting the fade.
            if (Window == null)
            {
                _window = new PopupWindow(this);
            }
            _window.Open();
        }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            Apply();
        }

        private void Apply()
        {
            // Does nothing while no window is open; the next window reads the settings when it
            // opens.
            Window?.Apply();
        }

        internal void OnMenuItemClick(PopupMenuCommand command)
        {
            MenuItemClick?.Invoke(this, new NotifyMenuEventArgs(command));
        }
    }

    /// <summary>
    /// The window that NotifyPopup.Show opens, painted from the popup's properties.
    /// </summary>
    internal class PopupWindow : Form
    {
        /// <summary>
        /// Indices into ButtonBounds: 0 and 1 are the menu buttons, 2 the close button, 3 the size
        /// grip.
        /// </summary>
        private const int CaptionHeight = 20, GripButton = 3, CloseButton = 2;
        private readonly NotifyPopup _popup;
        private readonly ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// Twenty ticks of 0.05 take the fade from 0 to 1, about one second.
        /// </summary>
        private readonly Timer _fadeTimer = new Timer { Interval = 50 };
        private float _fade = 1;
        /// <summary>
        /// -1 means none; otherwise an index into ButtonBounds.
        /// </summary>
        private int _hot = -1;
        private int _pressed = -1;
        private Point _dragStart;
        private Size _dragSize;
        internal readonly ContextMenuStrip DropDownMenu = new ContextMenuStrip { ShowItemToolTips = true };
        internal readonly Rectangle[] ButtonBounds = new Rectangle[4];
        internal Rectangle ImageBounds, TextBounds;

        public PopupWindow(NotifyPopup popup)
        {
            _popup = popup;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            _fadeTimer.Tick += (sender, e) =>
            {
                // The timer stops itself once the text is fully shown.
                _fade = Math.Min(1, _fade + 0.05f);
                _fadeTimer.Enabled = _fade < 1;
                Invalidate();
            };
            DropDownMenu.Closed += (sender, e) =>
            {
                // A menu button stays drawn as pressed until its menu closes.
                _pressed = -1;
                Invalidate();
            };
        }

        internal void Open()
        {
            // Apply runs before Show so the form appears at its final bounds and opacity.
            Apply();
            // Fade starts the text at the background colour; each Show restarts the fade.
            _fade = _popup.TextBehavior == TextBehavior.Fade ? 0 : 1;
            _fadeTimer.Enabled = _fade < 1;
            Show();
        }

        internal void Apply()
        {
            Bounds = new Rectangle(_popup.PopupLocation, _popup.PopupSize);
            Opacity = _popup.Opacity;
            Arrange();
            Invalidate();
        }

        /// <summary>
        /// With Shadow on, the last 4 pixels on the right and bottom are left for the shadow
        /// strips.
        /// </summary>
        private Rectangle Body => new Rectangle(0, 0, Width - (_popup.Shadow ? 4 : 0), Height - (_popup.Shadow ? 4 : 0));

        private void Arrange()
        {
            Rectangle body = Body;
            for (int i = 0; i < 3; i++)
            {
                // Three 18-pixel caption buttons, spaced 20 apart and ending 6 pixels from the
                // body's right edge. With body.Right at 200 they start at 136, 156 and 176.
                ButtonBounds[i] = new Rectangle(body.Right - 4 - (3 - i) * 20, 1, 18, 18);
            }
            // The grip is a 12-pixel square in the body's bottom-right corner, one pixel in from
            // the edges.
            ButtonBounds[GripButton] = new Rectangle(body.Right - 13, body.Bottom - 13, 12, 12);
            Rectangle content = Rectangle.FromLTRB(6, CaptionHeight + 2, body.Right - 6, body.Bottom - 6);
            Image image = _popup.Image;
            bool left = _popup.Position == DisplayPosition.Left;
            // Without an image, a zero-size box is placed 6 pixels outside the content. The text's
            // 6-pixel gap then cancels out, so the text spans the whole content width.
            ImageBounds = image == null ? new Rectangle(left ? content.X - 6 : content.Right + 6, content.Y, 0, 0)
                : new Rectangle(left ? content.X : content.Right - image.Width, content.Y + (content.Height - image.Height) / 2, image.Width, image.Height);
            // The text takes the content on the far side of the image, 6 pixels away from it.
            TextBounds = left ? Rectangle.FromLTRB(ImageBounds.Right + 6, content.Y, content.Right, content.Bottom)
                : Rectangle.FromLTRB(content.X, content.Y, ImageBounds.X - 6, content.Bottom);
        }

        private Color Pick(Color custom, Color system)
        {
            // Every colour OnPaint uses goes through here. System ignores the custom colours but
            // still uses the gradients' angles.
            return _popup.ColorScheme == ColorScheme.Custom ? custom : system;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the rectangles in step whenever the form is resized, including by a grip drag.
            Arrange();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle body = Body;
            Color back = Pick(_popup.BackgroundGradient.StartColor, SystemColors.Window), fore = Pick(_popup.ForeColor, SystemColors.ControlText);
            Painter.Fill(g, body, back, Pick(_popup.BackgroundGradient.EndColor, SystemColors.Control), _popup.GradientStyle, _popup.BackgroundGradient.Angle);
            if (_popup.Shadow)
            {
                // Two gray strips, offset 4 pixels, fill the reserved right and bottom margins.
                g.FillRectangle(Brushes.Gray, body.Right, 4, 4, body.Height);
                g.FillRectangle(Brushes.Gray, 4, body.Bottom, body.Width, 4);
            }
            if (_popup.Icon != null)
            {
                g.DrawIcon(_popup.Icon, new Rectangle(4, 2, 16, 16));
            }
            for (int i = 0; i < 3; i++)
            {
                Rectangle r = ButtonBounds[i];
                // Caption buttons get a face only while hot or pressed; otherwise only their image
                // is drawn.
                if (_popup.UseVisualStyles && (_hot == i || _pressed == i))
                {
                    Painter.VisualButton(g, r, _hot == i, _pressed == i);
                }
                else if (_hot == i || _pressed == i)
                {
                    using (SolidBrush brush = new SolidBrush(_pressed == i ? Pick(_popup.SelectColor, SystemColors.ControlDark) : Pick(_popup.HighlightColor, SystemColors.ControlLight)))
                    {
                        g.FillRectangle(brush, r);
                    }
                }
                // Only the two menu buttons draw an ImageList image; the close button gets a drawn
                // cross below.
                if (i < CloseButton)
                {
                    Painter.Image(g, _popup.ImageList, (i == 0 ? _popup.Button1Options : _popup.Button2Options).ImageIndex, r);
                }
            }
            using (Pen pen = new Pen(fore))
            {
                // The cross fills the close button less 5 pixels on each side: an 8-pixel square
                // in an 18-pixel button.
                Rectangle r = Rectangle.Inflate(ButtonBounds[CloseButton], -5, -5);
                g.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom);
                g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Top);
            }
            if (_popup.Image != null)
            {
                g.DrawImage(_popup.Image, ImageBounds);
            }
            // ContentAlignment uses one bit per cell: 0x1 to 0x4 for the top row, 0x10 to 0x40 for
            // the middle, 0x100 to 0x400 for the bottom. The masks pick the column and the
            // thresholds pick the row, so MiddleLeft (0x10) gives Near horizontally and Center
            // vertically.
            int align = (int)_popup.TextAlign;
            // The text colour is blended from background to foreground by _fade. With red 255
            // behind and 0 in front, a fade of 0.5 gives 127.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb((int)(back.R + (fore.R - back.R) * _fade), (int)(back.G + (fore.G - back.G) * _fade), (int)(back.B + (fore.B - back.B) * _fade))))
            using (StringFormat format = new StringFormat
            {
                Alignment = (align & 0x111) != 0 ? StringAlignment.Near : (align & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far,
                LineAlignment = align < 0x10 ? StringAlignment.Near : align < 0x100 ? StringAlignment.Center : StringAlignment.Far
            })
            {
                g.DrawString(_popup.Text, _popup.Font, brush, TextBounds, format);
            }
            // The grip gets its own gradient and two diagonal ridge lines in the border colour.
            Rectangle grip = ButtonBounds[GripButton];
            Painter.Fill(g, grip, Pick(_popup.SizeGripGradient.StartColor, SystemColors.Control), Pick(_popup.SizeGripGradient.EndColor, SystemColors.ControlDark), _popup.GradientStyle, _popup.SizeGripGradient.Angle);
            Color border = Pick(_popup.BorderColor, SystemColors.WindowFrame);
            using (Pen pen = new Pen(border))
            {
                g.DrawLine(pen, grip.Left + 3, grip.Bottom - 1, grip.Right - 1, grip.Top + 3);
                g.DrawLine(pen, grip.Left + 7, grip.Bottom - 1, grip.Right - 1, grip.Top + 7);
            }
            // The border goes around the body only, not the shadow.
            Painter.Border(g, body, border, 1);
        }

        private int HitTest(Point p)
        {
            // Returns -1 when no rectangle contains the point; the order 0 to 3 decides overlaps.
            return Array.FindIndex(ButtonBounds, r => r.Contains(p));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // While the grip is held, moving the mouse resizes instead of hot-tracking. The
            // top-left corner stays put, so client coordinates from the press still line up. From
            // a press at (190, 70) on a 200×80 popup, moving to (230, 90) gives 240×100; the size
            // never drops below 120×60.
            if (_pressed == GripButton)
            {
                // Going through PopupSize keeps the component's value and the window's bounds in
                // step, since the setter calls Apply.
                _popup.PopupSize = new Size(Math.Max(120, _dragSize.Width + e.X - _dragStart.X), Math.Max(60, _dragSize.Height + e.Y - _dragStart.Y));
                return;
            }
            int hot = HitTest(e.Location);
            Cursor = hot == GripButton ? Cursors.SizeNWSE : Cursors.Default;
            if (hot != _hot)
            {
                _hot = hot;
                // The tooltip changes only when the hot index does, so it isn't re-shown on every
                // move.
                string tip = hot == 0 ? _popup.Button1Options.ToolTip : hot == 1 ? _popup.Button2Options.ToolTip : hot == CloseButton ? _popup.CloseButtonToolTip : "";
                _toolTip.Hide(this);
                if (tip.Length > 0)
                {
                    // Shown 20 pixels below the pointer for 3 seconds.
                    _toolTip.Show(tip, this, e.X, e.Y + 20, 3000);
                }
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hot = -1;
            _toolTip.Hide(this);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _pressed = HitTest(e.Location);
            _dragStart = e.Location;
            // The size at press time is the base for a grip drag.
            _dragSize = Size;
            if (_pressed == 0 || _pressed == 1)
            {
                // The menu is rebuilt from MenuItems on every press, so both menu buttons show the
                // same items.
                DropDownMenu.Items.Clear();
                AddItems(DropDownMenu, _popup.MenuItems);
                DropDownMenu.Show(this, new Point(ButtonBounds[_pressed].Left, ButtonBounds[_pressed].Bottom));
            }
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Closes only when both the press and the release are on the close button.
            if (_pressed == CloseButton && HitTest(e.Location) == CloseButton)
            {
                Close();
                return;
            }
            // Close and grip presses end here. A menu button stays pressed until
            // DropDownMenu.Closed clears it, and -1 needs no clearing.
            if (_pressed >= CloseButton)
            {
                _pressed = -1;
            }
            Invalidate();
        }

        private void AddItems(ToolStripDropDown menu, IEnumerable<PopupMenuCommand> commands)
        {
            menu.ShowItemToolTips = true;
            foreach (PopupMenuCommand command in commands)
            {
                if (command.Break && menu.Items.Count > 0)
                {
                    menu.Items.Add(new ToolStripSeparator());
                }
                // Image wins over Icon; an Icon is converted to a new bitmap each time the menu is
                // built.
                ToolStripMenuItem item = new ToolStripMenuItem(command.Text, command.Image ?? command.Icon?.ToBitmap())
                {
                    Checked = command.Checked,
                    Enabled = command.Enabled,
                    Available = command.Visible,
                    ShortcutKeys = (Keys)command.Shortcut,
                    ToolTipText = command.Description
                };
                // Items with submenus get no click handler; only leaf items raise MenuItemClick.
                if (command.MenuCommands.Length > 0)
                {
                    AddItems(item.DropDown, command.MenuCommands);
                }
                else
                {
                    item.Click += (sender, e) => _popup.OnMenuItemClick(command);
                }
                menu.Items.Add(item);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer, tooltip and menu belong to this window and are disposed with it.
                _fadeTimer.Dispose();
                _toolTip.Dispose();
                DropDownMenu.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
