/*
 * Main WPF window that attaches a message hook once its native handle exists. ShowFileProperties
 * resolves each path to a PIDL, packs the paths into a shell ID list with CreateShellIDList, and
 * passes it in a data object to SHMultiFileProperties to open one properties dialog for all the
 * files.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Interop;
using IWshRuntimeLibrary;

namespace MeldeLin
{
    public partial class MainWindow : Window
    {
        private int _screenDPI = 0;
        private bool _isClosing = false;

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The HWND only exists from this point, so the hook cannot be added in the constructor.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            var helper = new WindowInteropHelper(this);
            var source = HwndSource.FromHwnd(helper.Handle);
            source.AddHook(new HwndSourceHook(WndProc));
        }

        #region Utility Functions

        // Hàm Thuộc tính (SHMultiFileProperties)
        public void ShowFileProperties(string[] paths)
        {
            IntPtr[] pidlArray = new IntPtr[paths.Length];
            // The PIDLs from the loop are freed in the finally block even if a path cannot be
            // resolved, or building the data object or opening the dialog throws.
            try
            {
                for (int i = 0; i < paths.Length; i++)
                {
                    pidlArray[i] = ILCreateFromPath(paths[i]);
                    // One unresolvable path cancels the dialog, and slots not yet filled stay
                    // IntPtr.Zero when the finally block frees them.
                    if (pidlArray[i] == IntPtr.Zero) return;
                }

                System.Collections.Specialized.StringCollection fileList = new System.Collections.Specialized.StringCollection();
                fileList.AddRange(paths);

                DataObject dataObject = new DataObject();
                // SHMultiFileProperties reads the files from the data object in the "Shell IDList
                // Array" format.
                dataObject.SetData("Shell IDList Array", CreateShellIDList(fileList), true);

                SHMultiFileProperties(dataObject, 0);
            }
            finally
            {
                foreach (IntPtr pidl in pidlArray)
                {
                    ILFree(pidl);
                }
            }
        }
        #endregion
    }
}
