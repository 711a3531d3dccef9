/*
 * Tests the NotifyPopup that MainWindow places in its second property grid. They cover opening it
 * from the link label, where its window appears, the menu button and MenuItemClick event, image
 * and text placement, and the size grip and close button. Every test reaches the PopupWindow
 * through notify.Window and closes it at the end. The last test shows that Window becomes null
 * once the popup closes.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BitLaboratory.Windows.NavigationPanes;
using BitLaboratory.Windows.NavigationPanes.PopupMenus;
using Xunit;

namespace NavigationPanes.Tests
{
    public class PopupTests
    {
        /// <summary>
        /// Clicks 20 pixels into the link label at half its height, which shows the popup, then
        /// returns the NotifyPopup that the grid is editing.
        /// </summary>
        private static NotifyPopup ShowPopup(MainWindow window)
        {
            LinkLabel link = Ui.Find<LinkLabel>(window, "_labelShowPopup");
            Ui.Click(link, new Point(20, link.Height / 2));
            return (NotifyPopup)Ui.Find<PropertyGrid>(window, "_notifyPropertyNavigation").SelectedObject;
        }

        [Fact]
        public void ShowPopupOpensAtPopupLocationAndFollowsEdits()
        {
            using (MainWindow window = Ui.Open())
            {
                NotifyPopup notify = ShowPopup(window);
                Assert.True(notify.Window.Visible);
                // The popup opens at 475,460 with size 330x75; the size-grip test below grows it
                // from this size.
                Assert.Equal(new Rectangle(475, 460, 330, 75), notify.Window.Bounds);
                notify.PopupLocation = new Point(10, 20);
                // Changing PopupLocation while the popup is open moves its window at once.
                Assert.Equal(new Point(10, 20), notify.Window.Location);
                notify.Window.Close();
            }
        }

        [Fact]
        public void ChoosingTheMenuItemRaisesMenuItemClick()
        {
            using (MainWindow window = Ui.Open())
            {
                NotifyPopup notify = ShowPopup(window);
                PopupMenuCommand chosen = null;
                notify.MenuItemClick += (sender, e) => chosen = e.MenuCommand;
                // ButtonBounds[0] is the menu button; clicking it fills DropDownMenu, which must
                // hold exactly one item.
                Ui.Click(notify.Window, Ui.Center(notify.Window.ButtonBounds[0]));
                ToolStripItem item = notify.Window.DropDownMenu.Items.Cast<ToolStripItem>().Single();
                Assert.Equal("Click Menu One", item.Text);
                string box = null;
                // Clicking the item opens a modal box. Ui.Modal reads its caption and closes it so
                // that PerformClick can return.
                Ui.Modal(() => item.PerformClick(), modal =>
                {
                    box = modal.Text;
                    modal.Close();
                });
                Assert.Equal("PopupMenuOneClick", chosen.Key);
                Assert.Equal("Notify Popup", box);
                notify.Window.Close();
            }
        }

        [Fact]
        public void ImageAndTextStandWherePositionAndTextAlignSay()
        {
            using (MainWindow window = Ui.Open())
            {
                NotifyPopup notify = (NotifyPopup)Ui.Find<PropertyGrid>(window, "_notifyPropertyNavigation").SelectedObject;
                // Normal text behaviour, Right position and MiddleLeft alignment are expected to
                // put the text on the left and the image to its right.
                notify.TextBehavior = BitLaboratory.Windows.NavigationPanes.Popup.TextBehavior.Normal;
                notify.Position = DisplayPosition.Right;
                notify.TextAlign = ContentAlignment.MiddleLeft;
                notify.Text = "Popup";
                notify.Show();
                Rectangle text = notify.Window.TextBounds;
                Assert.True(notify.Window.ImageBounds.Left > text.Right);
                using (Bitmap bitmap = Ui.Draw(notify.Window))
                {
                    int left = 0, right = 0;
                    for (int x = text.Left; x < text.Right; x++)
                    {
                        for (int y = text.Top; y < text.Bottom; y++)
                        {
                            Color c = bitmap.GetPixel(x, y);
                            // A pixel whose red exceeds its green by more than 60 is counted as
                            // text, and it is tallied into the left or right half of the text
                            // rectangle.
                            if (c.R > c.G + 60)
                            {
                                left += x < text.Left + text.Width / 2 ? 1 : 0;
                                right += x < text.Left + text.Width / 2 ? 0 : 1;
                            }
                        }
                    }
                    // More than 20 such pixels on the left and none on the right show left
                    // alignment; both counts are printed on failure.
                    Assert.True(left > 20 && right == 0, left + " " + right);
                }
                notify.Window.Close();
            }
        }

        [Fact]
        public void SizeGripResizesAndCloseButtonCloses()
        {
            using (MainWindow window = Ui.Open())
            {
                NotifyPopup notify = ShowPopup(window);
                PopupWindow popup = notify.Window;
                // ButtonBounds[3] is the size grip and ButtonBounds[2] the close button.
                Point grip = Ui.Center(popup.ButtonBounds[3]);
                Ui.Mouse(popup, "Down", grip);
                // Dragging the grip by (50,30) grows the popup from 330x75 to 380x105, and
                // PopupSize follows the window.
                Ui.Mouse(popup, "Move", new Point(grip.X + 50, grip.Y + 30));
                Ui.Mouse(popup, "Up", new Point(grip.X + 50, grip.Y + 30));
                Assert.Equal(new Size(380, 105), popup.Size);
                Assert.Equal(popup.Size, notify.PopupSize);
                Ui.Click(popup, Ui.Center(popup.ButtonBounds[2]));
                // Closing disposes the window and clears notify.Window.
                Assert.True(popup.IsDisposed);
                Assert.Null(notify.Window);
            }
        }
    }
}
