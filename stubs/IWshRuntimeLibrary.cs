// Stand-in for the Windows Script Host object model (IWshRuntimeLibrary), which is a COM library
// of Windows only. It holds just the members that CreateShortcut calls; Save() writes the four
// properties as lines of text to the shortcut's path. On Windows the project file uses the real
// library and leaves this file out.
using System.IO;

namespace IWshRuntimeLibrary
{
	public interface IWshShortcut
	{
		string TargetPath { get; set; }

		string Arguments { get; set; }

		string Description { get; set; }

		string IconLocation { get; set; }

		void Save();
	}

	public class WshShell
	{
		public object CreateShortcut(string pathLink)
		{
			return new Shortcut(pathLink);
		}

		private class Shortcut : IWshShortcut
		{
			private readonly string _path;

			public Shortcut(string path)
			{
				_path = path;
			}

			public string TargetPath { get; set; }

			public string Arguments { get; set; }

			public string Description { get; set; }

			public string IconLocation { get; set; }

			public void Save()
			{
				File.WriteAllLines(_path, new[] { TargetPath, Arguments, Description, IconLocation });
			}
		}
	}
}
