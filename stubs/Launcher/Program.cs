// STAND-IN for launcher.exe, the front of the standalone-EXE export. The editor copies it to the
// export file name and SEExecutableFile appends the show's files to it. When run, this stand-in
// reads that archive from its own file, extracts it to <temp>/<exe name>.show/ and starts
// "se.exe data.sef" from there, waiting for it and returning its exit code.
//
// Archive layout (SEExecutableFile): after the launcher's own bytes, per file:
//   string "{SE_EXECUTABLE_FILE}", string name, Int32 size, size bytes
// where a string is an Int32 character count followed by the characters in UTF-8 (BinaryWriter
// default encoding); then the trailer: Int32 offset of the first entry, Int32 entry count.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Stubs.Launcher
{
	/// <summary>
	/// Reads the archive that SEExecutableFile appends.
	/// </summary>
	public static class Archive
	{
		private const string TAG = "{SE_EXECUTABLE_FILE}";

		//----------------------------------------------------------------------
		/// <summary>
		/// Extracts every entry of the archive at the end of file into folder; entry names with
		/// backslashes or a leading separator become relative paths. Returns the entry names in
		/// archive order.
		/// </summary>
		public static List<string> Extract(string file, string folder)
		{
			List<string> names = new List<string>();
			using (BinaryReader br = new BinaryReader(File.OpenRead(file)))
			{
				br.BaseStream.Seek(-8, SeekOrigin.End);
				int start = br.ReadInt32();
				int count = br.ReadInt32();
				br.BaseStream.Seek(start, SeekOrigin.Begin);

				for (int i = 0; i < count; i++)
				{
					if (ReadString(br) != TAG)
						throw new InvalidDataException("bad entry " + i + " in " + file);
					string name = ReadString(br);
					int size = br.ReadInt32();
					string path = Path.Combine(folder, name.Replace('\\', '/').TrimStart('/'));
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					File.WriteAllBytes(path, br.ReadBytes(size));
					names.Add(name);
				}
			}
			return names;
		}

		//----------------------------------------------------------------------
		private static string ReadString(BinaryReader br)
		{
			int n = br.ReadInt32();
			return new string(br.ReadChars(n));
		}
	}

	/// <summary>
	/// Entry point of the stand-in launcher.
	/// </summary>
	internal static class Program
	{
		//----------------------------------------------------------------------
		private static int Main(string[] args)
		{
			string self = Assembly.GetEntryAssembly().Location;
			string folder = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(self) + ".show");
			try
			{
				if (Directory.Exists(folder))
					Directory.Delete(folder, true);
				List<string> names = Archive.Extract(self, folder);
				Console.WriteLine("launcher stand-in: extracted " + names.Count + " files to " + folder);

				ProcessStartInfo info = new ProcessStartInfo(Path.Combine(folder, "se.exe"), "data.sef");
				info.WorkingDirectory = folder;
				info.UseShellExecute = false;
				using (Process p = Process.Start(info))
				{
					p.WaitForExit();
					return p.ExitCode;
				}
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("launcher stand-in: error: " + ex.Message);
				return 1;
			}
		}
	}
}
