/*
 * Two painted header controls. NavigationContainer draws a header band (a themed button face or a
 * gradient), an optional 16-pixel icon and its Text, then a border. It reports a DisplayRectangle
 * below the band and inside the border, so docked children fill only the rest.
 * NavigationPaneHeader draws a gradient band with a measured title followed by an additional
 * title, lines on the band's top and bottom rows, and an outline around the area below. In both
 * controls each property setter re-lays out and repaints, while a change inside HeaderGradient
 * only repaints through its Changed handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BitLaboratory.Windows.NavigationPanes.Drawing;
using BitLaboratory.Windows.NavigationPanes.Themes;

namespace BitLaboratory.Windows.NavigationPanes.Themes
{
    /// <summary>
    /// Where a header takes its colours: None from its HeaderGradient, XP from the system theme.
    /// </summary>
    public enum UsingThemes
    {
        None,
        XP
    }
}

namespace BitLaboratory.Windows.NavigationPanes
{
    /// <summary>
    /// A titled container: a header band with an icon and the Text over its child controls, inside a border.
    /// </summary>
    public class NavigationContainer : Control
    {
        private readonly Gradient _headerGradient;
        private Color _borderColor = SystemColors.ControlDark;
        private int _borderWidth = 1;
        private GradientStyle _gradientStyle = GradientStyle.Vertical;
        private int _headerHeight = 24;
        private Icon _icon;
        private bool _useVisualStyles;

        public NavigationContainer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            // The handler only repaints, because the gradient's colours and angle don't affect
            // layout.
            _headerGradient = new Gradient(SystemColors.ControlLight, SystemColors.ControlDark) { Changed = (sender, e) => Invalidate() };
        }

        public Gradient HeaderGradient => _headerGradient;
        public Color BorderColor { get => _borderColor; set => Set(ref _borderColor, value); }
        public int BorderWidth { get => _borderWidth; set => Set(ref _borderWidth, value); }
        public GradientStyle GradientStyle { get => _gradientStyle; set => Set(ref _gradientStyle, value); }
        public int HeaderHeight { get => _headerHeight; set => Set(ref _headerHeight, value); }
        public Icon Icon { get => _icon; set => Set(ref _icon, value); }
        public bool UseVisualStyles { get => _useVisualStyles; set => Set(ref _useVisualStyles, value); }

        /// <summary>
        /// Children are laid out within this area, inside the border and below the header. A
        /// 200×150 control with border 1 and header 24 gives (1, 25, 198, 124). Math.Max keeps a
        /// too-small control from producing a negative size.
        /// </summary>
        public override Rectangle DisplayRectangle => new Rectangle(_borderWidth, _borderWidth + _headerHeight,
            Math.Max(0, Width - 2 * _borderWidth), Math.Max(0, Height - _headerHeight - 2 * _borderWidth));

        private void Set<T>(ref T field, T value)
        {
            field = value;
            // PerformLayout re-fits docked children to the new DisplayRectangle when the border
            // width or header height changes.
            PerformLayout();
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle band = new Rectangle(_borderWidth, _borderWidth, Width - 2 * _borderWidth, _headerHeight);
            // With visual styles, HeaderGradient and GradientStyle are ignored and the band is
            // drawn as a normal push button.
            if (_useVisualStyles)
            {
                Painter.VisualButton(g, band, false, false);
            }
            else
            {
                _headerGradient.Fill(g, band, _gradientStyle);
            }
            // The icon is drawn 16×16 and centred vertically in the band. The text then starts 20
            // pixels further right, leaving 4 pixels after the icon.
            int x = band.X + 4;
            if (_icon != null)
            {
                g.DrawIcon(_icon, new Rectangle(x, band.Y + (band.Height - 16) / 2, 16, 16));
                x += 20;
            }
            Painter.Text(g, Text, Font, ForeColor, new Rectangle(x, band.Y, band.Right - x, band.Height), TextFormatFlags.Left);
            // Drawn last so the border lies over the outer edges of the band.
            Painter.Border(g, ClientRectangle, _borderColor, _borderWidth);
        }
    }

    /// <summary>
    /// A header band with a title and an additional title, edged by lines, over an outlined area.
    /// </summary>
    public class NavigationPaneHeader : Control
    {
        private readonly Gradient _headerGradient;
        private string _title = "";
        private Font _titleFont = Control.DefaultFont;
        private Color _titleForeColor = SystemColors.ControlText;
        private string _additionalTitle = "";
        private Font _additionalTitleFont = Control.DefaultFont;
        private Color _additionalTitleForeColor = SystemColors.ControlText;
        private Color _topLineColor = SystemColors.ControlLight;
        private Color _bottomLineColor = SystemColors.ControlDark;
        private Color _singleLineColor = SystemColors.ControlDark;
        private GradientStyle _gradientStyle = GradientStyle.Vertical;
        private int _headerHeight = 19;
        private UsingThemes _usingThemes;

        public NavigationPaneHeader()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            _headerGradient = new Gradient(SystemColors.ControlLight, SystemColors.ControlDark) { Changed = (sender, e) => Invalidate() };
        }

        public Gradient HeaderGradient => _headerGradient;
        public string Title { get => _title; set => Set(ref _title, value); }
        public Font TitleFont { get => _titleFont; set => Set(ref _titleFont, value); }
        public Color TitleForeColor { get => _titleForeColor; set => Set(ref _titleForeColor, value); }
        public string AdditionalTitle { get => _additionalTitle; set => Set(ref _additionalTitle, value); }
        public Font AdditionalTitleFont { get => _additionalTitleFont; set => Set(ref _additionalTitleFont, value); }
        public Color AdditionalTitleForeColor { get => _additionalTitleForeColor; set => Set(ref _additionalTitleForeColor, value); }
        public Color TopLineColor { get => _topLineColor; set => Set(ref _topLineColor, value); }
        public Color BottomLineColor { get => _bottomLineColor; set => Set(ref _bottomLineColor, value); }
        public Color SingleLineColor { get => _singleLineColor; set => Set(ref _singleLineColor, value); }
        public GradientStyle GradientStyle { get => _gradientStyle; set => Set(ref _gradientStyle, value); }
        public int HeaderHeight { get => _headerHeight; set => Set(ref _headerHeight, value); }
        public UsingThemes UsingThemes { get => _usingThemes; set => Set(ref _usingThemes, value); }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            PerformLayout();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle band = new Rectangle(0, 0, Width, _headerHeight);
            if (_usingThemes == UsingThemes.XP)
            {
                // XP takes its colours from the ProfessionalColors tool-strip gradient but keeps
                // HeaderGradient's Angle, which matters only with GradientStyle.Angle.
                Painter.Fill(g, band, ProfessionalColors.ToolStripGradientBegin, ProfessionalColors.ToolStripGradientEnd, _gradientStyle, _headerGradient.Angle);
            }
            else
            {
                _headerGradient.Fill(g, band, _gradientStyle);
            }
            // The title gets exactly its measured width, and the additional title starts 4 pixels
            // after it. With a title 60 pixels wide, the title spans 4 to 64 and the additional
            // title runs from 68 to the right edge.
            int titleWidth = TextRenderer.MeasureText(g, _title, _titleFont).Width;
            Painter.Text(g, _title, _titleFont, _titleForeColor, new Rectangle(4, 0, titleWidth, _headerHeight), TextFormatFlags.Left);
            Painter.Text(g, _additionalTitle, _additionalTitleFont, _additionalTitleForeColor, new Rectangle(8 + titleWidth, 0, Width - 8 - titleWidth, _headerHeight), TextFormatFlags.Left);
            using (Pen top = new Pen(_topLineColor), bottom = new Pen(_bottomLineColor), single = new Pen(_singleLineColor))
            {
                // The top and bottom lines lie on the band's first and last rows. The single line
                // outlines the left, bottom and right sides of the area below, leaving its top
                // edge to the band's bottom line.
                g.DrawLine(top, 0, 0, Width - 1, 0);
                g.DrawLine(bottom, 0, _headerHeight - 1, Width - 1, _headerHeight - 1);
                g.DrawLines(single, new[] { new Point(0, _headerHeight), new Point(0, Height - 1), new Point(Width - 1, Height - 1), new Point(Width - 1, _headerHeight) });
            }
        }
    }
}
