// STAND-IN for ISCC.exe, Inno Setup's command-line compiler, which the editor runs as
// inno/ISCC.exe "<tmp_exp>/setup.iss" for the installer and screensaver exports. It is not an
// installer builder: it reads the script's [Setup] OutputDir and OutputBaseFilename and its [Files]
// entries (Source, a file or a * mask, Excludes, DestDir, Flags recursesubdirs) as src/inno/*.iss
// write them, and writes OutputDir/OutputBaseFilename.exe as a zip archive holding each file under
// "<DestDir>/<name>", e.g. "{app}/se.exe". Exit code 0 on success, 2 on a compile error.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;

namespace Stubs.Iscc
{
	/// <summary>
	/// Entry point of the stand-in compiler.
	/// </summary>
	internal static class Program
	{
		//----------------------------------------------------------------------
		private static int Main(string[] args)
		{
			try
			{
				string output = Compile(Fix(args[0]));
				Console.WriteLine("Successful compile. Resulting Setup program filename is:");
				Console.WriteLine(output);
				return 0;
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("Error: " + ex.Message);
				Console.WriteLine("Compile aborted.");
				return 2;
			}
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Script paths use backslashes; they become '/' where that is the separator.
		/// </summary>
		private static string Fix(string path)
		{
			return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Reads the script and writes the archive; returns the output file name.
		/// </summary>
		private static string Compile(string script)
		{
			string scriptDir = Path.GetDirectoryName(Path.GetFullPath(script));
			string section = "";
			string outputDir = "";
			string baseName = "";
			// Archive name -> source file.
			Dictionary<string, string> files = new Dictionary<string, string>();

			foreach (string raw in File.ReadAllLines(script))
			{
				string line = raw.Trim();
				if (line == "" || line.StartsWith(";"))
					continue;
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					section = line.ToLowerInvariant();
					continue;
				}
				if (section == "[setup]")
				{
					int eq = line.IndexOf('=');
					string key = line.Substring(0, eq).Trim().ToLowerInvariant();
					string value = line.Substring(eq + 1).Trim().Trim('"');
					if (key == "outputdir")
						outputDir = value;
					else if (key == "outputbasefilename")
						baseName = value;
				}
				else if (section == "[files]")
				{
					AddFiles(line, scriptDir, files);
				}
			}

			string output = Path.Combine(Path.Combine(scriptDir, Fix(outputDir)), baseName + ".exe");
			Directory.CreateDirectory(Path.GetDirectoryName(output));
			using (FileStream fs = File.Create(output))
			using (ZipArchive zip = new ZipArchive(fs, ZipArchiveMode.Create))
			{
				foreach (KeyValuePair<string, string> f in files)
				{
					using (Stream entry = zip.CreateEntry(f.Key).Open())
					using (FileStream src = File.OpenRead(f.Value))
						src.CopyTo(entry);
				}
			}
			return output;
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// One [Files] line: Name: "value"; Name: value; ...
		/// </summary>
		private static void AddFiles(string line, string scriptDir, Dictionary<string, string> files)
		{
			Dictionary<string, string> p = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(line, "(\\w+)\\s*:\\s*(\"([^\"]*)\"|[^;]*)"))
				p[m.Groups[1].Value.ToLowerInvariant()] = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[2].Value.Trim();

			string source = Path.Combine(scriptDir, Fix(p["source"]));
			string destDir = p["destdir"];
			bool recurse = p["flags"].Contains("recursesubdirs");
			List<Regex> excludes = new List<Regex>();
			if (p.ContainsKey("excludes"))
				foreach (string e in p["excludes"].Split(','))
					excludes.Add(Wildcard(e.Trim()));

			string mask = Path.GetFileName(source);
			if (mask.IndexOf('*') < 0)
			{
				files[destDir + "/" + mask] = source;
				return;
			}

			string dir = Path.GetDirectoryName(source);
			foreach (string file in Directory.GetFiles(dir, mask, recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
			{
				string rel = file.Substring(dir.Length).Replace('\\', '/').TrimStart('/');
				bool skip = false;
				foreach (Regex e in excludes)
					if (e.IsMatch(Path.GetFileName(file)))
						skip = true;
				if (!skip)
					files[destDir + "/" + rel] = file;
			}
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// An Excludes item, a file name with * wildcards.
		/// </summary>
		private static Regex Wildcard(string pattern)
		{
			return new Regex("^" + Regex.Escape(pattern).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase);
		}
	}
}
