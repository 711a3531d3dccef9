/*
 * Drives the PanesTrayOptions dialog modally over the main window's NavigationPaneControl. Each
 * test edits the dialog's CheckedListBox and buttons, then closes it with OK, Cancel or after
 * Reset. It then checks the pane order and which panes show as large buttons or tray icons.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BitLaboratory.Windows.NavigationPanes;
using Xunit;

namespace NavigationPanes.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Shows the dialog owned by control and, once it is up, runs edit on the dialog and its
        /// _panesList, then clicks the button named close. Ui.Modal returns only after the dialog
        /// closes, so assertions after Edit see the applied result.
        /// </summary>
        private static void Edit(NavigationPaneControl control, Action<Form, CheckedListBox> edit, string close)
        {
            using (PanesTrayOptions options = new PanesTrayOptions())
            {
                Ui.Modal(() => options.ShowDialog(control), dialog =>
                {
                    edit(dialog, Ui.Find<CheckedListBox>(dialog, "_panesList"));
                    Ui.Find<Button>(dialog, close).PerformClick();
                });
            }
        }

        private static string Shown(NavigationPaneControl control)
        {
            // Lists the shown panes in order, large buttons first and then tray icons; an
            // unchecked pane appears in neither list.
            return string.Join(",", control.Buttons.Concat(control.TrayIcons).Select(b => b.Value.ToString()));
        }

        [Fact]
        public void OkAppliesTheOrderAndHidesUncheckedPanes()
        {
            using (MainWindow window = Ui.Open())
            {
                NavigationPaneControl control = Ui.Find<NavigationPaneControl>(window, "_control");
                Edit(control, (dialog, list) =>
                {
                    list.SelectedIndex = 0;
                    // Move Up is disabled while the top item is selected.
                    Assert.False(Ui.Find<Button>(dialog, "_moveUp").Enabled);
                    list.SetItemChecked(2, false);
                    list.SelectedIndex = 2;
                    // Settings (index 2) is unchecked and selected. Up moves it to 1, Down back to
                    // 2, and Up to 1 again, so the order becomes Home,Settings,Tools,About with
                    // Settings hidden.
                    Ui.Find<Button>(dialog, "_moveUp").PerformClick();
                    Ui.Find<Button>(dialog, "_moveDown").PerformClick();
                    Ui.Find<Button>(dialog, "_moveUp").PerformClick();
                }, "_ok");
                Assert.Equal("Home,Settings,Tools,About", string.Join(",", control.NavigationPanes));
                Assert.Equal("Home,Tools,About", Shown(control));
            }
        }

        [Fact]
        public void ResetAndCancelLeaveTheSidebar()
        {
            using (MainWindow window = Ui.Open())
            {
                NavigationPaneControl control = Ui.Find<NavigationPaneControl>(window, "_control");
                Edit(control, (dialog, list) =>
                {
                    list.SetItemChecked(0, false);
                    list.SelectedIndex = 0;
                    Ui.Find<Button>(dialog, "_moveDown").PerformClick();
                    // Reset undoes both the uncheck and the move, restoring the original order
                    // with all four items checked; OK then applies that.
                    Ui.Find<Button>(dialog, "_reset").PerformClick();
                    Assert.Equal("Home,Tools,Settings,About", string.Join(",", list.Items.Cast<object>()));
                    Assert.Equal(4, list.CheckedItems.Count);
                }, "_ok");
                // Cancel discards the uncheck of item 1, so all four panes stay shown.
                Edit(control, (dialog, list) => list.SetItemChecked(1, false), "_cancel");
                Assert.Equal("Home,Tools,Settings,About", Shown(control));
            }
        }
    }
}
