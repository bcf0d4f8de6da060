/*
 * Starts the WPF application with MainWindow as its first window.
 */
using System;
using System.Windows;

namespace MeldeLin
{
    public class App : Application
    {
        /// <summary>
        /// WPF requires its UI thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // Run shows the window and blocks until the application shuts down.
            new App().Run(new MainWindow());
        }
    }
}
