using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NavigationPanes.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would: opens MainWindow as AppMain does, sends mouse events, answers
    /// modal windows.
    /// </summary>
    internal static class Ui
    {
        internal static MainWindow Open()
        {
            Application.EnableVisualStyles();
            MainWindow window = new MainWindow();
            window.Show();
            Application.DoEvents();
            return window;
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Sends OnMouseMove, OnMouseDown or OnMouseUp to a control, as a mouse at point p does.
        /// </summary>
        internal static void Mouse(Control control, string what, Point p)
        {
            typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
            Application.DoEvents();
        }

        internal static void Click(Control control, Point p)
        {
            Mouse(control, "Move", p);
            Mouse(control, "Down", p);
            Mouse(control, "Up", p);
        }

        internal static Point Center(Rectangle r)
        {
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        /// <summary>
        /// Runs show, and answers the modal window that it opens with answer once that window is up.
        /// </summary>
        internal static void Modal(Action show, Action<Form> answer)
        {
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (modal != null)
                {
                    Application.Idle -= idle;
                    answer(modal);
                }
            };
            Application.Idle += idle;
            show();
            Application.Idle -= idle;
        }

        internal static Bitmap Draw(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }
    }
}
