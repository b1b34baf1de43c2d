using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FontCreator;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.Tools;
using Microsoft.Win32;
using SEForms.Forms;
using Xunit;

namespace GalleNia.Tests
{
	[Collection("MainForm")]
	public class DialogTests
	{
		private static object Call(object o, string method, params object[] args)
		{
			return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
		}

		private static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>
		/// Runs action on the first visible open form that match accepts, from a timer that ticks
		/// in the modal loop showing it.
		/// </summary>
		private static void WhenShown(Func<Form, bool> match, Action<Form> action)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate(object sender, EventArgs e)
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f.Visible && match(f))
					{
						timer.Stop();
						action(f);
						return;
					}
				}
			};
			timer.Start();
		}

		private static string SourceDir([CallerFilePath] string path = "")
		{
			return Path.GetDirectoryName(path);
		}

		/// <summary>
		/// The SEForm that a window of the program belongs to, or null.
		/// </summary>
		private static SEForm Owner(Form f)
		{
			FieldInfo parent = f.GetType().GetField("_parent", BindingFlags.NonPublic | BindingFlags.Instance);
			return parent == null ? null : parent.GetValue(f) as SEForm;
		}

		/// <summary>
		/// Tools › Options: OK stores the values with Tools.Registry; the next OptionsForm shows
		/// them again, and the skin is the one SESkin.Init takes at the next start.
		/// </summary>
		[Fact]
		public void OptionsValuesAreStoredAndReadBack()
		{
			string[] names = { "VideoInputBitRate", "ScreenRatio", "Language", "Skin", "HardwareFullscreen", "SecondScreen" };
			RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("GalleNia");
			object[] old = Array.ConvertAll(names, n => key.GetValue(n));
			key.Close();
			MainForm main = new MainForm(null);
			try
			{
				OptionsForm form = new OptionsForm(main);
				Field<SENumericUpDown>(form, "_bitrate").Value = 4200;
				Field<SEComboBox>(form, "_comboSkin").SelectedIndex = 3;
				Call(form, "_okButton_Click", null, EventArgs.Empty);

				Assert.Equal(4200, Tools.Registry.GetInt("VideoInputBitRate", 0));
				OptionsForm again = new OptionsForm(main);
				Assert.Equal(4200f, Field<SENumericUpDown>(again, "_bitrate").Value);
				Assert.Equal(3, Field<SEComboBox>(again, "_comboSkin").SelectedIndex);
				SESkin.Init();
				Assert.Equal(SESkin.Style.BLUE, SESkin.Skin);
			}
			finally
			{
				main.InnerControl.Dispose();
				key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("GalleNia");
				for (int i = 0; i < names.Length; i++)
				{
					if (old[i] == null)
						key.DeleteValue(names[i], false);
					else
						key.SetValue(names[i], old[i]);
				}
				key.Close();
				SESkin.Init();
			}
		}

		/// <summary>
		/// Project › Settings: the values confirmed in the form reach the document, and the ratio
		/// change renders the thumbnails again (slide 1, not selected, gets one).
		/// </summary>
		[Fact]
		public void SettingsChangesReachTheDocument()
		{
			MainForm main = new MainForm(null);
			try
			{
				AddSlideForm add = new AddSlideForm(main);
				add.addBlankSlide();
				add.addBlankSlide();
				main.SetSelectedSlide(0);
				SEFile doc = main.getCurrentDoc();
				Assert.Null(ThumbnailManager.GetThumbnail(doc.Slides[1].Name));
				Control urlBox = null;

				WhenShown(f => Owner(f) is SettingsForm, delegate(Form f)
				{
					SettingsForm form = (SettingsForm)Owner(f);
					// The click target's URL box sits on one of the form's tabs.
					urlBox = Field<SETextBox>(form, "_urlTextBox").InnerControl;
					while (urlBox != null && urlBox != f)
						urlBox = urlBox.Parent;
					form.LoopSlideShow = true;
					form.WaitSpaceStart = true;
					form.BackgroundColor = System.Drawing.Color.FromArgb(0, 10, 20, 30);
					form.Ratio = 2.5f;
					((Button)Field<SEButton>(form, "_okButton").InnerControl).PerformClick();
				});
				Call(main, "OnSettings", null, EventArgs.Empty);

				Assert.NotNull(urlBox);
				Assert.True(doc.Loop);
				Assert.True(doc.WaitSpaceAtStart);
				Assert.Equal(2.5f, doc.Ratio);
				Assert.Equal(System.Drawing.Color.FromArgb(0, 10, 20, 30), doc.BackgroundColor);
				Assert.NotNull(ThumbnailManager.GetThumbnail(doc.Slides[1].Name));
			}
			finally
			{
				main.InnerControl.Dispose();
			}
		}

		/// <summary>
		/// The crash dialog's Send posts the error and the details, with the user's description
		/// and e-mail, to its http URL; the stand-in server (stubs/http_server.py), reached as the
		/// proxy, receives the message and stack fields.
		/// </summary>
		[Fact]
		public void CrashReportPostsTheFieldsTheServerReceives()
		{
			string dir = Path.Combine(Path.GetTempPath(), "h12http" + Guid.NewGuid().ToString("N"));
			ProcessStartInfo info = new ProcessStartInfo("python3", "../../stubs/http_server.py --port 0 --timeout 120 --dir " + dir);
			info.WorkingDirectory = SourceDir();
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			Process server = Process.Start(info);
			IWebProxy oldProxy = WebRequest.DefaultWebProxy;
			RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("GalleNia");
			object oldEmail = key.GetValue("email");
			key.Close();
			MainForm main = new MainForm(null);
			try
			{
				string port = Regex.Match(server.StandardOutput.ReadLine(), @"127\.0\.0\.1:(\d+)").Groups[1].Value;
				WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");

				ExceptionDlg dlg = new ExceptionDlg(new InvalidOperationException("boom"), "1.10.3");
				Field<SETextBox>(dlg, "_emailTextbox").Text = "me@example.org";
				Field<SETextArea>(dlg, "_description").Text = "pressed Help";
				WhenShown(f => f.GetType().Name == "MessageBoxForm", f => f.Close());
				Call(dlg, "_sendButton_Click", null, EventArgs.Empty);

				string report = File.ReadAllText(Path.Combine(dir, "bug_report_1.json"));
				Assert.Contains("\"message\": \"1.10.3t - System.InvalidOperationException :: boom\"", report);
				Assert.Contains("User Message:\\r\\npressed Help", report);
				Assert.Contains("User Email:\\r\\nme@example.org", report);
			}
			finally
			{
				main.InnerControl.Dispose();
				WebRequest.DefaultWebProxy = oldProxy;
				server.Kill();
				server.WaitForExit();
				key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("GalleNia");
				if (oldEmail == null)
					key.DeleteValue("email", false);
				else
					key.SetValue("email", oldEmail);
				key.Close();
				if (Directory.Exists(dir))
					Directory.Delete(dir, true);
			}
		}

		/// <summary>
		/// The converter lists the TrueType files of %SystemRoot%\Fonts (here two of Debian's
		/// fonts-dejavu files), and its Convert writes the .png/.dat pair into the user font folder,
		/// where SETextResourceManager finds and reads it.
		/// </summary>
		[Fact]
		public void FontConverterWritesAFontTheTextManagerReads()
		{
			string root = Path.Combine(Path.GetTempPath(), "h12sysroot" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(root, "Fonts"));
			File.Copy("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", Path.Combine(root, "Fonts", "DejaVuSans.ttf"));
			File.Copy("/usr/share/fonts/truetype/dejavu/DejaVuSerif.ttf", Path.Combine(root, "Fonts", "DejaVuSerif.ttf"));
			string oldRoot = Environment.GetEnvironmentVariable("SystemRoot");
			Environment.SetEnvironmentVariable("SystemRoot", root);
			string userFont = GeneralTool.GetUserFontDir() + "DejaVu Serif";
			MainForm main = new MainForm(null);
			try
			{
				FontCreatorForm form = new FontCreatorForm();
				SEComboBox list = Field<SEComboBox>(form, "_fontListBox");
				Assert.Equal(2, list.NumberItems);
				list.SelectedIndex = 0;
				if (list.SelectedItem != "DejaVu Serif")
					list.SelectedIndex = 1;
				Assert.Equal("DejaVu Serif", list.SelectedItem);
				Call(form, "convert_Click", null, null);

				Assert.True(File.Exists(userFont + ".png"));
				Assert.True(File.Exists(userFont + ".ttf"));
				SETextResourceManager.TFontResources font = SETextResourceManager.GetFont("DejaVu Serif", System.Drawing.Color.Red, System.Drawing.Color.Red, false);
				Assert.Equal(1024, font._basicFonts._bmp.Width);
				Assert.True(font._basicFonts._letters['A']._w > 0);
				Assert.True(font._basicFonts._lineHeight > 0);
				// What MainForm.OnFonts does after the form: 2D text then offers the user font.
				SEText2DObject.RefreshFonts();
				Assert.Contains(SEText2DObject.GetInstalledFonts(), f => f._font == "DejaVu Serif" && f._user);
			}
			finally
			{
				SETextResourceManager.Clean();
				main.InnerControl.Dispose();
				Environment.SetEnvironmentVariable("SystemRoot", oldRoot);
				foreach (string ext in new string[] { ".png", ".dat", ".ttf" })
					File.Delete(userFont + ext);
				SEText2DObject.RefreshFonts();
				Directory.Delete(root, true);
			}
		}
	}
}
