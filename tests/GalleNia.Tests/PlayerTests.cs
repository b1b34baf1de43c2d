using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using Xunit;

namespace GalleNia.Tests
{
	/// <summary>
	/// What the editor hands to the player (se.exe, the stand-in of stubs/Player): the file of the
	/// current slide, of the show from the current slide, and the talk-over and music sync
	/// recordings.
	/// </summary>
	[Collection("MainForm")]
	public class PlayerTests : IDisposable
	{
		private MainForm _form = new MainForm(null);
		private string _tmpFile = GeneralTool.GetTmpPath() + "/tmp/player_test.set";

		public void Dispose()
		{
			_form.InnerControl.Dispose();
			File.Delete(_tmpFile);
		}

		private SEFile Doc
		{
			get { return _form.getCurrentDoc(); }
		}

		private static object Call(object o, string method, params object[] args)
		{
			return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null,
				Array.ConvertAll(args, a => a.GetType()), null).Invoke(o, args);
		}

		/// <summary>
		/// Opens a recording dialog as its menu item does, clicks Start, which runs se.exe from
		/// Application.StartupPath, then Save once the dialog has seen se.exe end. The test host's
		/// folder is the StartupPath here: se.exe and ffmpeg.exe stand there while the dialog runs.
		/// </summary>
		private void Record(string handler)
		{
			string[] programs = { "se.exe", "ffmpeg.exe" };
			foreach (string name in programs)
				File.Copy(GeneralTool.GetAppDir() + "/" + name, Application.StartupPath + "/" + name, true);
			// A shown window of the program, as the main window is when the menu opens the dialog.
			Form window = new Form();
			window.Show();
			bool started = false;
			Timer timer = new Timer { Interval = 200 };
			timer.Tick += delegate
			{
				Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
				if (dlg == null)
					return;
				if (!started)
				{
					started = true;
					Call(dlg, "_startButton_Click", dlg, EventArgs.Empty);
				}
				else if (dlg.GetType().GetField("_process", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg) == null)
				{
					timer.Stop();
					Call(dlg, "_saveButton_Click", dlg, EventArgs.Empty);
				}
			};
			try
			{
				timer.Start();
				typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_form, new object[] { null, EventArgs.Empty });
				// Closing the dialog gives the program's windows their input back.
				Assert.True((bool)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("IsEnabled", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { window.Handle }));
			}
			finally
			{
				timer.Dispose();
				window.Dispose();
				foreach (string name in programs)
					File.Delete(Application.StartupPath + "/" + name);
			}
		}

		/// <summary>
		/// Three blank slides of 4000, 5000 and 6000 ms, one cube on each, and a music on the first.
		/// </summary>
		private void Show()
		{
			AddSlideForm add = new AddSlideForm(_form);
			for (int i = 0; i < 3; i++)
			{
				add.addBlankSlide();
				_form.SetSelectedSlide(i);
				Doc.Slides[i].Duration = 4000 + 1000 * i;
				SECubeObject cube = new SECubeObject(Doc.GetNextFreeObjectID());
				cube.SlideID = Doc.Slides[i].ID;
				Doc.Objects.Add(cube);
			}
			SEMusic music = new SEMusic(Doc.GetNextFreeMusicID());
			music.SlideId = Doc.Slides[0].ID;
			music.Filename = "\\tmp\\song.mp3";
			Doc.Musics.Add(music);
		}

		/// <summary>
		/// The file as the program reads a SE-FILE back.
		/// </summary>
		private SEFile Written()
		{
			SEFile file = new SEFile(_form);
			file.Open(_tmpFile);
			return file;
		}

		[Fact]
		public void PlaySlideHandsOverThatSlideAndTheMusicCarriedFromTheFirst()
		{
			Show();
			Doc.SaveTmpOne(_tmpFile, 2);

			SEFile file = Written();
			Assert.Equal(Doc.Slides[2].ID, Assert.Single(file.Slides).ID);
			Assert.Equal(Doc.Slides[2].ID, Assert.Single(file.Objects).SlideID);
			// The music of slide 0 starts 4000 + 5000 ms into it, and the show's own is untouched.
			Assert.Equal(9000, Assert.Single(file.Musics).StartTime);
			Assert.Equal(0, Doc.Musics[0].StartTime);
		}

		[Fact]
		public void PreviewHandsOverTheSlidesFromTheCurrentOne()
		{
			Show();
			Doc.SaveTmpPreview(_tmpFile, 1);

			SEFile file = Written();
			Assert.Equal(new int[] { Doc.Slides[1].ID, Doc.Slides[2].ID }, file.Slides.ConvertAll(s => s.ID).ToArray());
			Assert.Equal(2, file.Objects.Count);
			Assert.DoesNotContain(file.Objects, o => o.SlideID == Doc.Slides[0].ID);
			Assert.Equal(4000, Assert.Single(file.Musics).StartTime);
		}

		/// <summary>
		/// The stand-in records each slide's own time; the talk-over adds 500 ms to each and
		/// replaces the musics by the recorded speech.
		/// </summary>
		[Fact]
		public void TalkOverAppliesTheRecordedTimesAndSpeech()
		{
			Show();
			File.Delete(GeneralTool.GetTmpPath() + "/tmp/speak.mp3");
			Record("OnRecordTalkOver");

			Assert.Equal(new int[] { 4500, 5500, 6500 }, Doc.Slides.ConvertAll(s => s.Duration).ToArray());
			Assert.EndsWith("speak.mp3", Assert.Single(Doc.Musics).Filename);
			Assert.True(File.Exists(Assert.Single(Doc.Musics).Filename));
		}

		/// <summary>
		/// A slide going on by key and time is recorded by key only; the recorded time then
		/// drives it.
		/// </summary>
		[Fact]
		public void MusicSyncMakesTheRecordedTimesDriveTheSlides()
		{
			Show();
			Doc.Slides[1].KeyTransition = true;
			Record("OnRecordMusicSync");

			Assert.Equal(5000, Doc.Slides[1].Duration);
			Assert.False(Doc.Slides[1].KeyTransition);
			Assert.True(Doc.Slides[1].TimeTransition);
		}
	}
}
