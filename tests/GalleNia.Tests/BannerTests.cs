using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using GalleNia.DataHandling;
using GalleNia.SelraFen;
using GalleNia.Tools;
using Xunit;

namespace GalleNia.Tests
{
	/// <summary>
	/// Banner export: the SWF template patch, the GIF palette, the FTP upload, the export of a
	/// slideshow whose backgrounds are BG_Basic ones, and the GIF export of the sample show.
	/// </summary>
	[Collection("MainForm")]
	public class BannerTests
	{
		/// <summary>
		/// The movie of a CWS file: its 8-byte header, then the zlib body inflated.
		/// </summary>
		private static byte[] Inflate(string swf)
		{
			byte[] raw = File.ReadAllBytes(swf);
			MemoryStream movie = new MemoryStream();
			movie.Write(raw, 0, 8);
			using (DeflateStream z = new DeflateStream(new MemoryStream(raw, 10, raw.Length - 10), CompressionMode.Decompress))
				z.CopyTo(movie);
			return movie.ToArray();
		}

		/// <summary>
		/// Stage width and height in pixels and the frame rate, read as the program reads them.
		/// </summary>
		private static float[] Stage(byte[] movie)
		{
			BufferedBinaryReader reader = new BufferedBinaryReader(new MemoryStream(movie));
			Assert.Equal("CWS", reader.ReadString(3));
			reader.ReadByte();
			Assert.Equal((uint)movie.Length, reader.ReadUInt32());
			Rect rect = new Rect();
			rect.ReadData(reader);
			reader.SynchBits();
			float fps = reader.ReadFloatWord(8, 8);

			StringBuilder xml = new StringBuilder();
			using (XmlWriter w = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
				rect.Serialize(w);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml.ToString());
			XmlElement e = doc.DocumentElement;
			return new float[] { int.Parse(e.GetAttribute("Xmax")) / 20f, int.Parse(e.GetAttribute("Ymax")) / 20f, fps };
		}

		private static bool Contains(byte[] haystack, byte[] needle)
		{
			for (int i = 0; i + needle.Length <= haystack.Length; i++)
			{
				int k = 0;
				while (k < needle.Length && haystack[i + k] == needle[k])
					k++;
				if (k == needle.Length)
					return true;
			}
			return false;
		}

		[Fact]
		public void UpdateFlashPutsSizeFrameRateAndDataIntoTheShippedTemplate()
		{
			int w = 1920, h = 1080;	// RECT one byte longer than the template's 468 x 60
			string output = Path.Combine(Path.GetTempPath(), "banner_test_" + w + ".swf");
			byte[] data = Encoding.ASCII.GetBytes("SE-FILE two slides " + new string('x', 500));
			try
			{
				string template = GeneralTool.GetAppDir() + "/SelraFenFlashPlayer.swf";
				SwfHelper.UpdateFlash(template, output, w, h, data, 12, 10, 20, 30);

				byte[] movie = Inflate(output);
				Assert.Equal(new float[] { w, h, 12 }, Stage(movie));
				Assert.True(Contains(movie, data));

				// The size-only patch writes the new stage too, keeping the template's frame rate.
				SwfHelper.NEW_UpdateFlashSize(template, output, w, h, data);
				movie = Inflate(output);
				Assert.Equal(new float[] { w, h, Stage(Inflate(template))[2] }, Stage(movie));
				Assert.True(Contains(movie, data));

				// A template without the colour marker is patched all the same.
				byte[] plain = Inflate(template);
				int marker = Enumerable.Range(0, plain.Length - 2).First(i => plain[i] == 0xde && plain[i + 1] == 0xad && plain[i + 2] == 0x77);
				plain[marker] = 0;
				ICSharpCode.SharpZipLib.Zip.Compression.Deflater deflater = new ICSharpCode.SharpZipLib.Zip.Compression.Deflater();
				deflater.SetInput(plain, 8, plain.Length - 8);
				deflater.Finish();
				byte[] body = new byte[plain.Length + 64];
				string noMarker = output + ".template.swf";
				File.WriteAllBytes(noMarker, plain.Take(8).Concat(body.Take(deflater.Deflate(body))).ToArray());
				SwfHelper.UpdateFlash(noMarker, output, w, h, data, 12, 10, 20, 30);
				Assert.Equal(new float[] { w, h, 12 }, Stage(Inflate(output)));
				File.Delete(noMarker);
			}
			finally
			{
				File.Delete(output);
			}
		}

