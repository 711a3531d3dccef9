/*
 * Shared painting for the library's controls. Gradient and the other Options subclasses hold
 * settings that a PropertyGrid can expand, and each setter raises Changed so the owning control
 * can re-layout or repaint. Gradient.Fill hands its colours and Angle to Painter.Fill, which
 * builds either an angle-based or a mode-based LinearGradientBrush depending on the GradientStyle.
 * Painter's other helpers draw borders, single-line text, centred ImageList images and themed push
 * buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BitLaboratory.Windows.NavigationPanes.Drawing
{
    /// <summary>
    /// How a gradient runs: Vertical and ForwardDiagonal as LinearGradientMode, Angle at the gradient's own Angle.
    /// </summary>
    public enum GradientStyle
    {
        Vertical = LinearGradientMode.Vertical,
        ForwardDiagonal = LinearGradientMode.ForwardDiagonal,
        /// <summary>
        /// 4 matches no LinearGradientMode member (those run 0 to 3), so Painter.Fill tests for
        /// Angle before casting a style to LinearGradientMode.
        /// </summary>
        Angle = 4
    }

    /// <summary>
    /// An options object that a PropertyGrid expands; a change of any of its values raises Changed.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class Options
    {
        /// <summary>
        /// A field rather than an event, so owners attach their one handler in an object
        /// initializer; while it is null, Set only stores the value.
        /// </summary>
        internal EventHandler Changed;

        /// <summary>
        /// Raises Changed on every assignment, even when the new value equals the old one.
        /// </summary>
        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public override string ToString()
        {
            return "";
        }
    }

    public class Gradient : Options
    {
        /// <summary>
        /// Used only with GradientStyle.Angle; 90 degrees runs the colours from top to bottom.
        /// </summary>
        private float _angle = 90;
        private Color _startColor;
        private Color _endColor;

        public Gradient(Color startColor, Color endColor)
        {
            _startColor = startColor;
            _endColor = endColor;
        }

        public float Angle { get => _angle; set => Set(ref _angle, value); }
        public Color StartColor { get => _startColor; set => Set(ref _startColor, value); }
        public Color EndColor { get => _endColor; set => Set(ref _endColor, value); }

        internal void Fill(Graphics g, Rectangle r, GradientStyle style)
        {
            Painter.Fill(g, r, _startColor, _endColor, style, _angle);
        }
    }

    /// <summary>
    /// The painting that every control of the library shares.
    /// </summary>
    internal static class Painter
    {
        internal static void Fill(Graphics g, Rectangle r, Color start, Color end, GradientStyle style, float angle)
        {
            // A LinearGradientBrush can't be built on an empty rectangle, so a zero or negative
            // size draws nothing.
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            using (LinearGradientBrush brush = style == GradientStyle.Angle ? new LinearGradientBrush(r, start, end, angle)
                : new LinearGradientBrush(r, start, end, (LinearGradientMode)style))
            {
                g.FillRectangle(brush, r);
            }
        }

        internal static void Border(Graphics g, Rectangle r, Color color, int width)
        {
            using (Pen pen = new Pen(color))
            {
                // Draws width nested one-pixel outlines, each inset one pixel more. DrawRectangle
                // covers Width+1 pixels, hence the -1. With width 2 on a 100×50 rectangle at the
                // origin, the outlines are (0,0,99,49) and then (1,1,97,47).
                for (int i = 0; i < width; i++)
                {
                    g.DrawRectangle(pen, r.X + i, r.Y + i, r.Width - 1 - 2 * i, r.Height - 1 - 2 * i);
                }
            }
        }

        internal static void Text(Graphics g, string text, Font font, Color color, Rectangle r, TextFormatFlags flags)
        {
            TextRenderer.DrawText(g, text, font, r, color, flags | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter);
        }

        internal static void Image(Graphics g, ImageList list, int index, Rectangle r)
        {
            // A null list or an out-of-range index draws nothing, so -1 serves as "no image".
            if (list != null && index >= 0 && index < list.Images.Count)
            {
                Size s = list.ImageSize;
                list.Draw(g, r.X + (r.Width - s.Width) / 2, r.Y + (r.Height - s.Height) / 2, index);
            }
        }

        internal static void VisualButton(Graphics g, Rectangle r, bool hot, bool pressed)
        {
            // Pressed takes precedence over hot.
            ButtonRenderer.DrawButton(g, r, pressed ? System.Windows.Forms.VisualStyles.PushButtonState.Pressed
                : hot ? System.Windows.Forms.VisualStyles.PushButtonState.Hot : System.Windows.Forms.VisualStyles.PushButtonState.Normal);
        }
    }
}
