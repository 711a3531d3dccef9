/*
 * Checks the state MainWindow starts in, which the other tests rely on. It should show four panes
 * in the order Home, Tools, Settings, About, with Home selected and its tree view shown. The first
 * property grid should edit the navigation control and the second a NotifyPopup.
 */
using System.Linq;
using System.Windows.Forms;
using BitLaboratory.Windows.NavigationPanes;
using Xunit;

namespace NavigationPanes.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithFourPanesAndHomeSelected()
        {
            using (MainWindow window = Ui.Open())
            {
                NavigationPaneControl control = Ui.Find<NavigationPaneControl>(window, "_control");
                Assert.Equal(new[] { "Home", "Tools", "Settings", "About" }, control.NavigationPanes.Select(p => p.ToString()));
                Assert.Equal(0, control.SelectedIndex);
                Assert.True(Ui.Find<TreeView>(window, "_treeView").Visible);
                Assert.Same(control, Ui.Find<PropertyGrid>(window, "_propertyNavigation").SelectedObject);
                Assert.IsType<NotifyPopup>(Ui.Find<PropertyGrid>(window, "_notifyPropertyNavigation").SelectedObject);
            }
        }
    }
}
