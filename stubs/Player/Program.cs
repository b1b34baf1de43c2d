// STAND-IN for se.exe, the slideshow player and renderer that the editor starts. The real player
// is an outside program; this one only reads the SE-FILE that SEFile.Save writes and does what
// lets the editor's jobs run:
//   <file> [-w|-1|-2]            play: reports the mode and what the file holds (stdout and <file>.player.log)
//   <file> {W} [fps] #hwnd@ -e|-l  export: writes tmp_exp/output_<n>.jpg|.png, one plain frame per
//                                 1/fps of the show's total time
//   "<file>" -r | -m             talk-over / music sync: writes ms_speakover.dat (Int32 ms per slide)
//                                 beside the file, and for -r a short silent speak.mp3 (ffmpeg)
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Stubs.Player
{
	/// <summary>
	/// The parts of an SE-FILE the stand-in uses.
	/// </summary>
	internal class ShowFile
	{
		public class Slide
		{
			public int ID, BackgroundID, EndTransitionID, Duration;
			public bool TimeTransition;
		}

		public float Ratio;
		public List<Slide> Slides = new List<Slide>();
		public Dictionary<int, string> Backgrounds = new Dictionary<int, string>();
		public Dictionary<int, int> TransitionDurations = new Dictionary<int, int>();
		public List<string> Musics = new List<string>();
		public int Objects;

		//----------------------------------------------------------------------
		/// <summary>
		/// Reads the header and then the chunks by tag until the end, as SEFile.Open does, in the
		/// layout of the version (10) that SEFile writes. The header counts are those of the whole
		/// document, so the chunks are what was handed over.
		/// </summary>
		public static ShowFile Read(string filename)
		{
			ShowFile f = new ShowFile();
			using (BinaryReader br = new BinaryReader(File.OpenRead(filename)))
			{
				if (ReadString(br) != "SE-FILE")
					throw new InvalidDataException("not an SE-FILE: " + filename);
				br.ReadInt32();							// version
				br.ReadInt32();							// loop
				br.ReadInt32();							// wait space at start
				f.Ratio = br.ReadInt32() / 1000f;
				for (int i = 0; i < 5; i++) br.ReadInt32();	// document counts
				ReadString(br);							// machine name

				while (br.BaseStream.Position < br.BaseStream.Length)
				{
					string tag = ReadString(br);
					if (tag == "[MUSIC]")
					{
						br.ReadInt32(); br.ReadInt32();		// id, version
						string name = ReadString(br);
						int mode = br.ReadInt32();
						br.ReadInt32();						// enabled
						int start = br.ReadInt32();
						f.Musics.Add(name + " @" + start + ", mode " + mode + ", slide " + br.ReadInt32()
							+ ", fade in " + br.ReadInt32() + ", fade out " + br.ReadInt32());
					}
					else if (tag == "[OBJECT]")
					{
						br.ReadInt32(); ReadString(br);			// id, name
						for (int i = 0; i < 7; i++) br.ReadInt32();	// slide, type, version, offset, duration, in, out
						ReadString(br);							// parameters
						for (int i = 0; i < 7; i++) br.ReadInt32();	// scale, x, y, anim, z-order, angle, has sound
						for (int i = 0; i < 3 * 11 + 1; i++) br.ReadInt32();	// three effects, click target
						ReadString(br);							// click url
						f.Objects++;
					}
					else if (tag == "[BACKGROUND]")
					{
						int id = br.ReadInt32();
						br.ReadInt32(); br.ReadInt32();		// type, version
						br.ReadInt32();						// has sound
						f.Backgrounds[id] = ReadString(br);
					}
					else if (tag == "[TRANSITION]")
					{
						int id = br.ReadInt32();
						br.ReadInt32(); br.ReadInt32();		// type, version
						ReadString(br);						// parameters
						f.TransitionDurations[id] = br.ReadInt32();
						br.ReadInt32();						// is start
					}
					else if (tag == "[SLIDE]")
					{
						Slide s = new Slide();
						s.ID = br.ReadInt32();
						ReadString(br); ReadString(br);		// name, icon
						s.BackgroundID = br.ReadInt32();
						br.ReadInt32();						// start transition
						s.EndTransitionID = br.ReadInt32();
						s.Duration = br.ReadInt32();
						s.TimeTransition = br.ReadInt32() != 0;
						br.ReadInt32();						// key transition
						f.Slides.Add(s);
					}
					else
						throw new InvalidDataException("unknown chunk: " + tag);
				}
			}
			return f;
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Int32 length, then one byte per character.
		/// </summary>
		private static string ReadString(BinaryReader br)
		{
			return Encoding.GetEncoding("iso-8859-1").GetString(br.ReadBytes(br.ReadInt32()));
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Same sum as SEFile.getTotalTime: slide and end transition durations, 0 as soon as a
		/// slide is not time-driven.
		/// </summary>
		public int TotalTime
		{
			get
			{
				int time = 0;
				foreach (Slide s in Slides)
				{
					if (!s.TimeTransition)
						return 0;
					time += s.Duration + TransitionDuration(s);
				}
				return time;
			}
		}

		public int TransitionDuration(Slide s)
		{
			int d;
			return TransitionDurations.TryGetValue(s.EndTransitionID, out d) ? d : 0;
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Same values as SEFile.RealRatio; automatic (-1) is taken as 4/3, its lowest value.
		/// </summary>
		public float RealRatio
		{
			get
			{
				if (Ratio > 0) return Ratio;
				if (Ratio == -3) return 1.6f;
				if (Ratio == -4) return 16f / 9f;
				return 4f / 3f;
			}
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Backgrounds whose parameters start with R, G, B (the basic colour background) give that
		/// colour; any other gives black.
		/// </summary>
		public Color BackColor(Slide s)
		{
			string p;
			if (Backgrounds.TryGetValue(s.BackgroundID, out p))
			{
				string[] v = p.Split(new string[] { "<][>" }, StringSplitOptions.None);
				int r, g, b;
				if (v.Length > 3 && int.TryParse(v[0], out r) && int.TryParse(v[1], out g) && int.TryParse(v[2], out b)
					&& r >= 0 && r < 256 && g >= 0 && g < 256 && b >= 0 && b < 256)
					return Color.FromArgb(r, g, b);
			}
			return Color.Black;
		}
	}

	/// <summary>
	/// Entry point of the stand-in player.
	/// </summary>
	internal static class Program
	{
		//----------------------------------------------------------------------
		private static int Main(string[] args)
		{
			// The editor passes the file unquoted for play and export, so a path with spaces comes
			// in several pieces: the line is joined and the switches are taken off its end.
			string line = string.Join(" ", args).Trim();
			string mode = "";
			Match m = Regex.Match(line, @"\s(-[wl12emr])$");
			if (m.Success)
			{
				mode = m.Groups[1].Value;
				line = line.Substring(0, m.Index).Trim();
			}
			int width = 0;
			string fps = "";
			m = Regex.Match(line, @"\s\{(\d+)\}\s*\[([^\]]*)\]\s*#[^@]*@$");
			if (m.Success)
			{
				width = int.Parse(m.Groups[1].Value);
				fps = m.Groups[2].Value;
				line = line.Substring(0, m.Index).Trim();
			}
			string file = line.Trim('"');
			if (Path.DirectorySeparatorChar == '/')
				file = file.Replace('\\', '/');
			file = Path.GetFullPath(file);

			ShowFile show;
			try
			{
				show = ShowFile.Read(file);
			}
			catch (Exception ex)
			{
				Report(file, "se.exe stand-in: error: " + ex.Message);
				return 1;
			}

			try
			{
				if (mode == "-e" || mode == "-l")
					return Export(file, show, width, fps, mode == "-l");
				if (mode == "-r" || mode == "-m")
					return Record(file, show, mode == "-r");
				return Play(file, show, mode);
			}
			catch (Exception ex)
			{
				Report(file, "se.exe stand-in: error: " + ex.Message);
				return 1;
			}
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Writes the text to standard output and to &lt;file&gt;.player.log (replaced on each run).
		/// </summary>
		private static void Report(string file, string text)
		{
			Console.WriteLine(text);
			try
			{
				File.WriteAllText(file + ".player.log", text + Environment.NewLine);
			}
			catch (Exception)
			{
			}
		}

		//----------------------------------------------------------------------
		private static int Play(string file, ShowFile show, string mode)
		{
			string modeName = mode == "-w" ? "windowed" : mode == "-1" ? "fullscreen" : mode == "-2" ? "second screen" : "hardware fullscreen";
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("se.exe stand-in: play " + file);
			sb.AppendLine("mode: " + (mode == "" ? "(none)" : mode) + " " + modeName);
			sb.AppendLine("slides: " + show.Slides.Count);
			sb.AppendLine("objects: " + show.Objects);
			sb.AppendLine("musics: " + show.Musics.Count);
			sb.AppendLine("total time: " + show.TotalTime);
			foreach (ShowFile.Slide s in show.Slides)
				sb.AppendLine("slide " + s.ID + ": " + s.Duration + " ms");
			foreach (string music in show.Musics)
				sb.AppendLine("music: " + music);
			Report(file, sb.ToString().TrimEnd());
			return 0;
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Writes (int)(total * fps / 1000) frames, as ExportRunCtrl counts them, into tmp_exp beside
		/// the file's folder. Frame n shows the slide playing at n / fps seconds.
		/// </summary>
		private static int Export(string file, ShowFile show, int width, string fpsText, bool png)
		{
			float fps = float.Parse(fpsText.Replace(',', '.'), CultureInfo.InvariantCulture);
			int height = (int)Math.Round(width / show.RealRatio / 2) * 2;
			int total = show.TotalTime;
			int nFrames = (int)(total * fps / 1000.0f);

			string outDir = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(file)), "tmp_exp");
			Directory.CreateDirectory(outDir);

			// One encoded picture per slide, written again for each of its frames.
			Dictionary<int, byte[]> pictures = new Dictionary<int, byte[]>();
			for (int n = 0; n < nFrames; n++)
			{
				double t = n * 1000.0 / fps;
				int index = 0;
				double end = 0;
				for (; index < show.Slides.Count - 1; index++)
				{
					end += Math.Max(0, show.Slides[index].Duration + show.TransitionDuration(show.Slides[index]));
					if (t < end)
						break;
				}
				byte[] data;
				if (!pictures.TryGetValue(index, out data))
				{
					using (Bitmap bmp = new Bitmap(width, height))
					using (Graphics g = Graphics.FromImage(bmp))
					using (MemoryStream ms = new MemoryStream())
					{
						g.Clear(show.BackColor(show.Slides[index]));
						bmp.Save(ms, png ? ImageFormat.Png : ImageFormat.Jpeg);
						data = ms.ToArray();
					}
					pictures[index] = data;
				}
				File.WriteAllBytes(Path.Combine(outDir, "output_" + n + (png ? ".png" : ".jpg")), data);
			}
			Report(file, "se.exe stand-in: export " + (png ? "-l" : "-e") + " " + width + "x" + height + " at " + fpsText
				+ " fps, total time: " + total + ", frames: " + nFrames + " in " + outDir);
			return 0;
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Writes ms_speakover.dat beside the file: each slide's own duration as an Int32. For a
		/// talk-over (-r) also a one-second silent speak.mp3.
		/// </summary>
		private static int Record(string file, ShowFile show, bool talkOver)
		{
			string dir = Path.GetDirectoryName(file);
			using (BinaryWriter bw = new BinaryWriter(File.Create(Path.Combine(dir, "ms_speakover.dat"))))
			{
				foreach (ShowFile.Slide s in show.Slides)
					bw.Write(s.Duration);
			}

			if (talkOver)
			{
				// ffmpeg stands beside se.exe. The editor starts se.exe as StartupPath + "\\se.exe",
				// a path that mono's base directory would cut at the last '/'.
				ProcessStartInfo info = new ProcessStartInfo(Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/')), "ffmpeg.exe"),
					"-y -f lavfi -i anullsrc=r=44100:cl=stereo -t 1 -q:a 9 \"" + Path.Combine(dir, "speak.mp3") + "\"");
				info.UseShellExecute = false;
				info.RedirectStandardError = true;
				info.WorkingDirectory = dir;
				using (Process p = Process.Start(info))
				{
					p.StandardError.ReadToEnd();
					p.WaitForExit();
					if (p.ExitCode != 0)
						throw new Exception("ffmpeg failed with exit code " + p.ExitCode);
				}
			}
			Report(file, "se.exe stand-in: record " + (talkOver ? "-r" : "-m") + ", slides: " + show.Slides.Count
				+ ", wrote " + Path.Combine(dir, "ms_speakover.dat") + (talkOver ? " and speak.mp3" : ""));
			return 0;
		}
	}
}
