using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using FontCreator;
using GalleNia;
using GalleNia.Tools;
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
				Assert.True(Directory.Exists(main.Font2DPath), Application.StartupPath);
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
			}
			finally
			{
				SETextResourceManager.Clean();
				main.InnerControl.Dispose();
				Environment.SetEnvironmentVariable("SystemRoot", oldRoot);
				foreach (string ext in new string[] { ".png", ".dat", ".ttf" })
					File.Delete(userFont + ext);
				Directory.Delete(root, true);
			}
		}
	}
}
