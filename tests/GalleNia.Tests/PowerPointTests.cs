using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.tabs.main;
using Microsoft.Office.Core;
using Microsoft.Win32;
using Xunit;
using PP = Microsoft.Office.Interop.PowerPoint;

namespace GalleNia.Tests
{
	/// <summary>
	/// PowerPoint export and import through the PowerPoint stand-in, registered for the test
	/// where PPImport.IsPowerpointAvailable looks for PowerPoint. Message boxes are answered as
	/// they show, and their texts kept.
	/// </summary>
	[Collection("MainForm")]
	public class PowerPointTests : IDisposable
	{
		private const string AppPaths = @"Software\Microsoft\Windows\CurrentVersion\App Paths\powerpnt.exe";

		private readonly string _dir = Path.Combine(Path.GetTempPath(), "powerpoint_" + Guid.NewGuid().ToString("N"));
		private readonly MainForm _form;
		private readonly SEFile _doc;
		private readonly List<string> _messages = new List<string>();
		/// <summary>
		/// For each message box, whether it was shown from another thread than the main window's.
		/// </summary>
		private readonly List<bool> _otherThread = new List<bool>();
		private volatile bool _stop;
		/// <summary>
		/// The first key of AppPaths that the test created, or null if the whole path was there.
		/// </summary>
		private readonly string _createdKey;
		private readonly object _oldValue;

		public PowerPointTests()
		{
			Directory.CreateDirectory(_dir);
			string path = "";
			foreach (string part in AppPaths.Split('\\'))
			{
				path = path == "" ? part : path + "\\" + part;
				using (RegistryKey k = Registry.CurrentUser.OpenSubKey(path))
				{
					if (k == null && _createdKey == null)
						_createdKey = path;
				}
			}
			using (RegistryKey k = Registry.CurrentUser.CreateSubKey(AppPaths))
			{
				_oldValue = k.GetValue("");
				k.SetValue("", Path.Combine(GeneralTool.GetAppDir(), "Microsoft.Office.Interop.PowerPoint.dll"));
			}

			_form = new MainForm(null);
			_doc = _form.getCurrentDoc();
			AnswerMessageBoxes();
		}

		public void Dispose()
		{
			_stop = true;
			_form.InnerControl.Dispose();
			if (_createdKey != null)
				Registry.CurrentUser.DeleteSubKeyTree(_createdKey);
			else
				using (RegistryKey k = Registry.CurrentUser.OpenSubKey(AppPaths, true))
				{
					if (_oldValue == null)
						k.DeleteValue("");
					else
						k.SetValue("", _oldValue);
				}
			Directory.Delete(_dir, true);
		}

		/// <summary>
		/// Closes each message box on its own thread as it shows, keeping its text.
		/// </summary>
		private void AnswerMessageBoxes()
		{
			HashSet<Form> answered = new HashSet<Form>();
			Thread t = new Thread(delegate()
			{
				while (!_stop)
				{
					Thread.Sleep(100);
					Form[] forms;
					try
					{
						forms = Application.OpenForms.Cast<Form>().ToArray();
					}
					catch (InvalidOperationException)
					{
						continue;
					}
					foreach (Form f in forms)
					{
						if (f.GetType().DeclaringType != typeof(MessageBox) || !f.Visible || !answered.Add(f))
							continue;
						FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						bool other = (bool)f.Invoke((Func<bool>)(() => _form.InnerControl.InvokeRequired));
						lock (_messages)
						{
							_messages.Add(text != null ? (string)text.GetValue(f) : f.Text);
							_otherThread.Add(other);
						}
						f.BeginInvoke((MethodInvoker)f.Close);
					}
				}
			});
			t.IsBackground = true;
			t.Start();
		}

