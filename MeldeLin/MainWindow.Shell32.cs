/*
 * Declares shell32 entry points that turn paths into PIDLs, measure and free them, get the desktop
 * folder's PIDL, open the properties dialog for several files and run file operations, plus the
 * enums and struct that SHFileOperation reads. A PIDL from ILCreateFromPath or
 * SHGetSpecialFolderLocation is native memory that the caller copies using its ILGetSize byte
 * count and then releases with ILFree.
 */
using System;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Windows;
using IWshRuntimeLibrary;

namespace MeldeLin
{
	public partial class MainWindow
	{
		[DllImport("shell32.dll", EntryPoint = "SHMultiFileProperties")]
		public static extern IntPtr SHMultiFileProperties(System.Runtime.InteropServices.ComTypes.IDataObject pdtobj, int dwFlags);

		[DllImport("shell32.dll", CharSet = CharSet.Auto, EntryPoint = "ILCreateFromPath")]
		public static extern IntPtr ILCreateFromPath(string path);

		[DllImport("shell32.dll", EntryPoint = "ILGetSize")]
		public static extern int ILGetSize(IntPtr pidl);

		[DllImport("shell32.dll", EntryPoint = "ILFree")]
		public static extern void ILFree(IntPtr pidl);

		// nFolder 0 is CSIDL_DESKTOP.
		[DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderLocation")]
		public static extern int SHGetSpecialFolderLocation(IntPtr hwndOwner, int nFolder, out IntPtr ppidl);

		/// <summary>
		/// With CharSet.Unicode, the LPTStr fields of SHFILEOPSTRUCT are marshaled as UTF-16
		/// strings.
		/// </summary>
		[DllImport("shell32.dll", CharSet = CharSet.Unicode, EntryPoint = "SHFileOperation")]
		public static extern int SHFileOperation(ref MainWindow.SHFILEOPSTRUCT lpFileOp);

		public enum WFUNC
		{
			/// <summary>
			/// The later members take 2, 3 and 4 by implicit increment.
			/// </summary>
			FO_MOVE = 1,
			FO_COPY,
			FO_DELETE,
			FO_RENAME
		}

		/// <summary>
		/// Each value is a single bit, so flags are combined with bitwise OR.
		/// </summary>
		public enum FILEOP_FLAGS
		{
			FOF_MULTIDESTFILES = 1,
			FOF_CONFIRMMOUSE = 2,
			FOF_SILENT = 4,
			FOF_RENAMEONCOLLISION = 8,
			FOF_NOCONFIRMATION = 16,
			FOF_WANTMAPPINGHANDLE = 32,
			FOF_ALLOWUNDO = 64,
			FOF_FILESONLY = 128,
			FOF_SIMPLEPROGRESS = 256,
			FOF_NOCONFIRMMKDIR = 512,
			FOF_NOERRORUI = 1024,
			FOF_NOCOPYSECURITYATTRIBS = 2048,
			FOF_NORECURSION = 4096
		}

		public struct SHFILEOPSTRUCT
		{
			public IntPtr hwnd;

			public MainWindow.WFUNC wFunc;

			/// <summary>
			/// The shell reads pFrom as a list ended by two null characters, so even a single path
			/// needs an extra '\0' at its end.
			/// </summary>
			[MarshalAs(UnmanagedType.LPTStr)]
			public string pFrom;

			[MarshalAs(UnmanagedType.LPTStr)]
			public string pTo;

			public MainWindow.FILEOP_FLAGS fFlags;

			public bool fAnyOperationsAborted;

			public IntPtr hNameMappings;

			public string lpszProgressTitle;
		}
	}
}
