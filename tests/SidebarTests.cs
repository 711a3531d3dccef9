/*
 * Exercises NavigationPaneControl in MainWindow. The tests select panes from large buttons and
 * tray icons, drag the splitter to move panes between them, open the options menu, and repaint
 * after a gradient is edited through the property descriptors. Buttons and TrayIcons pair each hit
 * rectangle (Key) with its pane (Value), so a test clicks the centre of a Key to select that pane.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using BitLaboratory.Windows.NavigationPanes;
using BitLaboratory.Windows.NavigationPanes.Drawing;
using Xunit;

namespace NavigationPanes.Tests
{
    public class SidebarTests
    {
        [Fact]
        public void ClickOnLargeButtonSelectsItsPane()
        {
            using (MainWindow window = Ui.Open())
            {
                NavigationPaneControl control = Ui.Find<NavigationPaneControl>(window, "_control");
                // Button 1 is Tools; selecting it hides the tree view shown for Home and shows the
                // pane header.
                Ui.Click(control, Ui.Center(control.Buttons[1].Key));
                Assert.Equal(1, control.SelectedIndex);
                Assert.True(Ui.Find<NavigationPaneHeader>(window, "_navigationPaneHeader").Visible);
                Assert.False(Ui.Find<System.Windows.Forms.TreeView>(window, "_treeView").Visible);
            }
        }

        [Fact]
        public void SplitterDragMovesPanesBetweenButtonsAndTray()
        {
            using (MainWindow window = Ui.Open())
            {
                NavigationPaneControl control = Ui.Find<NavigationPaneControl>(window, "_control");
                Point start = Ui.Center(control.SplitterBounds);
                int height = control.Buttons[0].Key.Height;
                Ui.Mouse(control, "Down", start);
                // Dragging down by two button heights plus 5 pixels moves the last two buttons
                // into the tray, leaving Home and Tools.
                Ui.Mouse(control, "Move", new Point(start.X, start.Y + 2 * height + 5));
                Ui.Mouse(control, "Up", new Point(start.X, start.Y + 2 * height + 5));
                Assert.Equal(new[] { "Home", "Tools" }, control.Buttons.Select(b => b.Value.ToString()));
                Assert.Equal(new[] { "Settings", "About" }, control.TrayIcons.Select(b => b.Value.ToString()));
                // Tray icon 0 is Settings, which is index 2 in NavigationPanes.
                Ui.Click(control, Ui.Center(control.TrayIcons[0].Key));
                Assert.Equal(2, control.SelectedIndex);
                start = Ui.Center(control.SplitterBounds);
                Ui.Mouse(control, "Down", start);
                // Dragging up by one height plus 5 pixels moves one tray pane back, so there are
                // three buttons.
                Ui.Mouse(control, "Move", new Point(start.X, start.Y - height - 5));
                Ui.Mouse(control, "Up", new Point(start.X, start.Y - height - 5));
                Assert.Equal(3, control.Buttons.Count);
            }
        }

        [Fact]
        public void OptionsMenuItemOpensTheDialog()
        {
            using (MainWindow window = Ui.Open())
            {
                NavigationPaneControl control = Ui.Find<NavigationPaneControl>(window, "_control");
                // Clicking OptionsBounds shows OptionsMenu, and its first item opens
                // PanesTrayOptions modally.
                Ui.Click(control, Ui.Center(control.OptionsBounds));
                Assert.True(control.OptionsMenu.Visible);
                System.Type opened = null;
                Ui.Modal(() => control.OptionsMenu.Items[0].PerformClick(), dialog =>
                {
                    opened = dialog.GetType();
                    dialog.Close();
                });
                Assert.Equal(typeof(PanesTrayOptions), opened);
                // With ShowOptionsMenu off, the options area has empty bounds.
                control.PanesTrayOptions.ShowOptionsMenu = false;
                Assert.True(control.OptionsBounds.IsEmpty);
            }
        }

        [Fact]
        public void GridEditOfAGradientRepaintsTheButtons()
        {
            using (MainWindow window = Ui.Open())
            {
                NavigationPaneControl control = Ui.Find<NavigationPaneControl>(window, "_control");
                // The colours are set through TypeDescriptor and the gradient's converter, as a
                // PropertyGrid would set them, to show that edits made this way reach the
                // control's drawing.
                PropertyDescriptor gradient = TypeDescriptor.GetProperties(control)["PaneSelectedGradient"];
                PropertyDescriptorCollection colours = gradient.Converter.GetProperties(gradient.GetValue(control));
                colours["StartColor"].SetValue(control.PaneSelectedGradient, Color.Red);
                colours["EndColor"].SetValue(control.PaneSelectedGradient, Color.Blue);
                Rectangle home = control.Buttons[0].Key;
                using (Bitmap before = Ui.Draw(control))
                {
                    // Near the top-left of the selected Home button the colour is close to
                    // StartColor Red.
                    Color c = before.GetPixel(home.Left + 2, home.Top + 2);
                    Assert.True(c.R > 200 && c.B < 60, c.ToString());
                }
                // With Angle style at angle 0 the gradient runs left to right, so near the
                // button's right edge the colour is close to EndColor Blue.
                control.GradientStyle = GradientStyle.Angle;
                control.PaneSelectedGradient.Angle = 0;
                using (Bitmap after = Ui.Draw(control))
                {
                    Color c = after.GetPixel(home.Right - 3, home.Top + 2);
                    Assert.True(c.B > 200 && c.R < 60, c.ToString());
                }
            }
        }
    }
}
