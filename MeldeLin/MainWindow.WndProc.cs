using System;
using Dispatcher = System.Windows.Threading.Dispatcher;
#pragma warning disable 160, 219, 414, 649, 1591, 1711, 1998, CS0234, CS0612, CS0436

namespace MeldeLin {
    public partial class MainWindow {

        /// <summary>
        /// Hook for window messages. It leaves handled false and returns zero, so WPF processes
        /// every message normally.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            return IntPtr.Zero;
        }
    }
}
