using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace GalleNia.Tests
{
	public class StubsTests
	{
		private static void WriteInt(BinaryWriter bw, int n)
		{
			bw.Write(n);
		}

		private static void WriteString(BinaryWriter bw, string s)
		{
			bw.Write(s.Length);
			bw.Write(Encoding.ASCII.GetBytes(s));
		}

		/// <summary>
		/// A version 10 SE-FILE written as SEFile.Save lays it out: ratio 4/3, slide 1 lasts 2000
		/// ms with a 500 ms end transition, slide 2 lasts 1000 ms with a 0 ms one, both time-driven.
		/// </summary>
		private static void WriteShow(string filename)
		{
			using (BinaryWriter bw = new BinaryWriter(File.Create(filename)))
			{
				WriteString(bw, "SE-FILE");
				WriteInt(bw, 10);
				WriteInt(bw, 0);			// loop
				WriteInt(bw, 0);			// wait space at start
				WriteInt(bw, -2000);		// ratio -2: 4/3
				foreach (int n in new int[] { 2, 0, 2, 0, 0 })
					WriteInt(bw, n);		// slides, backgrounds, transitions, musics, objects
				WriteString(bw, "PC");
				for (int t = 1; t <= 2; t++)
				{
					WriteString(bw, "[TRANSITION]");
					WriteInt(bw, t);
					WriteInt(bw, 0);
					WriteInt(bw, 1);
					WriteString(bw, "");
					WriteInt(bw, t == 1 ? 500 : 0);
					WriteInt(bw, 0);
				}
				for (int s = 1; s <= 2; s++)
				{
					WriteString(bw, "[SLIDE]");
					WriteInt(bw, s);
					WriteString(bw, "1_" + s);
					WriteString(bw, "");
					WriteInt(bw, 0);		// background
					WriteInt(bw, s);		// start transition
					WriteInt(bw, s);		// end transition
					WriteInt(bw, s == 1 ? 2000 : 1000);
					WriteInt(bw, 1);		// time transition
					WriteInt(bw, 0);		// key transition
				}
			}
		}

		[Fact]
		public void PlayerStandInRendersTheShowTimeAtTheGivenFps()
		{
			// se.exe (stubs/Player) is copied beside the test assembly. 3500 ms at 25 fps gives
			// (int)87.5 = 87 frames, as ExportRunCtrl counts them, in tmp_exp beside tmp.
			string root = Path.Combine(Path.GetTempPath(), "stubs_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(root, "tmp"));
			string show = Path.Combine(Path.Combine(root, "tmp"), "tmp.set");
			WriteShow(show);

			ProcessStartInfo info = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "se.exe"), show + " {320} [25] #0@ -e");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			using (Process p = Process.Start(info))
			{
				p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				Assert.Equal(0, p.ExitCode);
			}

			string[] frames = Directory.GetFiles(Path.Combine(root, "tmp_exp"), "output_*.jpg");
			Assert.Equal(87, frames.Length);
			Assert.True(File.Exists(Path.Combine(Path.Combine(root, "tmp_exp"), "output_86.jpg")));
			Directory.Delete(root, true);
		}
	}
}
