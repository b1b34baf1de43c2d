using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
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
		/// Clicks Start of a recording dialog. The dialog runs se.exe from Application.StartupPath,
		/// which is the test host's folder here, so the stand-in is then run as the dialog runs it.
		/// </summary>
		private static void Record(object dlg, string file, string mode)
		{
			try
			{
				Call(dlg, "_startButton_Click", dlg, EventArgs.Empty);
			}
			catch (TargetInvocationException)
			{
			}
			ProcessStartInfo info = new ProcessStartInfo(GeneralTool.GetAppDir() + "/se.exe", "\"" + file + "\" " + mode);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			using (Process p = Process.Start(info))
			{
				p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				Assert.Equal(0, p.ExitCode);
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
			TalkOverDlg dlg = new TalkOverDlg();
			Record(dlg, GeneralTool.GetTmpPath() + "/tmp/tmp_to.set", "-r");
			Call(dlg, "_saveButton_Click", dlg, EventArgs.Empty);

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
			MusicSyncDlg dlg = new MusicSyncDlg();
			Record(dlg, GeneralTool.GetTmpPath() + "/tmp/tmp_ms.set", "-m");
			Call(dlg, "_saveButton_Click", dlg, EventArgs.Empty);

			Assert.Equal(5000, Doc.Slides[1].Duration);
			Assert.False(Doc.Slides[1].KeyTransition);
			Assert.True(Doc.Slides[1].TimeTransition);
		}
	}
}
