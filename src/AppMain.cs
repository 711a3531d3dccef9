/*
 * Starts the application, enabling visual styles and running MainWindow as the main form until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace NavigationPanes
{
    public class AppMain
    {
        [STAThread]
        private static void Main() { 
            Application.EnableVisualStyles();
            Application.DoEvents();
			Application.Run(new MainWindow());
        }
    }
}