		[Fact]
		public void GifKeepsAtMostTheAskedNumberOfColours()
		{
			string output = Path.Combine(Path.GetTempPath(), "banner_test.gif");
			Bitmap bmp = new Bitmap(64, 64);
			for (int y = 0; y < 64; y++)
				for (int x = 0; x < 64; x++)
					bmp.SetPixel(x, y, Color.FromArgb(x < 8 && y < 8 ? 0 : 255, x * 4, y * 4, (x + y) * 2));
			try
			{
				GifHelper.SaveGif(bmp, output, 16);

				HashSet<int> colours = new HashSet<int>();
				using (Bitmap gif = new Bitmap(output))
					for (int y = 0; y < gif.Height; y++)
						for (int x = 0; x < gif.Width; x++)
							colours.Add(gif.GetPixel(x, y).ToArgb());
				Assert.InRange(colours.Count, 2, 16);
				// The see-through corner takes the palette entry made transparent, which is cleared to
				// black, and not the cyan that marks hidden pixels.
				using (Bitmap gif = new Bitmap(output))
					Assert.Equal(0, gif.GetPixel(0, 0).ToArgb() & 0xFFFFFF);
			}
			finally
			{
				File.Delete(output);
			}
		}

		[Fact]
		public void FtpUploadCreatesTheDataFolderOnTheServer()
		{
			string root = Path.Combine(Path.GetTempPath(), "banner_test_ftp");
			Directory.CreateDirectory(root);
			string file = Path.Combine(root, "..", "banner_test_upload.png");
			File.WriteAllBytes(file, new byte[] { 1, 2, 3, 4, 5 });

			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			// The real server (Debian's python3-pyftpdlib); timeout ends it if the test does not.
			Process server = Process.Start(new ProcessStartInfo("timeout", "60 /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + root + " -u user -P pass") { UseShellExecute = false, RedirectStandardError = true });
			try
			{
				for (int i = 0; i < 100 && !Listening(port); i++)
					Thread.Sleep(100);

				FTPHelper ftp = new FTPHelper();
				ftp.Hostname = "127.0.0.1:" + port;
				ftp.Directory = "/banners";
				ftp.Anonymous = false;
				ftp.Username = "user";
				ftp.Password = "pass";
				ftp.DirectoryFTP = "";
				Assert.True(ftp.Test(), ftp.LastError);

				// As UploadPage sends a data file: under <name>.data/, creating the folders.
				ftp.StartUpload(file, "promo.data/banner_test_upload.png", true);
				while (!ftp.IsUploadFinished())
					Thread.Sleep(50);

				Assert.Equal("", ftp.LastError);
				Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, File.ReadAllBytes(Path.Combine(root, "banners", "promo.data", "banner_test_upload.png")));
			}
			finally
			{
				// timeout passes TERM on to the server.
				Process.Start("kill", "-TERM " + server.Id).WaitForExit();
				server.WaitForExit(5000);
				File.Delete(file);
				Directory.Delete(root, true);
			}
		}

		private static bool Listening(int port)
		{
			try
			{
				using (TcpClient c = new TcpClient())
				{
					c.Connect(IPAddress.Loopback, port);
					return true;
				}
			}
			catch (SocketException)
			{
				return false;
			}
		}

		/// <summary>
		/// The export reports its errors in message boxes: each is closed and kept in errors.
		/// </summary>
		private static System.Windows.Forms.Timer CloseErrors(List<Form> errors)
		{
			System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
			closer.Tick += delegate
			{
				foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
					if (f.GetType().DeclaringType == typeof(MessageBox)) { errors.Add(f); f.Close(); }
			};
			closer.Start();
			return closer;
		}

		/// <summary>
		/// Runs answer once on each program dialog shown, from a timer that ticks in its modal loop.
		/// </summary>
		private static System.Windows.Forms.Timer OnDialogs(Action<SEForms.Forms.SEForm, Form> answer)
		{
			HashSet<Form> seen = new HashSet<Form>();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
				{
					FieldInfo owner = f.GetType().GetField("_parent", BindingFlags.NonPublic | BindingFlags.Instance);
					if (f.Visible && f.Modal && owner != null && seen.Add(f))
						answer((SEForms.Forms.SEForm)owner.GetValue(f), f);
				}
			};
			timer.Start();
			return timer;
		}

