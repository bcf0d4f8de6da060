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
			MemoryStream result;
			try
			{
				MemoryStream memoryStream = new MemoryStream();
				List<byte> list = new List<byte>();
				int num = filenames.Count + 2;
				// The header is the file count, then the offsets of the parent folder's PIDL and of
				// each file's PIDL, 4 bytes per slot. The parent's PIDL follows at 4 * num and takes
				// 4 bytes, so for 2 files num is 4 and the first file's offset is 20.
				int num2 = 4 * (num + 1);
				memoryStream.Write(BitConverter.GetBytes(filenames.Count), 0, 4);
				memoryStream.Write(BitConverter.GetBytes(4 * num), 0, 4);
				IntPtr[] array = new IntPtr[filenames.Count];
				for (int i = 0; i < filenames.Count; i++)
				{
					array[i] = MainWindow.ILCreateFromPath((string)filenames[i]);
					if (array[i] == IntPtr.Zero)
					{
						// An unresolvable path discards the PIDL bytes gathered so far and stops
						// adding files.
						list.Clear();
						break;
					}
					int num3 = MainWindow.ILGetSize(array[i]);
					byte[] array2 = new byte[num3];
					for (int j = 0; j < num3; j++)
					{
						array2[j] = Marshal.ReadByte(array[i], j);
					}
					list.AddRange(array2);
					memoryStream.Write(BitConverter.GetBytes(num2), 0, 4);
					num2 += num3;
				}
				// The parent folder is the desktop, whose PIDL is empty: 4 zero bytes.
				memoryStream.Write(BitConverter.GetBytes(0), 0, 4);
				// The PIDL built from an empty path and the desktop PIDL are appended after the
				// file entries, where no offset points.
				IntPtr intPtr = MainWindow.ILCreateFromPath(string.Empty);
				int num4 = MainWindow.ILGetSize(intPtr);
				byte[] collection = new byte[num4];
				for (int k = 0; k < num4; k++)
				{
					collection[k] = Marshal.ReadByte(intPtr, k);
				}
				list.AddRange(collection);
				MainWindow.ILFree(intPtr);
				byte[] desktopPidl = GetDesktopPidl();
				list.AddRange(desktopPidl);
				for (int l = 0; l < array.Length; l++)
				{
					MainWindow.ILFree(array[l]);
				}
				memoryStream.Write(list.ToArray(), 0, list.Count);
				result = memoryStream;
			}
			catch(Exception ex)
            {
				result = null;
            }
			return result;
		}

		/// <summary>
		/// The desktop folder's PIDL, the root of the shell namespace, as bytes.
		/// </summary>
		public static byte[] GetDesktopPidl()
		{
			IntPtr intPtr;
			MainWindow.SHGetSpecialFolderLocation(IntPtr.Zero, 0, out intPtr);
			int num = MainWindow.ILGetSize(intPtr);
			byte[] array = new byte[num];
			for (int i = 0; i < num; i++)
			{
				array[i] = Marshal.ReadByte(intPtr, i);
			}
			MainWindow.ILFree(intPtr);
			return array;
		}

		public static void ExtractFile(string file, string name)
		{
			// Only the first entry is extracted, and an existing file at name is overwritten. An
			// archive with no entries throws.
			using (System.IO.Compression.ZipArchive zipArchive = System.IO.Compression.ZipFile.OpenRead(file))
			{
				zipArchive.Entries[0].ExtractToFile(name, true);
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
		public static void ReturnMessage(string str)
		{
			Stream stdout = Console.OpenStandardOutput();
			// UTF-8 without a BOM, so the reading process sees no leading marker bytes. Disposing
			// the writer also closes the stdout stream.
			using (StreamWriter streamWriter = new StreamWriter(stdout, new UTF8Encoding(false)))
			{
				streamWriter.AutoFlush = true;
				streamWriter.WriteLine(str);
			}
		}
	}
}
