using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using IWshRuntimeLibrary;

namespace MeldeLin
{
	public partial class MainWindow
	{
		/// <summary>
		/// Builds the stream for the "Shell IDList Array" format: a count, then offsets, then the
		/// PIDL bytes. Returns null if anything throws.
		/// </summary>
		public MemoryStream CreateShellIDList(StringCollection filenames)
		{
			try
			{
				MemoryStream memoryStream = new MemoryStream();
				List<byte> pidlData = new List<byte>();
				int headerSlots = filenames.Count + 2;
				// The header is the file count, then the offsets of the parent folder's PIDL and of
				// each file's PIDL, 4 bytes per slot. The parent's PIDL follows at 4 * headerSlots and
				// takes 4 bytes, so for 2 files headerSlots is 4 and the first file's offset is 20.
				int offset = 4 * (headerSlots + 1);
				memoryStream.Write(BitConverter.GetBytes(filenames.Count), 0, 4);
				memoryStream.Write(BitConverter.GetBytes(4 * headerSlots), 0, 4);
				IntPtr[] pidls = new IntPtr[filenames.Count];
				for (int i = 0; i < filenames.Count; i++)
				{
					pidls[i] = MainWindow.ILCreateFromPath(filenames[i]);
					if (pidls[i] == IntPtr.Zero)
					{
						// An unresolvable path discards the PIDL bytes gathered so far and stops
						// adding files.
						pidlData.Clear();
						break;
					}
					int pidlSize = MainWindow.ILGetSize(pidls[i]);
					byte[] pidlBytes = new byte[pidlSize];
					for (int j = 0; j < pidlSize; j++)
					{
						pidlBytes[j] = Marshal.ReadByte(pidls[i], j);
					}
					pidlData.AddRange(pidlBytes);
					memoryStream.Write(BitConverter.GetBytes(offset), 0, 4);
					offset += pidlSize;
				}
				// The parent folder is the desktop, whose PIDL is empty: 4 zero bytes.
				memoryStream.Write(BitConverter.GetBytes(0), 0, 4);
				// The PIDL built from an empty path and the desktop PIDL are appended after the
				// file entries, where no offset points.
				IntPtr emptyPathPidl = MainWindow.ILCreateFromPath(string.Empty);
				int emptyPathPidlSize = MainWindow.ILGetSize(emptyPathPidl);
				byte[] emptyPathPidlBytes = new byte[emptyPathPidlSize];
				for (int k = 0; k < emptyPathPidlSize; k++)
				{
					emptyPathPidlBytes[k] = Marshal.ReadByte(emptyPathPidl, k);
				}
				pidlData.AddRange(emptyPathPidlBytes);
				MainWindow.ILFree(emptyPathPidl);
				byte[] desktopPidl = GetDesktopPidl();
				pidlData.AddRange(desktopPidl);
				for (int l = 0; l < pidls.Length; l++)
				{
					MainWindow.ILFree(pidls[l]);
				}
				memoryStream.Write(pidlData.ToArray(), 0, pidlData.Count);
				return memoryStream;
			}
			catch(Exception)
            {
				return null;
            }
		}

		/// <summary>
		/// The desktop folder's PIDL, the root of the shell namespace, as bytes.
		/// </summary>
		public static byte[] GetDesktopPidl()
		{
			IntPtr pidl;
			MainWindow.SHGetSpecialFolderLocation(IntPtr.Zero, 0, out pidl);
			int size = MainWindow.ILGetSize(pidl);
			byte[] bytes = new byte[size];
			for (int i = 0; i < size; i++)
			{
				bytes[i] = Marshal.ReadByte(pidl, i);
			}
			MainWindow.ILFree(pidl);
			return bytes;
		}

		public static void ExtractFile(string zipPath, string destinationPath)
		{
			// Only the first entry is extracted, and an existing file at destinationPath is
			// overwritten. An archive with no entries throws.
			using (ZipArchive zipArchive = ZipFile.OpenRead(zipPath))
			{
				zipArchive.Entries[0].ExtractToFile(destinationPath, true);
			}
		}

		public static void CreateShortcut(string shortcutPath, string targetPath, string arguments = "", string description = null, string iconLocation = null)
		{
			// The shortcut is written to disk only by Save(). Empty optional arguments leave those
			// shortcut properties unset.
			IWshShortcut wshShortcut = (IWshShortcut)new WshShell().CreateShortcut(shortcutPath);
			wshShortcut.TargetPath = targetPath;
			if (!string.IsNullOrEmpty(arguments))
			{
				wshShortcut.Arguments = arguments;
			}
			if (!string.IsNullOrEmpty(description))
			{
				wshShortcut.Description = description;
			}
			if (!string.IsNullOrEmpty(iconLocation))
			{
				wshShortcut.IconLocation = iconLocation;
			}
			wshShortcut.Save();
		}
		public static void ReturnMessage(string message)
		{
			Stream stdout = Console.OpenStandardOutput();
			// UTF-8 without a BOM, so the reading process sees no leading marker bytes. Disposing
			// the writer also closes the stdout stream.
			using (StreamWriter streamWriter = new StreamWriter(stdout, new UTF8Encoding(false)))
			{
				streamWriter.AutoFlush = true;
				streamWriter.WriteLine(message);
			}
		}
	}
}