		/// <summary>
		/// File › Export banner…: closing the size dialog without choosing a size opens no wizard.
		/// </summary>
		[Fact]
		public void BannerExportStopsWhenTheSizeDialogIsClosed()
		{
			MainForm form = new MainForm(null);
			List<string> shown = new List<string>();
			System.Windows.Forms.Timer closer = OnDialogs(delegate(SEForms.Forms.SEForm dlg, Form f)
			{
				shown.Add(dlg.GetType().Name);
				f.Close();
			});
			try
			{
				typeof(MainForm).GetMethod("OnExportBanner", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

				Assert.Equal(new[] { "BannerSizeDlg" }, shown);
			}
			finally
			{
				closer.Dispose();
				form.InnerControl.Dispose();
			}
		}

		/// <summary>
		/// A slideshow background (BG_Basic) keeps its image height where the banner layout has
		/// its adjust mode; the export must not read it in that layout, and keeps the image.
		/// </summary>
		[Fact]
		public void ExportOfTwoSlidesWithPictureBackgroundsWritesSizedSwfAndScript()
		{
			MainForm form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
			FieldInfo instance = typeof(MainForm).GetField("_mainForm", BindingFlags.NonPublic | BindingFlags.Static);
			object previous = instance.GetValue(null);
			instance.SetValue(null, form);
			string picture = GeneralTool.AddFullPath(@"\tmp\banner_test_back.jpg");
			Directory.CreateDirectory(Path.GetDirectoryName(picture));
			File.Copy(GeneralTool.GetAppDir() + "/Data/lens1.jpg", picture, true);
			List<Form> errors = new List<Form>();
			System.Windows.Forms.Timer closer = CloseErrors(errors);
			try
			{
				SEFile doc = new SEFile(form);
				// Timers of other tests' main windows read the document through this instance.
				typeof(MainForm).GetField("_currentFile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, doc);
				doc.EnableSaveState(false);
				doc.Width = 300;
				doc.Height = 250;
				for (int i = 0; i < 2; i++)
				{
					SEBackground bg = new SEBackground(i);
					bg.Parameters = string.Join("<][>", "255", "255", "255", "1", @"\tmp\banner_test_back.jpg", "0", "0", "0", "0", "1024", "768", "0", "", "0", "0", "0") + "<][>";
					doc.Backgrounds.Add(bg);
					SESlide slide = new SESlide(i);
					slide.BackgroundID = i;
					doc.Slides.Add(slide);
				}
				string swf = GeneralTool.GetTmpPath() + form.TmpPath + "banner_test.swf";

				List<string> files = BannerExporter.ExportNew(swf, doc, 10, 10, true, true, "", 0, 0, false);

				Assert.Empty(errors);
				Assert.NotNull(files);
				Assert.Equal(new float[] { 300, 250, doc.FPS }, Stage(Inflate(swf)));
				string script = File.ReadAllText(swf.Replace(".swf", ".js"));
				Assert.Contains("|300|250|", script);
				Assert.Contains("banner_test_back", script);
				Assert.Contains(files, f => GeneralTool.GetFilename(f).StartsWith("banner_test_back"));
			}
			finally
			{
				closer.Dispose();
				instance.SetValue(null, previous);
				foreach (string f in Directory.GetFiles(Path.GetDirectoryName(picture), "banner_test*"))
					File.Delete(f);
			}
		}

		/// <summary>
		/// File › Export as animated GIF… on the sample show, whose slides 2 and 3 have Equalizer
		/// backgrounds, with a "Title and picture" slide added, whose picture is still empty.
		/// </summary>
		[Fact]
		public void GifExportOfTheSampleShowWithAnEmptyPictureWritesTheSwf()
		{
			MainForm form = new MainForm(null);
			List<Form> errors = new List<Form>();
			System.Windows.Forms.Timer closer = CloseErrors(errors);
			System.Windows.Forms.Timer create = null;
			string player = Application.StartupPath + "/flashplayer_10_sa.exe";
			try
			{
				SEFile doc = form.getCurrentDoc();
				Assert.True(doc.OpenArchive(GeneralTool.GetCommonDocDir() + "\\GalleNia/presentation.sef", null, 0));
				AddSlideForm add = new AddSlideForm(form);
				add.Show();
				ListView templates = (ListView)typeof(AddSlideForm).GetField("_listViewSlides", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(add);
				templates.Items.Cast<ListViewItem>().First(i => i.Text == "Title and picture").Selected = true;
				typeof(AddSlideForm).GetMethod("OnAddNewSlide", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(add, new object[] { null, EventArgs.Empty });
				Assert.Equal(4, doc.Slides.Count);
				string swf = GeneralTool.GetTmpPath() + form.TmpPath + "tmp_banner.swf";
				File.Delete(swf);

				create = OnDialogs(delegate(SEForms.Forms.SEForm dlg, Form f)
				{
					typeof(GifExportDlg).GetMethod("_createButton_Clicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { null, EventArgs.Empty });
				});
				// The Flash player is started from Application.StartupPath, the test host's folder
				// here: the stand-in stands there while the export runs.
				File.Copy(GeneralTool.GetAppDir() + "/flashplayer_10_sa.exe", player, true);
				typeof(MainForm).GetMethod("OnExportGif", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

				Assert.Empty(errors);
				Assert.Equal(new float[] { doc.Width, doc.Height, 5 }, Stage(Inflate(swf)));
			}
			finally
			{
				if (create != null)
					create.Dispose();
				File.Delete(player);
				closer.Dispose();
				form.InnerControl.Dispose();
			}
		}

		/// <summary>
		/// The background readers take the banner layout only from a type 0 background that holds
		/// it: the presets Green (Gradient) and Let It Snow (Particles), whose fields read in that
		/// layout name a picture "255" or "200" and a particle colour of 500, export with no image
		/// of that layout, and so do the slideshow's type 0 Basic backgrounds, one with a
		/// foreground image and one stretched with rotation and zoom. A type 0 background in the
		/// banner layout (as addBlankSlide writes it) still gets its gradient and particle images.
		/// </summary>
		[Theory]
		[InlineData(105, "0|96|0|128|255|128|4|0|0||0|0|0", "")]
		[InlineData(45, "255|255|255|200|200|255|0|128|192|2|1|2|1|500|0|250|0|1|0||0|0|0|0||0|0|0", "")]
		[InlineData(0, "255|0|0|0||1|0|0|255|0|0|2|0|255|0|1|0|0|5|0|0|0", "g_25500002550.jpg p_02550.png")]
		[InlineData(0, "255|255|255|0||0|0|0|0|0|0|1|\\tmp\\banner_test_fg.jpg|0|0|0", "")]
		[InlineData(0, "255|255|255|1|\\tmp\\banner_test_fg.jpg|2|0|-50|4000|0|0|0||0|0|0", "")]
		public void OnlyTypeZeroBackgroundsAreReadInTheBannerLayout(int type, string parameters, string made)
		{
			MainForm form = new MainForm(null);
			List<Form> errors = new List<Form>();
			System.Windows.Forms.Timer closer = CloseErrors(errors);
			try
			{
				string picture = GeneralTool.AddFullPath(@"\tmp\banner_test_fg.jpg");
				Directory.CreateDirectory(Path.GetDirectoryName(picture));
				File.Copy(GeneralTool.GetAppDir() + "/Data/lens1.jpg", picture, true);
				new AddSlideForm(form).addBlankSlide();
				SEBackground bg = form.getCurrentDoc().Backgrounds[0];
				bg.TypeID = type;
				bg.Parameters = parameters.Replace("|", "<][>") + "<][>";

				List<string> files = BannerExporter.ExportNew(GeneralTool.GetTmpPath() + form.TmpPath + "banner_test.swf", form.getCurrentDoc(), 10, 10, true, true, "", 0, 0, false);

				Assert.Empty(errors);
				Assert.Equal(made, string.Join(" ", files.Select(f => Regex.Match(f, @"[gp]_\d+\.(jpg|png)$").Value).Where(f => f != "")));
			}
			finally
			{
				closer.Dispose();
				form.InnerControl.Dispose();
			}
		}
	}
}
