/*
 * Window message hook that returns zero for every message and leaves handled unchanged.
 */
using System;

namespace MeldeLin {
    public partial class MainWindow {

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            return IntPtr.Zero;
        }
    }
}