		private SEObject Add(int slide, int type, string data)
		{
			_form.SetSelectedSlide(slide);
			Tab tab = (Tab)typeof(MainForm).GetField("_tabMainPage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
			tab.OnAddObject(type, 512, 384, data);
			return _doc.Objects.Last();
		}

		private List<SEObject> On(int slide)
		{
			return _doc.Objects.Where(o => o.SlideID == _doc.Slides[slide].ID).ToList();
		}

		/// <summary>
		/// A movie is left out: PPExport and PPImport run ffmpeg from Application.StartupPath,
		/// which is the test host's folder here.
		/// </summary>
		[Fact]
		public void ExportThenImportGivesBackTheSlidesTextsAndPicture()
		{
			AddSlideForm add = new AddSlideForm(_form);
			for (int i = 0; i < 3; i++)
				add.addBlankSlide();
			Add(0, SEObjectTypes._TEXT2D, "Hello");
			((SEText3DObject)Add(1, SEObjectTypes._TEXT3D, null)).Text = "World";
			string picture = Path.Combine(_dir, "photo.png");
			using (Bitmap b = new Bitmap(80, 60))
			{
				using (Graphics g = Graphics.FromImage(b))
					g.Clear(Color.Orange);
				b.Save(picture);
			}
			Add(2, SEObjectTypes._IMAGE, picture);

			string ppt = Path.Combine(_dir, "talk.ppt");
			new GalleNia.PowerPoint.PPExport().Export(ppt);
			_doc.NewDocument();
			new GalleNia.PowerPoint.PPImport().Import(ppt);

			// Only the export's success message: no shape failed.
			Assert.Single(_messages);
			Assert.Equal(3, _doc.Slides.Count);
			// Each slide comes back with its background as a picture behind the objects; a text
			// box gives no picture of its own.
			Assert.Equal(new[] { typeof(SEImageObject), typeof(SEText2DObject) }, On(0).Select(o => o.GetType()));
			Assert.Equal("Hello", ((SEText2DObject)On(0)[1]).Text);
			Assert.Equal(new[] { typeof(SEImageObject), typeof(SEText2DObject) }, On(1).Select(o => o.GetType()));
			Assert.Equal("WORLD", ((SEText2DObject)On(1)[1]).Text);
			Assert.Equal(new[] { typeof(SEImageObject), typeof(SEImageObject) }, On(2).Select(o => o.GetType()));
			using (Bitmap b = (Bitmap)GeneralTool.LoadImageFromFile(((SEImageObject)On(2)[1]).Filename))
				Assert.Equal(Color.Orange.ToArgb(), b.GetPixel(b.Width / 2, b.Height / 2).ToArgb());
		}

		[Fact]
		public void ImportOfSevenSlidesStopsAtTheDemoLimitOfFive()
		{
			string ppt = Path.Combine(_dir, "seven.ppt");
			PP.Presentation p = new PP.ApplicationClass().Presentations.Add(MsoTriState.msoFalse);
			for (int i = 1; i <= 7; i++)
				p.Slides.Add(i, PP.PpSlideLayout.ppLayoutBlank).Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 100, 300, 60).TextFrame.TextRange.Text = "Slide " + i;
			p.SaveAs(ppt, PP.PpSaveAsFileType.ppSaveAsPresentation, MsoTriState.msoTrue);

			_doc.NewDocument();
			new GalleNia.PowerPoint.PPImport().Import(ppt);

			Assert.Equal(5, _doc.Slides.Count);
			Assert.Equal(new[] { "Slide 1", "Slide 2", "Slide 3", "Slide 4", "Slide 5" }, _doc.Objects.OfType<SEText2DObject>().Select(t => t.Text));
			Assert.Equal(new[] { GalleNia.Properties.Resources.DemoVersionNoMoreThan3Slides_1 + Environment.NewLine + Environment.NewLine + GalleNia.Properties.Resources.DemoVersionNoMoreThan3Slides_2 }, _messages);
		}

		/// <summary>
		/// File › Import from PowerPoint on a modified project asks to save it first; Cancel keeps
		/// the project and opens no file dialog.
		/// </summary>
		[Fact]
		public void ImportAsksToSaveAModifiedProjectFirst()
		{
			new AddSlideForm(_form).addBlankSlide();
			Assert.True(_doc.Modified);
			int slides = _doc.Slides.Count;
			System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
			closer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					if (f.Modal && f.Visible && f.GetType().DeclaringType != typeof(MessageBox))
						f.Close();
			};
			closer.Start();
			typeof(MainForm).GetMethod("OnPPImport", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_form, new object[] { null, EventArgs.Empty });
			closer.Stop();

			// The trial warning, then the question.
			Assert.Equal(2, _messages.Count);
			Assert.Equal(GalleNia.Properties.Resources.ExitConfirmation, _messages[1]);
			Assert.Equal(slides, _doc.Slides.Count);
		}

		/// <summary>
		/// The import runs on a worker thread; its error box is shown from the main window's
		/// thread, where it gets its input under mono, and the wait box closes after it.
		/// </summary>
		[Fact]
		public void ImportOfAFileThatIsNoPresentationShowsItsErrorFromTheWindowThread()
		{
			string bad = Path.Combine(_dir, "bad.ppt");
			File.WriteAllText(bad, "plain text");

			new GalleNia.PowerPoint.PPImport().Import(bad);

			Assert.Contains("is not a presentation", Assert.Single(_messages));
			Assert.Equal(new[] { false }, _otherThread);
		}
	}
}
