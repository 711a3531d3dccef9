/*
 * Checks how NavigationContainer and NavigationPaneHeader paint and lay out their contents. Each
 * test opens MainWindow through Ui, changes header colours, sizes or themes, and reads single
 * pixels from the bitmap that Ui.Draw returns. Every assertion samples a fixed point, so any
 * change to header height, border width or band drawing moves what these points hit.
 */
using System.Drawing;
using System.Windows.Forms;
using BitLaboratory.Windows.NavigationPanes;
using BitLaboratory.Windows.NavigationPanes.Themes;
using Xunit;

namespace NavigationPanes.Tests
{
    public class ContainerTests
    {
        [Fact]
        public void ContainerPaintsHeaderAndBorderAndLaysChildrenInside()
        {
            using (MainWindow window = Ui.Open())
            {
                NavigationContainer container = Ui.Find<NavigationContainer>(window, "_container");
                // The grid fills the container inside a 1-pixel border and under a 24-pixel
                // header: x=1, y=24+1=25, width Width-2, and height Height-24-2=Height-26.
                Assert.Equal(new Rectangle(1, 25, container.Width - 2, container.Height - 26), Ui.Find<PropertyGrid>(window, "_propertyNavigation").Bounds);
                // Both gradient ends are set to one colour so the header is a solid fill and any
                // header pixel can be compared exactly with Red.
                container.HeaderGradient.EndColor = container.HeaderGradient.StartColor = Color.Red;
                using (Bitmap bitmap = Ui.Draw(container))
                {
                    // The leftmost column at mid-height falls on the border, which is expected to
                    // be DarkGray.
                    Assert.Equal(Color.DarkGray.ToArgb(), bitmap.GetPixel(0, container.Height / 2).ToArgb());
                    // Point (Width-5, 12) lies inside the 24-pixel header band and clear of the
                    // border.
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(container.Width - 5, 12).ToArgb());
                }
                container.HeaderHeight = 40;
                container.BorderWidth = 3;
                // With header 40 and border 3 the same rule gives x=3, y=40+3=43, width Width-6,
                // and height Height-40-6=Height-46.
                Assert.Equal(new Rectangle(3, 43, container.Width - 6, container.Height - 46), Ui.Find<PropertyGrid>(window, "_propertyNavigation").Bounds);
            }
        }

        [Fact]
        public void HeaderPaintsBandLinesAndOutline()
        {
            using (MainWindow window = Ui.Open())
            {
                // Selecting pane 1 shows the header, as SidebarTests also asserts, so it can be
                // drawn.
                Ui.Find<NavigationPaneControl>(window, "_control").SelectedIndex = 1;
                NavigationPaneHeader header = Ui.Find<NavigationPaneHeader>(window, "_navigationPaneHeader");
                // With themes off, the header draws with the set gradient and system colours,
                // which the pixel checks below expect.
                header.UsingThemes = UsingThemes.None;
                header.HeaderGradient.EndColor = header.HeaderGradient.StartColor = Color.Red;
                using (Bitmap bitmap = Ui.Draw(header))
                {
                    // Rows 0, 9 and 18 near the right edge sample the top line, the gradient band
                    // and the bottom line of the header.
                    Assert.Equal(SystemColors.ControlLight.ToArgb(), bitmap.GetPixel(header.Width - 5, 0).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(header.Width - 5, 9).ToArgb());
                    Assert.Equal(SystemColors.ControlDark.ToArgb(), bitmap.GetPixel(header.Width - 5, 18).ToArgb());
                    // Row 60 lies below the band: column 0 is the ControlDark outline and the
                    // middle column is the Window-coloured body.
                    Assert.Equal(SystemColors.ControlDark.ToArgb(), bitmap.GetPixel(0, 60).ToArgb());
                    Assert.Equal(SystemColors.Window.ToArgb(), bitmap.GetPixel(header.Width / 2, 60).ToArgb());
                }
                header.UsingThemes = UsingThemes.XP;
                using (Bitmap bitmap = Ui.Draw(header))
                {
                    // With XP theming the band no longer shows the Red gradient, so the test only
                    // checks that it differs.
                    Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(header.Width - 5, 9).ToArgb());
                }
            }
        }
    }
}
