/*
 * Drives the main editing tab on a live MainForm that holds one blank slide. Objects are added
 * through Tab.OnAddObject and edited through the property grid editors and the slide view's
 * handlers, which are reached by reflection. Some tests save and reopen the project, and some
 * convert a movie through ffmpeg. Field and Call find private members by walking up the type
 * hierarchy. OnNextDialog must be queued before the call that opens a modal window, because that
 * call does not return until the window closes. Each test instance owns a fresh temp folder, which
 * Dispose deletes together with the form's inner control.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.SEControls.SEPropertyGrid;
using GalleNia.SEControls.SEPropertyGrid.Editors;
using GalleNia.tabs.main;
using GalleNia.tabs.main.SlideDisplayCtrl;
using SEForms.Forms;
using Xunit;

namespace GalleNia.Tests
{
	/// <summary>
	/// The Main tab: objects added through Tab, the property grid editors, the slide view's
	/// commands and the movie import through ffmpeg. Dialogs are answered on their own loop while
	/// the code under test waits in them.
	/// </summary>
	[Collection("MainForm")]
	public class SlideEditorTests : IDisposable
	{
		private readonly MainForm _form;
		private readonly Tab _tab;
		private readonly string _dir;

		public SlideEditorTests()
		{
			// A new GUID per instance keeps one test's pictures, clip and archive apart from
			// another's.
			_dir = Path.Combine(Path.GetTempPath(), "SlideEditorTests" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(_dir);
			_form = new MainForm(null);
			// Selecting slide 0 right after adding it gives the tab a current slide, which the
			// objects added by Add are placed on.
			new AddSlideForm(_form).addBlankSlide();
			_form.SetSelectedSlide(0);
			_tab = Field<Tab>(_form, "_tabMainPage");
		}

		public void Dispose()
		{
			// The recursive delete takes with it every file the test wrote under _dir.
			_form.InnerControl.Dispose();
			Directory.Delete(_dir, true);
		}

		private SEFile Doc { get { return _form.getCurrentDoc(); } }

		/// <summary>
		/// Reflection with BindingFlags.Instance does not return private fields declared on a base
		/// class, so each base type is searched in turn. If no type in the chain declares the name,
		/// MissingFieldException names the runtime type. A wrong T fails at the cast.
		/// </summary>
		private static T Field<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (f != null)
					return (T)f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		private static object Call(object o, string method, params object[] args)
		{
			// DeclaredOnly makes each level answer only for its own methods, so the most derived
			// declaration is found first. Lookup is by name alone, so a name overloaded within one
			// type throws AmbiguousMatchException.
			for (Type t = o.GetType(); ; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m != null)
					return m.Invoke(o, args);
			}
		}

		/// <summary>
		/// Runs answer on the next modal window, on that window's thread, while the code that
		/// opened it waits in it.
		/// </summary>
		private static void OnNextDialog(Action<Form> answer)
		{
			// Runs on a pool thread because the test thread is blocked inside the dialog's modal
			// loop. It polls every 100 ms for at most 600 rounds, roughly a minute. If no dialog
			// shows in that time, it gives up and answers nothing.
			System.Threading.ThreadPool.QueueUserWorkItem(delegate
			{
				for (int i = 0; i < 600; i++)
				{
					System.Threading.Thread.Sleep(100);
					// LastOrDefault takes the most recently opened visible modal form, which is
					// the one on top when dialogs are nested.
					Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
					if (dialog != null)
					{
						// BeginInvoke posts answer to the dialog's own thread, so the controls are
						// touched there while the modal loop keeps running.
						dialog.BeginInvoke(answer, dialog);
						return;
					}
				}
			});
		}

		/// <summary>
		/// Depth-first and pre-order, so buttons, text boxes and combos nested in panels are found
		/// too.
		/// </summary>
		private static IEnumerable<Control> All(Control root)
		{
			foreach (Control c in root.Controls)
			{
				yield return c;
				foreach (Control d in All(c))
					yield return d;
			}
		}

		private static void Press(Form dialog, string text)
		{
			// Matches the button text exactly; First throws if no button carries it.
			All(dialog).OfType<Button>().First(b => b.Text == text).PerformClick();
		}

		/// <summary>
		/// Types a path into mono's file dialog and confirms it.
		/// </summary>
		private static void PickFile(Form dialog, string path)
		{
			// The visible editable combo, the one with DropDown style, is taken as the file name
			// box; read-only combos are skipped by the style test.
			All(dialog).OfType<ComboBox>().First(c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
			Press(dialog, "Open");
		}

		private string MakePicture(string name, int w, int h)
		{
			string path = Path.Combine(_dir, name);
			using (Bitmap b = new Bitmap(w, h))
			{
				using (Graphics g = Graphics.FromImage(b))
					g.Clear(Color.Orange);
				b.Save(path);
			}
			return path;
		}

		/// <summary>
		/// A 3 s 320x240 clip whose stream line has commas inside brackets: "yuv420p(tv, bt709,
		/// progressive)".
		/// </summary>
		private string MakeMovie()
		{
			string path = Path.Combine(_dir, "clip.mp4");
			// lavfi generates a test pattern at 25 fps and a sine tone, both 3 s long, so no input
			// file is needed. -shortest ends the output with the shorter stream, and -y overwrites
			// a clip left from an earlier run.
			RunFFmpeg("-y -f lavfi -i testsrc=size=320x240:rate=25:duration=3 -f lavfi -i sine=duration=3 -pix_fmt yuv420p -c:v libx264 -colorspace bt709 -color_primaries bt709 -color_trc bt709 -color_range tv -c:a aac -shortest \"" + path + "\"");
			return path;
		}

		private static string RunFFmpeg(string args)
		{
			// UseShellExecute must be false for the redirect to work. Stderr is read to its end
			// before WaitForExit so a full pipe cannot stall ffmpeg. Stderr is returned because
			// ffmpeg prints its stream details and progress there.
			Process p = Process.Start(new ProcessStartInfo(GeneralTool.GetAppDir() + "/ffmpeg.exe", args) { UseShellExecute = false, RedirectStandardError = true });
			string err = p.StandardError.ReadToEnd();
			p.WaitForExit();
			return err;
		}

		/// <summary>
		/// Analyze runs ffmpeg from Application.StartupPath, which is the program folder in the
		/// program but the test host's folder here.
		/// </summary>
		private static FFMpegWrapper InProgramFolder(FFMpegWrapper ffmpeg)
		{
			// The private _startupPath is set to the folder that holds ffmpeg.exe, so Analyze and
			// the conversion find the binary.
			typeof(FFMpegWrapper).GetField("_startupPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ffmpeg, GeneralTool.GetAppDir());
			return ffmpeg;
		}

		private SEObject Add(int type, int x, int y, string data)
		{
			int count = Doc.Objects.Count;
			_tab.OnAddObject(type, x, y, data);
			// Exactly one new object must appear, and Last relies on it being appended at the end
			// of Doc.Objects.
			Assert.Equal(count + 1, Doc.Objects.Count);
			return Doc.Objects.Last();
		}

		private SESlideView View { get { return Field<SESlideView>(Field<SESlideViewContainer>(_tab, "_container"), "_seSlideView"); } }

		/// <summary>
		/// The editor of the named row in the grid of the selected object.
		/// </summary>
		private BaseEditor Row(SEObject o, string name)
		{
			// The grid is refilled from the view's current selection, and the assertion checks
			// that this is o. Only BaseEditor controls are scanned, matched on the Name of their
			// private _item.
			_tab.OnSelectObject(View.SelectedObject);
			SEPropertyControl grid = Field<SEPropertyControl>(Field<SESlideViewContainer>(_tab, "_container"), "_properties");
			Assert.Same(o, grid.SelectedItem);
			for (int i = 0; i < grid.NumberControls; i++)
			{
				BaseEditor e = grid.GetControl(i) as BaseEditor;
				if (e != null && Field<SEPropertyItem>(e, "_item").Name == name)
					return e;
			}
			throw new Exception("no row " + name);
		}

		private BaseEditor Select(SEObject o, string name)
		{
			// The view's selection is set first because Row fills the grid from that selection.
			View.SetSelected(o);
			return Row(o, name);
		}

		[Fact]
		public void EachObjectKindAddedThroughTheTabIsSavedAndReadBack()
		{
			// Each kind goes to its own position, so the coordinates read back identify which
			// object came back in which place.
			SEImageObject image = (SEImageObject)Add(SEObjectTypes._IMAGE, 100, 200, MakePicture("photo.png", 64, 32));
			SEMovieObject movie = (SEMovieObject)Add(SEObjectTypes._MOVIE, 110, 210, null);
			SEText2DObject text2D = (SEText2DObject)Add(SEObjectTypes._TEXT2D, 120, 220, "Hello");
			SEText3DObject text3D = (SEText3DObject)Add(SEObjectTypes._TEXT3D, 130, 230, null);
			SECubeObject cube = (SECubeObject)Add(SEObjectTypes._CUBE, 140, 240, null);
			image.Opacity = 40;
			movie.Loop = true;
			text2D.Color = Color.Red;
			text2D.Justify = (int)GeneralTool.Justify.RIGHT;
			text3D.Text = "Deep";
			text3D.Material = 3;
			cube.AngleX = 30;
			// ZOrder follows the order of addition: five objects get 0 to 4.
			Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Doc.Objects.Select(o => o.ZOrder));

			string sef = Path.Combine(_dir, "show.sef");
			Doc.Filename = sef;
			// The archive is written to the .sef path set just above. NewDocument then empties the
			// current document before it is read back.
			Doc.SaveArchive();
			Doc.NewDocument();
			// The picture comes back from the archive.
			File.Delete(image.Filename);
			Assert.True(Doc.OpenArchive(sef, null, 0));

			List<SEObject> read = Doc.Objects;
			Assert.Equal(new[] { typeof(SEImageObject), typeof(SEMovieObject), typeof(SEText2DObject), typeof(SEText3DObject), typeof(SECubeObject) }, read.Select(o => o.GetType()));
			Assert.Equal(new[] { 100, 110, 120, 130, 140 }, read.Select(o => o.X));
			Assert.Equal(new[] { 200, 210, 220, 230, 240 }, read.Select(o => o.Y));
			SEImageObject image2 = (SEImageObject)read[0];
			Assert.Equal(40, image2.Opacity);
			// RealWidth and RealHeight come from the 64 by 32 picture, not from the object's
			// scale.
			Assert.Equal(new[] { 64, 32 }, new[] { image2.RealWidth, image2.RealHeight });
			Assert.True(File.Exists(image2.Filename), image2.Filename);
			Assert.True(((SEMovieObject)read[1]).Loop);
			Assert.Equal("Hello", ((SEText2DObject)read[2]).Text);
			Assert.Equal(Color.Red.ToArgb(), ((SEText2DObject)read[2]).Color.ToArgb());
			Assert.Equal((int)GeneralTool.Justify.RIGHT, ((SEText2DObject)read[2]).Justify);
			Assert.Equal("Deep", ((SEText3DObject)read[3]).Text);
			Assert.Equal(3, ((SEText3DObject)read[3]).Material);
			Assert.Equal(30, ((SECubeObject)read[4]).AngleX);
		}

		/// <summary>
		/// Each row kind writes the value set in its control back to the selected object. X and
		/// Scale are the Pro rows (registered behind SESerial.isPro), built here as registerItem
		/// builds them.
		/// </summary>
		[Fact]
		public void ValueEditorsWriteThroughToTheObject()
		{
			SEImageObject image = (SEImageObject)Add(SEObjectTypes._IMAGE, 100, 100, MakePicture("a.png", 40, 40));
			SEText2DObject text2D = (SEText2DObject)Add(SEObjectTypes._TEXT2D, 200, 200, "Hello");
			SEText3DObject text3D = (SEText3DObject)Add(SEObjectTypes._TEXT3D, 300, 300, null);
			SECubeObject cube = (SECubeObject)Add(SEObjectTypes._CUBE, 400, 400, null);

			// Select rebuilds the grid for each object. 3D text is edited through a single-line
			// SETextBox, 2D text through a multi-line SETextArea.
			Field<SETextBox>(Select(text3D, "Text"), "_value").Text = "Typed";
			Assert.Equal("Typed", text3D.Text);
			Field<SETextArea>(Select(text2D, "Text"), "_value").Text = "two\nlines";
			Assert.Equal("two\nlines", text2D.Text);

			BaseEditor colour = Row(text2D, "Color");
			Field<SEColorControl>(colour, "_preview").Color = Color.Blue;
			// Only the preview is set. The test then expects the click handler to write the
			// preview's colour to the object, with no colour dialog shown.
			Call(colour, "_choose_Click", null, EventArgs.Empty);
			Assert.Equal(Color.Blue, text2D.Color);
			BaseEditor gradient = Row(text2D, "Gradient");
			Field<SEColorControl>(gradient, "_preview").Color = Color.Green;
			Call(gradient, "_choose_Click", null, EventArgs.Empty);
			// The gradient editor both switches the gradient on and stores the colour.
			Assert.True(text2D.Gradient._enabled);
			Assert.Equal(Color.Green, text2D.Gradient._color);
			Call(Row(text2D, "Justify"), "_left_Click", null, EventArgs.Empty);
			Assert.Equal((int)GeneralTool.Justify.LEFT, text2D.Justify);

			BaseEditor shadow = Select(image, "Shadow");
			Field<SECheckBox>(shadow, "_check").Checked = true;
			Call(shadow, "_check_Click", null, EventArgs.Empty);
			Assert.True(image.Shadow);
			Field<SENumericUpDown>(Row(image, "Opacity"), "_value").Value = 40;
			Assert.Equal(40, image.Opacity);
			Field<SENumericUpDown>(Row(image, "OutlineWidth"), "_value").Value = 4;
			Assert.Equal(4, image.OutlineWidth);
			BaseEditor outline = Row(image, "OutlineColor");
			Field<SEColorControl>(outline, "_preview").Color = Color.Red;
			Call(outline, "_choose_Click", null, EventArgs.Empty);
			Assert.Equal(Color.Red, image.OutlineColor);
			// The field takes seconds and the object stores milliseconds: 2.5 becomes 2500.
			Field<SENumericUpDown>(Row(image, "StartOffset"), "_value").Value = 2.5f;
			Assert.Equal(2500, image.StartOffset);
			// Ticking the click radio stores -1 in place of a time.
			Field<SERadioButton>(Row(image, "StartOffset"), "_clickRadio").Checked = true;
			Assert.Equal(-1, image.StartOffset);
			BaseEditor end = Row(image, "Duration");
			Field<SECheckBox>(end, "_infinite").Checked = false;
			// Unticking infinite and firing the handler gives a default of 10000 ms. The next
			// value, 3, is then stored as 3000.
			Call(end, "_infinite_CheckedChanged", null, EventArgs.Empty);
			Assert.Equal(10000, image.Duration);
			Field<SENumericUpDown>(end, "_value").Value = 3;
			Assert.Equal(3000, image.Duration);

			Field<SENumericUpDown>(Select(cube, "AngleX"), "_value").Value = 30;
			Assert.Equal(30, cube.AngleX);

			// EditorFactory.Create builds an editor from just a name and an object. It picks
			// IntEditor for X and FloatEditor for Scale, and both write through as the grid's rows
			// do.
			BaseEditor x = EditorFactory.Create(new SEPropertyItem { Name = "X", Object = cube });
			Assert.IsType<IntEditor>(x);
			Field<SENumericUpDown>(x, "_value").Value = 123;
			Assert.Equal(123, cube.X);
			BaseEditor scale = EditorFactory.Create(new SEPropertyItem { Name = "Scale", Object = cube });
			Assert.IsType<FloatEditor>(scale);
			Field<SENumericUpDown>(scale, "_value").Value = 0.5f;
			Assert.Equal(0.5f, cube.Scale);
		}

		/// <summary>
		/// The list rows: each choice picked in the combo is written as the object expects it
		/// (an ID, a name, an effect or a font), and the text image's style buttons set bits.
		/// </summary>
		[Fact]
		public void ChoiceEditorsWriteThePickedChoice()
		{
			SEImageObject image = (SEImageObject)Add(SEObjectTypes._IMAGE, 100, 100, null);
			SEText2DObject text2D = (SEText2DObject)Add(SEObjectTypes._TEXT2D, 200, 200, "Hello");
			SEText3DObject text3D = (SEText3DObject)Add(SEObjectTypes._TEXT3D, 300, 300, null);
			SECubeObject cube = (SECubeObject)Add(SEObjectTypes._CUBE, 400, 400, null);

			Field<SEComboBox>(Select(text3D, "Material"), "_value").SelectedIndex = 2;
			Assert.Equal(2, text3D.Material);
			BaseEditor outline = Select(image, "Outline");
			Field<SEComboBox>(outline, "_value").SelectedIndex = 1;
			// Outline stores the chosen item's ID, not the combo index.
			Assert.Equal(Field<SEPropertyItem>(outline, "_item").Choices[1].ID, image.Outline);

			BaseEditor start = Row(image, "StartEffect");
			Assert.IsType<EffectEditor>(start);
			// The third choice is read before it is picked. The effect then carries that choice's
			// ID and its default duration.
			SEPropertyItem.ChoiceItem effect = Field<SEPropertyItem>(start, "_item").Choices[2];
			Field<SEComboBox>(start, "_value").SelectedIndex = 2;
			Assert.Equal(effect.ID, image.StartEffect._type);
			Assert.Equal(effect.defaultDuration, image.StartEffect._durationOrSpeed);

			BaseEditor font = Select(text2D, "Font");
			Assert.IsType<StringComboEditor>(font);
			Field<SEComboBox>(font, "_value").SelectedItem = "Arial Narrow";
			Assert.Equal("Arial Narrow", text2D.Font);
			BaseEditor alpha = Select(cube, "CubeAlpha");
			Field<SEComboBox>(alpha, "_value").SelectedItem = Properties.Resources.AlphaLevelSemiTransparent;
			Assert.Equal(Properties.Resources.AlphaLevelSemiTransparent, cube.CubeAlpha);
			BaseEditor anim = Row(cube, "AnimEffect");
			Assert.IsType<CubeAnimEffectEditor>(anim);
			SEPropertyItem.ChoiceItem last = Field<SEPropertyItem>(anim, "_item").Choices.Last();
			// The cube animation is picked by its display name; the object stores the matching ID.
			Field<SEComboBox>(anim, "_value").SelectedItem = last.name;
			Assert.Equal(last.ID, cube.AnimEffect._type);

			// This text image object is never added to the document. Its editors are built
			// straight from its own PropertyItems.
			SETextImageObject textImage = new SETextImageObject(Doc.GetNextFreeObjectID());
			SEPropertyItem fontEx = textImage.PropertyItems.First(i => i.Name == "FontEx");
			BaseEditor fontEditor = EditorFactory.Create(fontEx);
			Assert.IsType<FontEditor>(fontEditor);
			Field<SEComboBox>(fontEditor, "_valueCombo").SelectedItem = fontEx.Choices.Last().name;
			Assert.Equal(fontEx.Choices.Last().name, textImage.FontEx._font);
			// The style editor is asked for by its editor number, with no choice list.
			BaseEditor style = EditorFactory.Create(new SEPropertyItem { Name = "Style", Object = textImage, Editor = 19 });
			Call(style, "_bold_Click", null, EventArgs.Empty);
			Call(style, "_underline_Click", null, EventArgs.Empty);
			// Each button adds its flag: Bold (1) and Underline (4) give 5.
			Assert.Equal((int)(FontStyle.Bold | FontStyle.Underline), textImage.Style);
			// Opened on a font that offers only regular and bold, the editor drops the underline.
			SEPropertyItem.ChoiceItem boldOnly = new SEPropertyItem.ChoiceItem { name = textImage.FontEx._font, defaultDuration = 8 | (int)FontStyle.Bold };
			// The only choice is named after the current font, so the editor opens on it and takes
			// its allowed styles from it.
			BaseEditor trimmed = EditorFactory.Create(new SEPropertyItem { Name = "FontEx", Object = textImage, Editor = FontEditor.ID, Choices = new List<SEPropertyItem.ChoiceItem> { boldOnly } });
			// Bold stays pressed; underline, which that choice does not allow, is released.
			Assert.Equal(new[] { true, false }, new[] { ((CheckBox)Field<SEPushButton>(trimmed, "_bold").InnerControl).Checked, ((CheckBox)Field<SEPushButton>(trimmed, "_underline").InnerControl).Checked });
		}

		/// <summary>
		/// The rows that open a window: a cube face picture from the file dialog, and a click
		/// action whose address is typed in ClickEditorSettingsDlg.
		/// </summary>
		[Fact]
		public void DialogEditorsWriteWhatTheDialogReturns()
		{
			SECubeObject cube = (SECubeObject)Add(SEObjectTypes._CUBE, 400, 400, null);
			string picture = MakePicture("face.jpg", 90, 60);
			BaseEditor face = Select(cube, "Filename2");
			// Queued before the click because _choose_Click blocks in the file dialog until
			// PickFile confirms it.
			OnNextDialog(d => PickFile(d, picture));
			Call(face, "_choose_Click", null, EventArgs.Empty);
			// The face is stored under a .png name next to the project, whatever the picked file's
			// extension, and keeps the picture's width of 90.
			Assert.EndsWith("face.png", cube.Filename2.filename);
			Assert.Equal(90, cube.Filename2.w);
			Assert.True(File.Exists(cube.Filename2.filename));

			SEImageObject image = (SEImageObject)Add(SEObjectTypes._IMAGE, 100, 100, null);
			BaseEditor click = Select(image, "ClickTarget");
			// The combo index is used as the target value, so picking it sets _target directly.
			Field<SEComboBox>(click, "_value").SelectedIndex = SEObject.TClick.CLICK_BLANK;
			Assert.Equal(SEObject.TClick.CLICK_BLANK, image.ClickTarget._target);
			OnNextDialog(d =>
			{
				All(d).OfType<TextBox>().First(t => t.Visible).Text = "example.org";
				Press(d, Properties.Resources.okLabel);
			});
			Call(click, "_prop_Clicked", null, EventArgs.Empty);
			Assert.Equal("http://example.org", image.ClickTarget._url);
		}

		/// <summary>
		/// ffmpeg 5.1's own lines: the stream line of Analyze has commas inside brackets, and a
		/// progress line prints "time=00:00:02.97".
		/// </summary>
		[Fact]
		public void FFMpegWrapperReadsTheSizeAndTheProgressOfFFmpeg51()
		{
			string clip = MakeMovie();
			FFMpegWrapper ffmpeg = InProgramFolder(new FFMpegWrapper());
			ffmpeg.InFilename = clip;
			ffmpeg.Analyze();
			// TotalLength is in whole seconds, so the 3 s clip gives 3.
			Assert.Equal(new[] { 320, 240, 3 }, new[] { ffmpeg.Width, ffmpeg.Height, ffmpeg.TotalLength });

			// A second run decodes 2 s into the null muxer. Its last line containing time=0 is a
			// real progress line to replay.
			string output = RunFFmpeg("-y -i \"" + clip + "\" -t 2 -f null -");
			string line = output.Split('\r', '\n').Last(l => l.Contains("time=0"));
			string replay = Path.Combine(_dir, "progress.txt");
			File.WriteAllText(replay, line);
			Process p = Field<Process>(ffmpeg, "_process");
			// The wrapper's own Process is pointed at a shell that prints the saved line to
			// stderr. GetPercentConversion then reads it as if ffmpeg had printed it.
			p.StartInfo.FileName = "/bin/sh";
			p.StartInfo.Arguments = "-c 'cat \"" + replay + "\" >&2'";
			p.Start();
			// Integer arithmetic: 2 s of the 3 s total gives 2 * 100 / 3 = 66.
			Assert.Equal(2 * 100 / 3, ffmpeg.GetPercentConversion());
			// Waiting for the shell to exit lets Dispose delete the folder without a running
			// process inside it.
			p.WaitForExit();
		}

		/// <summary>
		/// A movie added through the tab is converted with its sound; the object gets the
		/// converted size and file, and the preview frames are written beside it.
		/// </summary>
		[Fact]
		public void MovieIsImportedWithItsSizeAndPreviewFrames()
		{
			string clip = MakeMovie();
			OnNextDialog(d =>
			{
				// The converter behind the dialog is pointed at the program folder before the
				// sound button is pressed. The conversion then runs while Add is still waiting.
				InProgramFolder(Field<FFMpegWrapper>(Field<VideoSelectAudioForm>(d, "_parent"), "_ffmpeg"));
				Press(d, Properties.Resources.VideoSoundButton);
			});
			SEMovieObject movie = (SEMovieObject)Add(SEObjectTypes._MOVIE, 300, 200, clip);
			Assert.Equal(new[] { 320, 240 }, new[] { movie.MovieWidth, movie.MovieHeight });
			Assert.True(movie.HasSound);
			Assert.EndsWith("_clip.wmv", movie.Filename);
			Assert.True(new FileInfo(movie.Filename).Length > 0);
			// Cutting the 4-character extension gives the base name for the preview frames,
			// numbered _1 to _5.
			string frames = movie.Filename.Substring(0, movie.Filename.Length - 4);
			for (int i = 1; i <= 5; i++)
				Assert.True(File.Exists(frames + "_" + i + ".png"), frames + "_" + i + ".png");
			// Backslashes become slashes so ffmpeg on this platform can open the path. Probing the
			// output confirms the wmv2 video stream.
			Assert.Contains("Video: wmv2", RunFFmpeg("-i \"" + movie.Filename.Replace('\\', '/') + "\""));
			SEMovieDisplay display = (SEMovieDisplay)View.SelectedObject;
			Assert.Equal(new[] { 320, 240 }, new[] { display.RealWidth, display.RealHeight });
		}

		/// <summary>
		/// The slide view: picker selection, mouse move, resize and rotate, arrow keys, the
		/// context menu's presets and z-order, and copy, cut, paste and delete.
		/// </summary>
		[Fact]
		public void ViewCommandsChangeTheDocumentObjects()
		{
			SEText2DObject text = (SEText2DObject)Add(SEObjectTypes._TEXT2D, 300, 300, "Hello");
			SEImageObject image = (SEImageObject)Add(SEObjectTypes._IMAGE, 600, 400, MakePicture("b.png", 200, 100));
			SESlideView view = View;
			// The view as the container lays it out: 4:3, here at the slide's own size.
			view.Set43Size(new Size(1054, 798));

			SEComboBox picker = Field<SEComboBox>(Field<SESlideViewContainer>(_tab, "_container"), "_selectedObjectCombo");
			// The picker lists objects in document order: index 0 is the text, index 1 the image.
			picker.SelectedIndex = 0;
			Assert.Equal(text.ID, view.Selected);
			picker.SelectedIndex = 1;
			SEObjectDisplay d = view.SelectedObject;
			Assert.Equal(image.ID, d.ID);
			// A view 1001 wide is 750 high, so its axes scale a little differently: the top row of
			// the object, in vertical slide units, still hits it.
			view.Set43Size(new Size(1031, 798));
			// The top edge is the centre Y minus half the raw height times the scale.
			int top = (int)(d.Y - Field<int>(d, "_rh") * Field<float>(d, "_scale") / 2);
			// The first screen row whose converted slide Y reaches that edge must still select the
			// object.
			Assert.True(d.IsSelected(view.ConvertToXScreen(d.X), Enumerable.Range(0, 750).First(y => view.ConvertToYFinal(y) >= top)));
			view.Set43Size(new Size(1054, 798));

			int sx = view.ConvertToXScreen(600), sy = view.ConvertToYScreen(400);
			// A press at the image centre, a move of 60 by 30 screen pixels and a release drag it
			// right and down.
			Call(view, "OnMouseDown", true, sx, sy);
			Call(view, "OnMouseMove", true, sx + 60, sy + 30);
			Call(view, "OnMouseUp", true, sx + 60, sy + 30);
			Assert.True(image.X > 600 && image.Y > 400, image.X + "," + image.Y);
			int x = image.X;
			object[] key = { new Message(), Keys.Right };
			// One Right arrow moves the selected object by exactly one slide unit.
			Call(view.InnerControl, "ProcessCmdKey", key);
			Assert.Equal(x + 1, image.X);

			float scale = image.Scale;
			// The grab point is 3 px inside the bottom-right corner of the scaled image, where
			// dragging outward enlarges it.
			int right = view.ConvertToXScreen(d.X + (int)(Field<int>(d, "_rw") * scale / 2)) - 3;
			int bottom = view.ConvertToYScreen(d.Y + (int)(Field<int>(d, "_rh") * scale / 2)) - 3;
			Call(view, "OnMouseDown", true, right, bottom);
			Call(view, "OnMouseMove", true, right + 80, bottom + 40);
			Call(view, "OnMouseUp", true, right + 80, bottom + 40);
			Assert.True(image.Scale > scale, image.Scale + " " + scale);
			// From 3 px inside the bottom-left corner, a straight downward drag changes the angle
			// rather than the scale.
			int left = view.ConvertToXScreen(d.X - (int)(Field<int>(d, "_rw") * image.Scale / 2)) + 3;
			bottom = view.ConvertToYScreen(d.Y + (int)(Field<int>(d, "_rh") * image.Scale / 2)) - 3;
			Call(view, "OnMouseDown", true, left, bottom);
			Call(view, "OnMouseMove", true, left, bottom + 100);
			Call(view, "OnMouseUp", true, left, bottom + 100);
			Assert.NotEqual(0, image.Angle);

			// The rotation and scale presets set fixed values, 90 and 0.25, which the copy is
			// checked against below.
			Call(view, "onRotation3");
			Assert.Equal(90, image.Angle);
			Call(view, "onScale0");
			Assert.Equal(0.25f, image.Scale);
			// With two objects, sending the image back and then to the front swaps the two ZOrder
			// values each time.
			Call(view, "toBack");
			Assert.Equal(new[] { 1, 0 }, new[] { text.ZOrder, image.ZOrder });
			Call(view, "toFront");
			Assert.Equal(new[] { 0, 1 }, new[] { text.ZOrder, image.ZOrder });

			Call(view, "onCopy");
			Call(view, "onPaste");
			SEImageObject copy = (SEImageObject)Doc.Objects.Last();
			Assert.Equal(3, Doc.Objects.Count);
			// The pasted copy keeps the file, angle and scale, gets a new ID and becomes the
			// selection.
			Assert.Equal(new object[] { image.Filename, 90, 0.25f }, new object[] { copy.Filename, copy.Angle, copy.Scale });
			Assert.NotEqual(image.ID, copy.ID);
			Assert.Equal(copy.ID, view.Selected);
			Call(view, "onCut");
			Assert.DoesNotContain(Doc.Objects, o => o.ID == copy.ID);
			// The cut object is still on the clipboard, so pasting brings a third image back.
			Call(view, "onPaste");
			Assert.Equal(3, Doc.Objects.Count);
			Assert.IsType<SEImageObject>(Doc.Objects.Last());
			// Data of another program that is neither text, files nor a bitmap adds nothing.
			Clipboard.SetData("image/png", new byte[] { 1, 2, 3 });
			Call(view, "onPaste");
			Assert.Equal(3, Doc.Objects.Count);
			view.SetSelected(text);
			// The deleted object is kept as LastDeletedObject, and the view is left with nothing
			// selected.
			Call(view, "onDelete");
			Assert.DoesNotContain(Doc.Objects, o => o.ID == text.ID);
			Assert.Equal(text.ID, Doc.LastDeletedObject.ID);
			// With nothing selected, an arrow key moves nothing.
			Assert.Null(view.SelectedObject);
			// Passes when the key press returns without an exception and with no object to move.
			Call(view.InnerControl, "ProcessCmdKey", key);
		}

		/// <summary>
		/// A double click edits 2D text in EnterTextForm, 3D text in EnterTextFormSingleLine, and
		/// asks an image for a new file.
		/// </summary>
		[Fact]
		public void DoubleClickEditsTheObject()
		{
			SEText2DObject text2D = (SEText2DObject)Add(SEObjectTypes._TEXT2D, 300, 300, "Hello");
			// Queued first because OnDoubleClick blocks in EnterTextForm until OK is pressed.
			OnNextDialog(d =>
			{
				All(d).OfType<TextBox>().First().Text = "Two\r\nlines";
				Press(d, Properties.Resources.okLabel);
			});
			Call(View, "OnDoubleClick");
			Assert.Equal("Two\r\nlines", text2D.Text);

			SEText3DObject text3D = (SEText3DObject)Add(SEObjectTypes._TEXT3D, 300, 300, null);
			OnNextDialog(d =>
			{
				All(d).OfType<TextBox>().First().Text = "Solid";
				Press(d, Properties.Resources.okLabel);
			});
			Call(View, "OnDoubleClick");
			Assert.Equal("Solid", text3D.Text);

			SEImageObject image = (SEImageObject)Add(SEObjectTypes._IMAGE, 300, 300, null);
			string picture = MakePicture("new.bmp", 120, 80);
			OnNextDialog(d => PickFile(d, picture));
			Call(View, "OnDoubleClick");
			// The picked new.bmp is stored under a .jpg name, with the picture's own 120 by 80
			// size.
			Assert.EndsWith("new.jpg", image.Filename);
			Assert.Equal(new[] { 120, 80 }, new[] { image.RealWidth, image.RealHeight });
		}

		/// <summary>
		/// A dropped file, a dropped text and a command icon's drag data each add an object
		/// where they fall, and the drag is accepted whatever the clipboard holds.
		/// </summary>
		[Fact]
		public void DropsAddObjectsWhereTheyFall()
		{
			SESlideView view = View;
			// Slide point (200, 150) is turned into screen coordinates, and every drop falls
			// there.
			int sx = view.ConvertToXScreen(200), sy = view.ConvertToYScreen(150);
			SEForms.Clipboard.SEClipboardItem icon = new SEForms.Clipboard.SEClipboardItem { _type = SEForms.Clipboard.SEClipboardType.TEXT3D, _data = "" };
			IDataObject[] drops =
			{
				new DataObject(DataFormats.FileDrop, new[] { MakePicture("dropped.png", 50, 50) }),
				new DataObject(DataFormats.StringFormat, "Dropped words"),
				new DataObject(DataFormats.StringFormat, icon.ToString()),
			};
			// Emptying the clipboard shows that DragOver accepts the drag without help from it.
			Clipboard.Clear();
			foreach (IDataObject data in drops)
			{
				DragEventArgs over = new DragEventArgs(data, 0, sx, sy, DragDropEffects.All, DragDropEffects.None);
				Call(view, "SEControl_DragOver", null, over);
				Assert.Equal(DragDropEffects.All, over.Effect);
				// AddObject stages the dropped data, and OnDragDrop then adds the object at the
				// drop point.
				SEForms.Clipboard.SEDragDrop.AddObject(data);
				Call(view, "OnDragDrop", sx, sy);
				// The object sits at the screen point converted back to slide units, which can
				// differ slightly from 200, 150.
				Assert.Equal(new[] { view.ConvertToXFinal(sx), view.ConvertToYFinal(sy) }, new[] { Doc.Objects.Last().X, Doc.Objects.Last().Y });
			}
			// A file becomes an image, plain text a 2D text, and the icon's serialized item a 3D
			// text.
			Assert.Equal(new[] { typeof(SEImageObject), typeof(SEText2DObject), typeof(SEText3DObject) }, Doc.Objects.Select(o => o.GetType()));
			Assert.Equal(50, ((SEImageObject)Doc.Objects[0]).RealWidth);
			Assert.Equal("Dropped words", ((SEText2DObject)Doc.Objects[1]).Text);
		}
	}
}
