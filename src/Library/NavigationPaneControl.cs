/*
 * A sidebar whose panes, listed in NavigationPanes, are child controls; only the selected pane is
 * shown, in the area between the title strip and the splitter. OnLayout computes every rectangle:
 * the title, the splitter, a column of large buttons, and a row of tray icons for the panes left
 * over. It stores them in fields that OnPaint and HitTest read, so any change that moves them must
 * go through PerformLayout. The mouse handlers select panes, open the options menu, hot-track the
 * item under the pointer, and let the splitter be dragged to change how many large buttons show.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BitLaboratory.Windows.NavigationPanes.Drawing;

namespace BitLaboratory.Windows.NavigationPanes
{
    /// <summary>
    /// The colours of the tray of small icons, and whether it ends in an options button.
    /// </summary>
    public class TrayOptions : Options
    {
        private Color _highlightColor = SystemColors.ControlLight;
        private Color _selectedColor = SystemColors.ControlDark;
        private bool _showOptionsMenu;

        public Color HighlightColor { get => _highlightColor; set => Set(ref _highlightColor, value); }
        public Color SelectedColor { get => _selectedColor; set => Set(ref _selectedColor, value); }
        public bool ShowOptionsMenu { get => _showOptionsMenu; set => Set(ref _showOptionsMenu, value); }
    }

    /// <summary>
    /// The panes of a sidebar in button order.
    /// </summary>
    public class NavigationPaneCollection : Collection<NavigationPane>
    {
        /// <summary>
        /// Works with NavigationPaneControl.OnControlAdded to keep this list and the owner's
        /// Controls in step.
        /// </summary>
        private readonly NavigationPaneControl _owner;

        internal NavigationPaneCollection(NavigationPaneControl owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, NavigationPane item)
        {
            // The item is in the list before Controls.Add runs, so the owner's OnControlAdded
            // finds it already contained and doesn't add it a second time.
            base.InsertItem(index, item);
            if (!_owner.Controls.Contains(item))
            {
                _owner.Controls.Add(item);
            }
            _owner.PerformLayout();
        }

        protected override void ClearItems()
        {
            // Layout walks NavigationPanes, so re-laying out after a clear leaves no buttons or
            // tray icons.
            base.ClearItems();
            _owner.PerformLayout();
        }
    }

    /// <summary>
    /// One pane of the sidebar: its content, and the images of its button and tray icon.
    /// </summary>
    [ToolboxItem(false)]
    public class NavigationPane : Panel
    {
        /// <summary>
        /// True by default, so every added pane gets a button or tray icon.
        /// </summary>
        private bool _visible = true;
        /// <summary>
        /// -1 draws no image, since Painter.Image skips indices outside the ImageList.
        /// </summary>
        private int _largeImageIndex = -1;
        private int _smallImageIndex = -1;

        public int LargeImageIndex { get => _largeImageIndex; set => Set(ref _largeImageIndex, value); }
        public int SmallImageIndex { get => _smallImageIndex; set => Set(ref _smallImageIndex, value); }

        /// <summary>
        /// Whether the sidebar shows a button or tray icon for this pane; Control.Visible is the sidebar's own, true
        /// for the selected pane alone.
        /// </summary>
        public new bool Visible { get => _visible; set => Set(ref _visible, value); }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            // The sidebar reads these values in layout and paint, so its parent re-lays out. A
            // pane that has no parent yet just stores the value.
            Parent?.PerformLayout();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The text appears on the pane's button and, while the pane is selected, in the title
            // strip, so the parent repaints.
            Parent?.Invalidate();
        }

        public override string ToString()
        {
            // Falls back to Name when Text is empty. The sidebar draws this string for both the
            // title and the button labels.
            return Text.Length > 0 ? Text : Name;
        }
    }

    /// <summary>
    /// A sidebar: the selected pane's title and content, a splitter, a large button a pane and a tray of small icons
    /// for the panes that the splitter leaves no button.
    /// </summary>
    public class NavigationPaneControl : Control
    {
        /// <summary>
        /// Height in pixels of the draggable strip between the pane area and the large buttons.
        /// </summary>
        private const int SplitterHeight = 6;
        private readonly Gradient _paneGradient, _paneHighlightGradient, _paneSelectedGradient, _paneSelectedHighlightGradient, _paneTitleGradient, _splitterGradient;
        private readonly TrayOptions _panesTrayOptions;
        internal readonly ContextMenuStrip OptionsMenu = new ContextMenuStrip();
        private NavigationPane _selected;
        private Color _borderColor = SystemColors.ControlDark;
        private GradientStyle _gradientStyle = GradientStyle.Vertical;
        private ImageList _largeImageList;
        private ImageList _smallImageList;
        private Font _paneTextFont = Control.DefaultFont;
        private Color _paneTextForeColor = SystemColors.ControlText;
        private Font _paneTitleFont = Control.DefaultFont;
        private Color _paneTitleForeColor = SystemColors.ControlText;
        private bool _useVisualStyles;
        /// <summary>
        /// Upper limit on large buttons, set by dragging the splitter; int.MaxValue lets as many
        /// show as the height allows.
        /// </summary>
        private int _largeCount = int.MaxValue;
        /// <summary>
        /// Recomputed at each layout, and used by the splitter drag to turn pixels into a button
        /// count.
        /// </summary>
        private int _buttonHeight = 1;
        /// <summary>
        /// -1 while no splitter drag is in progress; otherwise the Y where the drag began.
        /// </summary>
        private int _dragY = -1;
        private int _dragCount;
        /// <summary>
        /// The item under the pointer, as HitTest returns it: a pane, OptionsMenu, or null.
        /// </summary>
        private object _hot;
        /// <summary>
        /// Written by OnLayout and read by OnPaint and the mouse handlers.
        /// </summary>
        internal Rectangle TitleBounds, SplitterBounds, TrayBounds, OptionsBounds;
        internal readonly List<KeyValuePair<Rectangle, NavigationPane>> Buttons = new List<KeyValuePair<Rectangle, NavigationPane>>();
        internal readonly List<KeyValuePair<Rectangle, NavigationPane>> TrayIcons = new List<KeyValuePair<Rectangle, NavigationPane>>();

        public event EventHandler PanesTrayOptionsMenuClick;

        public NavigationPaneControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            NavigationPanes = new NavigationPaneCollection(this);
            // Every gradient or tray-option change re-lays out, and OnLayout ends by invalidating,
            // so the control also repaints.
            EventHandler changed = (sender, e) => PerformLayout();
            _paneGradient = new Gradient(SystemColors.ControlLight, SystemColors.Control) { Changed = changed };
            _paneHighlightGradient = new Gradient(SystemColors.ControlLightLight, SystemColors.ControlLight) { Changed = changed };
            _paneSelectedGradient = new Gradient(SystemColors.Control, SystemColors.ControlDark) { Changed = changed };
            _paneSelectedHighlightGradient = new Gradient(SystemColors.ControlDark, SystemColors.Control) { Changed = changed };
            _paneTitleGradient = new Gradient(SystemColors.ControlDark, SystemColors.ControlDarkDark) { Changed = changed };
            _splitterGradient = new Gradient(SystemColors.Control, SystemColors.ControlDark) { Changed = changed };
            _panesTrayOptions = new TrayOptions { Changed = changed };
            // The single menu item only forwards to PanesTrayOptionsMenuClick; the sidebar itself
            // does nothing more with it.
            OptionsMenu.Items.Add("Navigation Pane Options...", null, (sender, e) => PanesTrayOptionsMenuClick?.Invoke(this, EventArgs.Empty));
        }

        [Browsable(false)]
        public NavigationPaneCollection NavigationPanes { get; }
        public Gradient PaneGradient => _paneGradient;
        public Gradient PaneHighlightGradient => _paneHighlightGradient;
        public Gradient PaneSelectedGradient => _paneSelectedGradient;
        public Gradient PaneSelectedHighlightGradient => _paneSelectedHighlightGradient;
        public Gradient PaneTitleGradient => _paneTitleGradient;
        public Gradient SplitterGradient => _splitterGradient;
        public TrayOptions PanesTrayOptions => _panesTrayOptions;
        public Color BorderColor { get => _borderColor; set => Set(ref _borderColor, value); }
        public GradientStyle GradientStyle { get => _gradientStyle; set => Set(ref _gradientStyle, value); }
        public ImageList LargeImageList { get => _largeImageList; set => Set(ref _largeImageList, value); }
        public ImageList SmallImageList { get => _smallImageList; set => Set(ref _smallImageList, value); }
        public Font PaneTextFont { get => _paneTextFont; set => Set(ref _paneTextFont, value); }
        public Color PaneTextForeColor { get => _paneTextForeColor; set => Set(ref _paneTextForeColor, value); }
        public Font PaneTitleFont { get => _paneTitleFont; set => Set(ref _paneTitleFont, value); }
        public Color PaneTitleForeColor { get => _paneTitleForeColor; set => Set(ref _paneTitleForeColor, value); }
        public bool UseVisualStyles { get => _useVisualStyles; set => Set(ref _useVisualStyles, value); }

        /// <summary>
        /// The selected pane's index in NavigationPanes; setting it selects that pane.
        /// </summary>
        public int SelectedIndex { get => NavigationPanes.IndexOf(_selected); set => Set(ref _selected, NavigationPanes[value]); }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            // Layout ends by invalidating, so this both re-arranges and repaints.
            PerformLayout();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Panes added straight to Controls, as a designer does, join NavigationPanes too. The
            // Contains check stops the round trip with InsertItem.
            if (e.Control is NavigationPane pane && !NavigationPanes.Contains(pane))
            {
                NavigationPanes.Add(pane);
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Everything is placed inside the one-pixel border that OnPaint draws.
            Rectangle r = Rectangle.Inflate(ClientRectangle, -1, -1);
            List<NavigationPane> shown = new List<NavigationPane>();
            foreach (NavigationPane pane in NavigationPanes)
            {
                if (pane.Visible)
                {
                    shown.Add(pane);
                }
            }
            // Tray cells are square: the small image height (16 without a list) plus 10. Buttons
            // are 8 pixels taller than the larger of the large image height (16 without a list)
            // and the text font height.
            int trayHeight = (_smallImageList == null ? 16 : _smallImageList.ImageSize.Height) + 10;
            _buttonHeight = Math.Max(_largeImageList == null ? 16 : _largeImageList.ImageSize.Height, _paneTextFont.Height) + 8;
            TitleBounds = new Rectangle(r.X, r.Y, r.Width, _paneTitleFont.Height + 8);
            TrayBounds = new Rectangle(r.X, r.Bottom - trayHeight, r.Width, trayHeight);
            // The large-button count is the smallest of the drag limit, the number of shown panes,
            // and how many fit between the title and the tray after the splitter. Example: a
            // 300-pixel control gives r from 1 to 299; a 13-pixel title font ends the title at 22;
            // a 26-pixel tray starts at 273. That leaves 273-22-6 = 245 pixels, room for 10
            // buttons of 24, so with 4 shown panes all 4 become buttons.
            int count = Math.Max(0, Math.Min(Math.Min(_largeCount, shown.Count), (TrayBounds.Top - TitleBounds.Bottom - SplitterHeight) / _buttonHeight));
            // The splitter sits directly above the stack of buttons, which runs down to the tray.
            // In the example the splitter spans 171 to 177 and the buttons 177 to 273.
            SplitterBounds = new Rectangle(r.X, TrayBounds.Top - count * _buttonHeight - SplitterHeight, r.Width, SplitterHeight);
            // A 16-pixel strip at the tray's right end. It is empty when the menu is off, so
            // HitTest never matches it.
            OptionsBounds = _panesTrayOptions.ShowOptionsMenu ? new Rectangle(r.Right - 16, TrayBounds.Top, 16, trayHeight) : Rectangle.Empty;
            Buttons.Clear();
            TrayIcons.Clear();
            for (int i = 0; i < shown.Count; i++)
            {
                // Panes past count go into the tray left to right, one square each, so the first
                // tray pane sits at the tray's left edge.
                Rectangle bounds = i < count ? new Rectangle(r.X, SplitterBounds.Bottom + i * _buttonHeight, r.Width, _buttonHeight)
                    : new Rectangle(r.X + (i - count) * trayHeight, TrayBounds.Top, trayHeight, trayHeight);
                (i < count ? Buttons : TrayIcons).Add(new KeyValuePair<Rectangle, NavigationPane>(bounds, shown[i]));
            }
            foreach (NavigationPane pane in NavigationPanes)
            {
                // Every pane, shown or not, gets the area between the title and the splitter. The
                // base Visible shows only the selected pane, so with no selection every pane is
                // hidden.
                pane.Bounds = new Rectangle(r.X, TitleBounds.Bottom, r.Width, SplitterBounds.Top - TitleBounds.Bottom);
                ((Control)pane).Visible = pane == _selected;
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Order matters: backgrounds first, then buttons, tray icons and the options arrow,
            // with the one-pixel border last on top.
            _paneTitleGradient.Fill(g, TitleBounds, _gradientStyle);
            Painter.Text(g, _selected?.ToString(), _paneTitleFont, _paneTitleForeColor, Rectangle.Inflate(TitleBounds, -4, 0), TextFormatFlags.Left);
            _splitterGradient.Fill(g, SplitterBounds, _gradientStyle);
            _paneGradient.Fill(g, TrayBounds, _gradientStyle);
            // Button text starts after the large image's width plus 8, so with no large list it
            // starts 8 pixels in.
            int imageWidth = _largeImageList == null ? 0 : _largeImageList.ImageSize.Width;
            using (Pen line = new Pen(_borderColor))
            {
                foreach (KeyValuePair<Rectangle, NavigationPane> button in Buttons)
                {
                    Rectangle r = button.Key;
                    bool hot = _hot == button.Value, selected = _selected == button.Value;
                    // Without visual styles, the fill is one of four gradients: selected and hot,
                    // selected, hot, or plain.
                    if (_useVisualStyles)
                    {
                        Painter.VisualButton(g, r, hot, selected);
                    }
                    else
                    {
                        (selected ? hot ? _paneSelectedHighlightGradient : _paneSelectedGradient : hot ? _paneHighlightGradient : _paneGradient).Fill(g, r, _gradientStyle);
                    }
                    Painter.Image(g, _largeImageList, button.Value.LargeImageIndex, new Rectangle(r.X + 4, r.Y, imageWidth, r.Height));
                    Painter.Text(g, button.Value.ToString(), _paneTextFont, _paneTextForeColor, new Rectangle(r.X + imageWidth + 8, r.Y, r.Width - imageWidth - 8, r.Height), TextFormatFlags.Left);
                    // A line along each button's top edge separates the buttons; one more at the
                    // tray's top closes the stack.
                    g.DrawLine(line, r.Left, r.Top, r.Right, r.Top);
                }
                g.DrawLine(line, TrayBounds.Left, TrayBounds.Top, TrayBounds.Right, TrayBounds.Top);
            }
            foreach (KeyValuePair<Rectangle, NavigationPane> icon in TrayIcons)
            {
                // Selected takes precedence over hot for a tray icon's fill; other icons show only
                // the tray gradient beneath them.
                if (_selected == icon.Value || _hot == icon.Value)
                {
                    using (SolidBrush brush = new SolidBrush(_selected == icon.Value ? _panesTrayOptions.SelectedColor : _panesTrayOptions.HighlightColor))
                    {
                        g.FillRectangle(brush, icon.Key);
                    }
                }
                Painter.Image(g, _smallImageList, icon.Value.SmallImageIndex, icon.Key);
            }
            if (_panesTrayOptions.ShowOptionsMenu)
            {
                Rectangle r = OptionsBounds;
                // The options arrow is a small downward triangle centred in the strip, in
                // HighlightColor while hovered and the pane text colour otherwise.
                using (SolidBrush brush = new SolidBrush(_hot == OptionsMenu ? _panesTrayOptions.HighlightColor : _paneTextForeColor))
                {
                    g.FillPolygon(brush, new[] { new Point(r.X + 4, r.Y + r.Height / 2 - 2), new Point(r.X + 12, r.Y + r.Height / 2 - 2), new Point(r.X + 8, r.Y + r.Height / 2 + 2) });
                }
            }
            Painter.Border(g, ClientRectangle, _borderColor, 1);
        }

        private object HitTest(Point p)
        {
            // The options strip is tested first because it lies over the right end of the tray,
            // where icons may also be.
            if (OptionsBounds.Contains(p))
            {
                return OptionsMenu;
            }
            foreach (KeyValuePair<Rectangle, NavigationPane> item in Buttons)
            {
                if (item.Key.Contains(p))
                {
                    return item.Value;
                }
            }
            foreach (KeyValuePair<Rectangle, NavigationPane> item in TrayIcons)
            {
                if (item.Key.Contains(p))
                {
                    return item.Value;
                }
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            object hit = HitTest(e.Location);
            // A press on the splitter starts the drag from the current button count, not from
            // _largeCount, which may be far above what fits.
            if (SplitterBounds.Contains(e.Location))
            {
                _dragY = e.Y;
                _dragCount = Buttons.Count;
            }
            else if (hit == OptionsMenu)
            {
                // Opens upward from the strip's top-right corner, since the tray sits at the
                // control's bottom.
                OptionsMenu.Show(this, new Point(OptionsBounds.Right, OptionsBounds.Top), ToolStripDropDownDirection.AboveRight);
            }
            else if (hit is NavigationPane pane)
            {
                // Selecting goes through Set, so the next layout shows the new pane's content.
                Set(ref _selected, pane);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragY >= 0)
            {
                // Each full button height dragged upward adds a button and each dragged downward
                // removes one; integer division truncates toward zero. With 24-pixel buttons and 4
                // at the start, dragging up 50 pixels gives 4+2 = 6, which OnLayout then caps at
                // what fits and at the pane count.
                _largeCount = Math.Max(0, _dragCount + (_dragY - e.Y) / _buttonHeight);
                PerformLayout();
                // No hot tracking during a drag.
                return;
            }
            Cursor = SplitterBounds.Contains(e.Location) ? Cursors.HSplit : Cursors.Default;
            object hot = HitTest(e.Location);
            if (hot != _hot)
            {
                _hot = hot;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Ends any splitter drag; _largeCount keeps its last value.
            _dragY = -1;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears the hover state so no button stays highlighted after the pointer leaves.
            _hot = null;
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OptionsMenu.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
