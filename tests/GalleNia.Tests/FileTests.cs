/*
 * Builds a small show in the MainForm's current document, then saves it as a .sef archive and
 * opens it again. One test checks every object, transition and media. Another cuts the saved file
 * at many lengths and checks the damage status. A third uses the Edit menu's undo and redo.
 * Native() writes the document with SaveTmp and returns the bytes, so two document states compare
 * equal only if their serialised form is identical. Private members are reached by reflection: the
 * main tab, the menu items and SEFile's _status. Each test instance gets its own form and temp
 * folder, both released in Dispose.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.tabs.main;
using Xunit;

namespace GalleNia.Tests
{
	/// <summary>
	/// The project file jobs of the main window: save and open the .sef container, a damaged
	/// file, and undo and redo from the Edit menu.
	/// </summary>
	[Collection("MainForm")]
	public class FileTests : IDisposable
	{
		/// <summary>
		/// xUnit runs field initialisers for each test instance, so no form state carries over
		/// between tests.
		/// </summary>
		private MainForm _form = new MainForm(null);
		private string _dir = Path.Combine(Path.GetTempPath(), "FileTests_" + Guid.NewGuid().ToString("N"));

		public FileTests()
		{
			Directory.CreateDirectory(_dir);
		}

		public void Dispose()
		{
			_form.InnerControl.Dispose();
			Directory.Delete(_dir, true);
		}

		private SEFile Doc
		{
			get { return _form.getCurrentDoc(); }
		}

		private Tab MainTab
		{
			get { return (Tab)typeof(MainForm).GetField("_tabMainPage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form); }
		}

		/// <summary>
		/// The document as the native SE-FILE that Save writes.
		/// </summary>
		private byte[] Native()
		{
			// Every call overwrites the same file and returns its current bytes.
			string path = Path.Combine(_dir, "native.set");
			Doc.SaveTmp(path);
			return File.ReadAllBytes(path);
		}

		private void ClickMenu(string field)
		{
			// The menu item is a private field read by reflection; PerformClick runs its Click
			// handlers as a user's click would.
			SEForms.Forms.SEMenuItem item = (SEForms.Forms.SEMenuItem)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
			(item.InnerControl as ToolStripMenuItem).PerformClick();
		}

		[Fact]
		public void SavedProjectOpensAgainWithItsSlidesObjectsAndMedia()
		{
			AddSlideForm add = new AddSlideForm(_form);
			add.addBlankSlide();
			_form.SetSelectedSlide(0);
			add.addBlankSlide();
			string png = Path.Combine(_dir, "picture.png");
			using (Bitmap b = new Bitmap(64, 32))
			{
				b.Save(png);
			}
			_form.SetSelectedSlide(0);
			// The four objects go in this order across the two slides; after reopening, their
			// types must come back in the same order.
			MainTab.OnAddObject((int)SEObjectTypes._IMAGE, 100, 200, png);
			MainTab.OnAddObject((int)SEObjectTypes._TEXT2D, 120, 220, "Hello");
			_form.SetSelectedSlide(1);
			MainTab.OnAddObject((int)SEObjectTypes._TEXT3D, 130, 230, null);
			MainTab.OnAddObject((int)SEObjectTypes._CUBE, 140, 240, null);
			SETransition cut = Doc.getTransition(Doc.Slides[0].EndTransitionID);
			cut.TypeID = 2;
			cut.Duration = 1500;
			string song = Path.Combine(GeneralTool.GetTmpPath(), "tmp", "song.mp3");
			File.WriteAllBytes(song, new byte[] { 1, 2, 3 });
			SEMusic music = new SEMusic(Doc.GetNextFreeMusicID());
			music.SlideId = Doc.Slides[1].ID;
			music.Mode = SEMusic.Loop;
			music.Filename = song;
			Doc.Musics.Add(music);
			string sef = Path.Combine(_dir, "project.sef");
			Doc.Filename = sef;

			// SaveArchive writes to Doc.Filename; the Native bytes taken right after are what the
			// reopened document must reproduce.
			Doc.SaveArchive();
			byte[] saved = Native();
			byte[] savedPicture = File.ReadAllBytes((Doc.Objects[0] as SEImageObject).Filename);
			// The media come back from the archive, not from the working folder.
			File.Delete((Doc.Objects[0] as SEImageObject).Filename);
			File.Delete(music.Filename);
			Assert.True(Doc.OpenArchive(sef, null, 0));

			Assert.Equal(2, Doc.Slides.Count);
			Assert.Equal(new[] { "SEImageObject", "SEText2DObject", "SEText3DObject", "SECubeObject" }, Doc.Objects.ConvertAll(o => o.GetType().Name).ToArray());
			// Equal Native bytes mean slides, objects, transition and music all round-trip
			// unchanged.
			Assert.Equal(saved, Native());
			Assert.Equal(savedPicture, File.ReadAllBytes((Doc.Objects[0] as SEImageObject).Filename));
			Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Doc.Musics[0].Filename));
			Assert.Equal(sef, Doc.Filename);
			// A second save keeps the first file as the .bak copy.
			Doc.SaveArchive();
			Assert.True(File.Exists(sef + ".bak"));
		}

		[Fact]
		public void TruncatedProjectGivesTheCorruptStatusWhereverItIsCut()
		{
			new AddSlideForm(_form).addBlankSlide();
			_form.SetSelectedSlide(0);
			MainTab.OnAddObject((int)SEObjectTypes._TEXT2D, 120, 220, "Hello");
			string sef = Path.Combine(_dir, "project.sef");
			Doc.Filename = sef;
			Doc.SaveArchive();
			byte[] whole = File.ReadAllBytes(sef);
			FieldInfo status = typeof(SEFile).GetField("_status", BindingFlags.NonPublic | BindingFlags.Instance);

			// The cut lengths are 1, 42, 83 and so on below the full size; the 41-byte step places
			// cuts at many different offsets in the file.
			for (int length = 1; length < whole.Length; length += 41)
			{
				byte[] part = new byte[length];
				Array.Copy(whole, part, length);
				File.WriteAllBytes(sef, part);

				// OpenArchive still returns true on a cut file; the damage shows only in the
				// private _status, compared by its name.
				Assert.True(Doc.OpenArchive(sef, null, 0));
				Assert.Equal("STATUS_CORRUPTED", status.GetValue(Doc).ToString());
			}
		}

		[Fact]
		public void UndoFromTheEditMenuGivesBackTheDocumentBeforeTheEdit()
		{
			new AddSlideForm(_form).addBlankSlide();
			_form.SetSelectedSlide(0);
			byte[] before = Native();
			MainTab.OnAddObject((int)SEObjectTypes._TEXT2D, 120, 220, "Hello");
			// The bytes from before and after the edit are the two states that undo and redo must
			// give back exactly.
			byte[] edited = Native();

			ClickMenu("_menuEditUndo");
			Assert.Equal(before, Native());
			ClickMenu("_menuEditRedo");
			Assert.Equal(edited, Native());
		}
	}
}
