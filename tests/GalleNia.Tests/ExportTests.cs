using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.Exportation;
using Xunit;

namespace GalleNia.Tests
{
	/// <summary>
	/// The movie export with Debian's ffmpeg 5.1, reached as ffmpeg.exe in the program folder.
	/// </summary>
	[Collection("MainForm")]
	public class ExportTests : IDisposable
	{
		private string _dir = Path.Combine(Path.GetTempPath(), "export_" + Guid.NewGuid().ToString("N"));

		public ExportTests()
		{
			Directory.CreateDirectory(_dir);
		}

		public void Dispose()
		{
			Directory.Delete(_dir, true);
		}

		private static object Call(object o, string method, params object[] args)
		{
			return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
		}

		private static object Field(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		private static void SetField(object o, string name, object value)
		{
			o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
		}

		/// <summary>
		/// Runs a program and gives its standard output.
		/// </summary>
		private static string Run(string program, string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo(program, arguments);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			info.RedirectStandardError = true;
			using (Process p = Process.Start(info))
			{
				p.StandardError.ReadToEndAsync();
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				Assert.Equal(0, p.ExitCode);
				return output;
			}
		}

		/// <summary>
		/// A process whose standard error gives the text, in place of ffmpeg's.
		/// </summary>
		private static Process Stderr(string text)
		{
			ProcessStartInfo info = new ProcessStartInfo("/bin/sh", "-c \"printf '" + text + "' >&2\"");
			info.UseShellExecute = false;
			info.RedirectStandardError = true;
			return Process.Start(info);
		}

		/// <summary>
		/// Two slides of 1000 ms, a music on the first and an inner movie with sound on the second,
		/// exported with the HD 480p preset (libx264 with its tuning options, into a .mov).
		/// </summary>
		[Fact]
		public void MovieExportWritesAMovieOfThePresetSizeWithSound()
		{
			MainForm form = new MainForm(null);
			SEFile doc = form.getCurrentDoc();
			string tmp = GeneralTool.GetTmpPath() + "/tmp/";
			string movie = Path.Combine(_dir, "show.mov");
			ExportWizardBase wizard = null;
			try
			{
				AddSlideForm add = new AddSlideForm(form);
				for (int i = 0; i < 2; i++)
				{
					add.addBlankSlide();
					form.SetSelectedSlide(i);
					doc.Slides[i].Duration = 1000;
				}
				Run("ffmpeg", "-y -f lavfi -i sine=d=1 \"" + tmp + "song.mp3\"");
				Run("ffmpeg", "-y -f lavfi -i testsrc=s=320x240:d=1:r=25 -f lavfi -i sine=d=1 -c:v mpeg4 \"" + tmp + "clip.avi\"");
				SEMusic music = new SEMusic(doc.GetNextFreeMusicID());
				music.SlideId = doc.Slides[0].ID;
				music.Filename = tmp + "song.mp3";
				doc.Musics.Add(music);
				SEMovieObject clip = new SEMovieObject(doc.GetNextFreeObjectID());
				clip.Filename = tmp + "clip.avi";
				clip.SlideID = doc.Slides[1].ID;
				doc.Objects.Add(clip);

				wizard = new ExportWizardBase();
				// Custom settings with the ratio lock: a width whose height would fall under the
				// fields' minimum of 10 gives that minimum.
				wizard.MoviePreset = 7;
				ExportMovieCtrl sizes = new ExportMovieCtrl(wizard);
				System.Windows.Forms.ComboBox presets = (System.Windows.Forms.ComboBox)Field(sizes, "_comboTypeExport");
				presets.SelectedIndex = presets.Items.Count - 1;
				((System.Windows.Forms.CheckBox)Field(sizes, "_ratioCheck")).Checked = true;
				((System.Windows.Forms.NumericUpDown)Field(sizes, "_widthField")).Value = 12;
				Assert.Equal(10, wizard.MovieHeight);
				wizard.MoviePreset = 7;
				Call(wizard, "_movieButton_Clicked", wizard, EventArgs.Empty);
				wizard.ExportFilename = movie;
				Call(wizard, "_nextButton_Clicked", wizard, EventArgs.Empty);
				ExportRunCtrl run = (ExportRunCtrl)Field(wizard, "_runCtrl");
				for (int i = 0; i < 1200 && !(bool)Field(run, "_displaySuccess"); i++)
					System.Threading.Thread.Sleep(100);

				string probe = Run("ffprobe", "-v error -show_entries stream=codec_type,width,height -show_entries format=duration -of compact=p=0:nk=1 \"" + movie + "\"");
				Assert.Contains("video|852|480", probe);
				Assert.Contains("audio", probe);
				double duration = double.Parse(probe.Trim().Substring(probe.Trim().LastIndexOf('\n') + 1), System.Globalization.CultureInfo.InvariantCulture);
				Assert.InRange(duration, 1.8, 2.3);
			}
			finally
			{
				if (wizard != null)
					wizard.Dispose();
				form.InnerControl.Dispose();
			}
		}

		/// <summary>
		/// A sound that ffmpeg makes from the lavfi input given, converted as the movie export
		/// converts a music.
		/// </summary>
		private string ConvertedSound(string input)
		{
			string made = Path.Combine(_dir, "made.wav");
			Run("ffmpeg", "-y -f lavfi " + input + " \"" + made + "\"");
			ConvertSound convert = new ConvertSound();
			convert.InFilename = made;
			convert.OutFilename = Path.Combine(_dir, "converted.wav");
			convert.StartConversion();
			while (!convert.IsConversionDone())
				convert.GetPercentConversion();
			return convert.OutFilename;
		}

		/// <summary>
		/// ffmpeg 5.1 writes a LIST chunk before "data" unless told otherwise; the mixer reads the
		/// samples from byte 44, so the converted sound must start there or left and right swap.
		/// </summary>
		[Fact]
		public void SoundMixKeepsTheChannelsOfAConvertedSound()
		{
			string converted = ConvertedSound("-i sine=d=1 -af \"pan=stereo|c0=c0|c1=0*c0\"");
			string mix = Path.Combine(_dir, "mix.wav");
			// A start of 3 ms falls on a whole sample frame too.
			foreach (int start in new[] { 0, 3 })
			{
				clsWaveProcessor.CreateEmptyWav(mix, 1000);

				Assert.True(new clsWaveProcessor().WaveMixEx(mix, converted, start, 1000, false, false, false));

				byte[] data = File.ReadAllBytes(mix);
				int maxLeft = 0, maxRight = 0;
				for (int i = 44; i + 3 < data.Length; i += 4)
				{
					maxLeft = Math.Max(maxLeft, Math.Abs((int)BitConverter.ToInt16(data, i)));
					maxRight = Math.Max(maxRight, Math.Abs((int)BitConverter.ToInt16(data, i + 2)));
				}
				Assert.True(maxLeft > 1000, "left " + maxLeft);
				Assert.True(maxRight <= 1, "right " + maxRight);
			}

			// A start past the end of the sound mixes nothing, and the mix returns.
			Task<bool> late = Task.Run(() => new clsWaveProcessor().WaveMixEx(mix, converted, 2000, 1000, false, false, false));
			Assert.True(late.Wait(30000) && late.Result);
		}

		/// <summary>
		/// A loud sound at 0.7 of full scale on both channels: mixed onto itself or made half as loud
		/// again, it is clipped at full scale; cropped without loop to twice its length, it is
		/// followed by silence up to the length the header gives.
		/// </summary>
		[Fact]
		public void SoundEditsClipLoudSamplesAndKeepTheHeadersLength()
		{
			string converted = ConvertedSound("-i \"aevalsrc=0.7|0.7:d=1\"");
			string mix = Path.Combine(_dir, "mix.wav");
			clsWaveProcessor.CreateEmptyWav(mix, 1000);
			for (int i = 0; i < 2; i++)
				Assert.True(new clsWaveProcessor().WaveMixEx(mix, converted, 0, 1000, false, false, false));
			string louder = Path.Combine(_dir, "louder.wav");
			File.Copy(converted, louder);
			Assert.True(clsWaveProcessor.ChangeVolume(louder, true, 50));

			foreach (string f in new[] { mix, louder })
			{
				byte[] data = File.ReadAllBytes(f);
				int min = short.MaxValue;
				for (int i = 44; i + 1 < data.Length; i += 2)
					min = Math.Min(min, BitConverter.ToInt16(data, i));
				Assert.True(min >= 32000, Path.GetFileName(f) + " " + min);
			}

			clsWaveProcessor.Crop(converted, 2000, false, false);
			Assert.Equal(44 + 2 * 176400, new FileInfo(converted).Length);
		}

		/// <summary>
		/// The stream report of an ffmpeg-made MJPEG clip has commas inside brackets, and the
		/// progress lines give time=HH:MM:SS.cc.
		/// </summary>
		[Fact]
		public void MovieToPicturesReadsTheSizeLengthAndProgressOfFfmpeg51()
		{
			string clip = Path.Combine(_dir, "clip.avi");
			Run("ffmpeg", "-y -f lavfi -i testsrc=s=320x240:d=6:r=25 -c:v mjpeg \"" + clip + "\"");
			MovieToPictures convert = new MovieToPictures();
			convert.InFilename = clip;

			convert.Analyze();
			Assert.Equal(320, (int)Field(convert, "_w"));
			Assert.Equal(240, (int)Field(convert, "_h"));
			Assert.Equal(6, convert.TotalLength);

			SetField(convert, "_processImages", Stderr("frame=   75 fps=0.0 q=3.0 size=N/A time=00:00:03.00 bitrate=N/A speed=42.4x    \\r"));
			Assert.Equal(50, convert.GetPercentConversion());

			// A report larger than the pipe holds, here from a long comment, is read to its end.
			string meta = Path.Combine(_dir, "meta.txt");
			File.WriteAllText(meta, ";FFMETADATA1\ncomment=" + string.Join("\\\n", Enumerable.Repeat(new string('y', 60), 2000)) + "\n");
			string tagged = Path.Combine(_dir, "tagged.mkv");
			Run("ffmpeg", "-y -f lavfi -i testsrc=s=64x48:d=1:r=5 -i \"" + meta + "\" -map_metadata 1 -c:v mjpeg \"" + tagged + "\"");
			convert.InFilename = tagged;
			Assert.True(Task.Run(() => convert.Analyze()).Wait(30000));
			Assert.Equal(64, (int)Field(convert, "_w"));
		}

		[Fact]
		public void PicturesToMovieReadsTheProgressOfFfmpeg51()
		{
			PicturesToMovie convert = new PicturesToMovie();
			convert.TotalLength = 4000;
			SetField(convert, "_processImages", Stderr("frame=   50 fps=0.0 q=-1.0 Lsize=     127kB time=00:00:02.00 bitrate= 529.3kbits/s speed=11.2x    \\r"));
			Assert.Equal(50, convert.GetPercentConversion());
		}
	}
}
