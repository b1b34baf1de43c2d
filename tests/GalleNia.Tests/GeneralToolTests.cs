/*
 * Checks GeneralTool's path helpers against SEBase's own path rules, the aspect-keeping image
 * resize, and the round trip of Turkish letters through control codes. PathProbe derives from
 * SEBase to reach the protected removePath and to feed GetMediaPathList a chosen media list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using GalleNia;
using GalleNia.DataHandling;
using Xunit;

namespace GalleNia.Tests
{
	public class GeneralToolTests
	{
		/// <summary>
		/// Opens SEBase's protected path rules to the tests.
		/// </summary>
		private class PathProbe : SEBase
		{
			/// <summary>
			/// GetMediaList returns this list as it is, so the test decides which stored names
			/// GetMediaPathList resolves.
			/// </summary>
			public List<string> Media = new List<string>();

			public PathProbe() : base(0)
			{
			}

			public string RemovePath(string value)
			{
				return removePath(value);
			}

			public override List<string> GetMediaList()
			{
				return Media;
			}
		}

		private static string Normalise(string path)
		{
			// Backslashes become slashes, then a doubled slash becomes one, so paths built with
			// either separator compare equal.
			return path.Replace('\\', '/').Replace("//", "/");
		}

		[Fact]
		public void AddFullPathAgreesWithRemovePathAndGetMediaPathList()
		{
			PathProbe probe = new PathProbe();
			string stored = probe.RemovePath("/home/user/pictures/x.png");
			// Only the file name survives, under the stored "\tmp\" prefix; GetTmpFilename must
			// give the same form.
			Assert.Equal("\\tmp\\x.png", stored);
			Assert.Equal(stored, GeneralTool.GetTmpFilename("/home/user/pictures/x.png"));

			string data = "\\Data\\backgrounds\\sky\\x.png";
			probe.Media.Add(stored);
			probe.Media.Add(data);
			List<string> full = probe.GetMediaPathList();
			Assert.Equal(Normalise(full[0]), Normalise(GeneralTool.AddFullPath(stored)));
			Assert.Equal(Normalise(full[1]), Normalise(GeneralTool.AddFullPath(data)));
			// A path under the app folder turns back into the stored form with backslashes, the
			// inverse of AddFullPath.
			Assert.Equal(data, GeneralTool.GetPathFromApp(GeneralTool.GetAppDir() + "/Data/backgrounds/sky/x.png"));

			// The full path of a tmp media is a real path, without any '\'.
			Directory.CreateDirectory(GeneralTool.GetTmpPath() + "/tmp");
			File.WriteAllText(GeneralTool.GetTmpPath() + "/tmp/x.png", "");
			Assert.True(File.Exists(GeneralTool.AddFullPath(stored)));
		}

		[Fact]
		public void ResizeImageExKeepsTheAspectWithinTheMaximum()
		{
			string source = Path.Combine(Path.GetTempPath(), "GeneralToolTests_source.png");
			using (Bitmap bitmap = new Bitmap(400, 300))
			{
				bitmap.Save(source, ImageFormat.Png);
			}

			// A 400x300 source with a maximum of 128 scales to 128 wide and 300 * 128 / 400 = 96
			// high.
			GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(source, "photo.png", false, 128);
			Assert.Equal(128, info.w);
			Assert.Equal(96, info.h);
			// The written file name carries a timestamp, which GetFilenameNoTimestamp strips to
			// give back "photo.png".
			Assert.Equal("photo.png", GeneralTool.GetFilenameNoTimestamp(info.filename));
			using (Image written = GeneralTool.LoadImageFromFile(info.filename))
			{
				Assert.Equal(new Size(info.wt, info.ht), written.Size);
				Assert.True(written.Width <= 128 && written.Height <= 128);
			}
		}

		[Fact]
		public void TurkishLettersRoundTripThroughTheFontCodes()
		{
			string text = "\u011E\u011F\u0131\u0130\u015F\u015E text";
			string stored = GeneralTool.ConvertFromTurk(text);
			// The six letters map in order to the codes 0x10 to 0x15, and the rest of the text
			// stays unchanged.
			Assert.Equal("\u0010\u0011\u0012\u0013\u0014\u0015 text", stored);
			Assert.Equal(text, GeneralTool.ConvertToTurk(stored));
		}
	}
}
