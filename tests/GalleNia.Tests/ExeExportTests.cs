/*
 * Builds a two-slide show in a fresh MainForm and exports it three ways through the export wizard:
 * as a standalone EXE, as an installer and as a screensaver. The show has a 64x48 picture on the
 * first slide and a 3000-byte music tied to it. The wizard has no public way to start an export,
 * so Export calls its private button handlers by reflection. It then polls the run control's
 * private success flag until the export finishes. The EXE test unpacks the archive with
 * launcher.exe's Archive.Extract and compares every entry byte for byte with its source. The
 * installer tests read the setup.iss written into the export folder and check that the setup
 * output exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using GalleNia.DataHandling;
using GalleNia.Exportation;
using GalleNia.tabs.main;
using Xunit;

namespace GalleNia.Tests
{
	/// <summary>
	/// The installer, screensaver and standalone EXE exports of the export wizard, on a two-slide
	/// show with a picture and a music, through the ISCC.exe and launcher.exe stand-ins.
	/// </summary>
	[Collection("MainForm")]
	public class ExeExportTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test has its own folder, and Dispose
		/// removes it.
		/// </summary>
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "exeexport_" + Guid.NewGuid().ToString("N"));
		private readonly MainForm _form;
		private readonly SEFile _doc;
		private readonly string _exportPath;

		public ExeExportTests()
		{
			Directory.CreateDirectory(_dir);
			_form = new MainForm(null);
			// The tests read this document's objects and musics to learn which media the export
			// must carry.
			_doc = _form.getCurrentDoc();
			AddSlideForm add = new AddSlideForm(_form);
			add.addBlankSlide();
			add.addBlankSlide();
			_form.SetSelectedSlide(0);

			string picture = Path.Combine(_dir, "photo.png");
			using (Bitmap b = new Bitmap(64, 48))
			{
				using (Graphics g = Graphics.FromImage(b))
					g.Clear(Color.Orange);
				b.Save(picture);
			}
			// _tabMainPage is private, so it is read by reflection; OnAddObject takes the object
			// type, a position of 300, 200 and the picture's path.
			Tab tab = (Tab)typeof(MainForm).GetField("_tabMainPage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
			tab.OnAddObject(SEObjectTypes._IMAGE, 300, 200, picture);

			// The music is written straight into the program's tmp folder; only its 3000 zero
			// bytes matter, since the tests compare bytes and never play it.
			string song = GeneralTool.GetTmpPath() + "/tmp/song.mp3";
			File.WriteAllBytes(song, new byte[3000]);
			SEMusic music = new SEMusic(_doc.GetNextFreeMusicID());
			// The music belongs to a slide by that slide's ID, here the first slide.
			music.SlideId = _doc.Slides[0].ID;
			music.Filename = song;
			_doc.Musics.Add(music);
			// This is the folder the export gathers the show into; the tests append file names
			// such as "data.sef" and "setup.iss" to it directly.
			_exportPath = GeneralTool.GetTmpPath() + _form.TmpExportPath;
		}

		public void Dispose()
		{
			// The form's InnerControl is disposed, then the temp folder is deleted with everything
			// under it.
			_form.InnerControl.Dispose();
			Directory.Delete(_dir, true);
		}

		/// <summary>
		/// Chooses the type by its button, gives the file name and title, and goes on to the run
		/// page, which starts the export; returns once it has succeeded.
		/// </summary>
		private void Export(string typeButton, string filename, string title)
		{
			using (ExportWizardBase wizard = new ExportWizardBase())
			{
				// typeButton names a private click handler such as "_exe2Button_Clicked"; it is
				// invoked with the wizard as sender, as a real click would be.
				typeof(ExportWizardBase).GetMethod(typeButton, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
				wizard.ExportTitle = title;
				// Title and file name are set before Next, because the Next handler leads to the
				// run page, which starts the export.
				wizard.ExportFilename = filename;
				typeof(ExportWizardBase).GetMethod("_nextButton_Clicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
				object run = typeof(ExportWizardBase).GetField("_runCtrl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
				FieldInfo success = typeof(ExportRunCtrl).GetField("_displaySuccess", BindingFlags.NonPublic | BindingFlags.Instance);
				// The loop checks every 100 ms, at most 600 times, so an export gets about a
				// minute before the assert fails with "export not finished".
				for (int i = 0; i < 600 && !(bool)success.GetValue(run); i++)
					System.Threading.Thread.Sleep(100);
				Assert.True((bool)success.GetValue(run), "export not finished");
			}
		}

		/// <summary>
		/// The show's stored media names: the picture and the music, as "\tmp\name".
		/// </summary>
		private IEnumerable<string> Media()
		{
			// Objects and musics are read alike, and empty names are dropped; for this show the
			// result is the picture and the music, two names.
			return _doc.Objects.SelectMany(o => o.GetMediaList()).Concat(_doc.Musics.SelectMany(m => m.GetMediaList())).Where(m => m != "");
		}

		[Fact]
		public void StandaloneExeHoldsTheShowFileForFile()
		{
			string exe = Path.Combine(_dir, "show.exe");
			Export("_exe2Button_Clicked", exe, "");

			string folder = Path.Combine(_dir, "extracted");
			// Extract reads the archive inside the exe, writes each entry under folder and returns
			// the stored names, one per entry.
			MethodInfo extract = Assembly.LoadFrom(Path.Combine(GeneralTool.GetAppDir(), "launcher.exe")).GetType("Stubs.Launcher.Archive").GetMethod("Extract");
			List<string> names = (List<string>)extract.Invoke(null, new object[] { exe, folder });

			// se.exe is added twice by the export; the archive keeps one.
			Assert.Equal(names.Distinct().Count(), names.Count);
			Assert.Contains("se.exe", names);
			Assert.Contains("data.sef", names);
			Assert.Equal(2, Media().Count());
			foreach (string media in Media())
				Assert.Contains(media, names);
			foreach (string name in names)
			{
				// Each name is mapped to its source. data.sef comes from the export folder. A name
				// starting with '\', such as "\tmp\song.mp3", is a stored media resolved by
				// AddFullPath. Any other name is a program file taken from the app folder.
				string source = name == "data.sef" ? _exportPath + "data.sef"
					: name.StartsWith("\\") ? GeneralTool.AddFullPath(name)
					: Path.Combine(GeneralTool.GetAppDir(), name.Replace('\\', '/'));
				// The extracted copy lies under folder with '/' separators and no leading '/', so
				// "\tmp\photo.png" becomes "tmp/photo.png"; the entry name is the failure message.
				Assert.True(File.ReadAllBytes(source).SequenceEqual(File.ReadAllBytes(Path.Combine(folder, name.Replace('\\', '/').TrimStart('/')))), name);
			}
		}

		[Fact]
		public void InstallerScriptNamesTheShowFilesAndTheOutput()
		{
			string setup = Path.Combine(_dir, "setup.exe");
			Export("_exeButton_Clicked", setup, "MyShow");

			// The script is read line by line, and Assert.Contains needs a whole line to match
			// exactly.
			string[] script = File.ReadAllLines(_exportPath + "setup.iss");
			Assert.Contains("AppName=MyShow", script);
			// OutputDir is the folder of the chosen setup path, and OutputBaseFilename is its file
			// name without ".exe".
			Assert.Contains("OutputDir=" + _dir, script);
			Assert.Contains("OutputBaseFilename=setup", script);
			// The [Files] entry takes every file of the export folder, where the show was gathered.
			string source = script.First(l => l.StartsWith("Source:")).Split('"')[1];
			// Replace keeps the length, so cutting the last two characters drops a trailing
			// separator and wildcard such as "\*", which leaves the folder.
			string folder = source.Replace('\\', '/').Substring(0, source.Length - 2);
			Assert.True(File.Exists(folder + "/data.sef"));
			Assert.True(File.Exists(folder + "/se.exe"));
			foreach (string media in Media())
				Assert.True(File.Exists(folder + media.Replace('\\', '/')), media);
			Assert.True(File.Exists(setup), "ISCC wrote no output");
		}

		[Fact]
		public void ScreensaverScriptInstallsTheScreensaver()
		{
			string setup = Path.Combine(_dir, "saver.exe");
			Export("_saverButton_Clicked", setup, "MySaver");

			string script = File.ReadAllText(_exportPath + "setup.iss");
			// The screensaver file, named after the title with ".scr", is copied from tmp_exp into
			// Inno Setup's {sys} folder.
			Assert.Contains("tmp_exp\\MySaver.scr\"; DestDir: \"{sys}\"", script);
			Assert.True(File.Exists(_exportPath + "MySaver.scr"));
			Assert.True(File.Exists(setup), "ISCC wrote no output");
		}
	}
}
