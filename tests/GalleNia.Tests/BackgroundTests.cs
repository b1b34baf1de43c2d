using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using GalleNia;
using GalleNia.Backgrounds;
using GalleNia.DataHandling;
using GalleNia.tabs.background;
using GalleNia.tabs.common;
using GalleNia.Tools;
using SEForms.Forms;
using Xunit;

namespace GalleNia.Tests
{
	/// <summary>
	/// The Background tab: the library parser, every BG_ editor, and choosing and customising a
	/// preset through the tab, on a whole MainForm (the editors draw their preview on it).
	/// </summary>
	[Collection("MainForm")]
	public class BackgroundTests : IDisposable
	{
		private const string TAG = "<][>";
		private const string A = @"\tmp\a.jpg", B = @"\tmp\b.jpg", C = @"\tmp\c.jpg";
		private MainForm _form = new MainForm(null);

		public BackgroundTests()
		{
			// The pictures the parameter strings name, where the editors' Browse buttons put them.
			foreach (string m in new[] { A, B, C })
			{
				Directory.CreateDirectory(Path.GetDirectoryName(GeneralTool.AddFullPath(m)));
				File.Copy(GeneralTool.GetAppDir() + "/Data/lens1.jpg", GeneralTool.AddFullPath(m), true);
			}
		}

		public void Dispose()
		{
			_form.InnerControl.Dispose();
			foreach (string m in new[] { A, B, C })
				File.Delete(GeneralTool.AddFullPath(m));
		}

		private static object Field(object o, Type t, string name)
		{
			return t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		private static string Join(params string[] values)
		{
			return string.Join(TAG, values) + TAG;
		}

		/// <summary>
		/// The editor the tab builds for a type: the BG_ class whose BASE_BACKGROUND_ID is the type
		/// rounded down to tens.
		/// </summary>
		private static BaseBackground Editor(SEBackground bg)
		{
			SEFactory factory = new SEFactory();
			factory.Path = "GalleNia.Backgrounds";
			factory.ClassStart = "BG_";
			foreach (string name in factory.getClasses())
			{
				Type t = typeof(BaseBackground).Assembly.GetType(factory.Path + "." + name);
				if ((int)t.GetField("BASE_BACKGROUND_ID").GetValue(null) == bg.TypeID / 10 * 10)
					return (BaseBackground)Activator.CreateInstance(t, bg);
			}
			return null;
		}

		[Fact]
		public void ParserReadsAShippedPreset()
		{
			BackgroundList list = new BackgroundList(null);
			list.Directory = MainForm.BackgroundFullPath;

			// Blue.bg: comments cut, B as 1, P copied to tmp with the <W> and <H> it sets.
			BackgroundList.BGThumbnail blue = new BackgroundList.BGThumbnail();
			blue.ID = 5;
			blue.paramString = Join("255", "255", "255", "1", @"\tmp\blue.jpg", "0", "0", "0", "0", "1024", "768", "0", "", "0", "0", "0");
			Assert.True(list.setSelection(blue));
			Assert.Equal("Blue", list.Selection.name);
			Assert.Equal(5, list.Selection.weight);
			Assert.Equal(blue.paramString, list.Selection.paramString);
			Assert.True(File.Exists(GeneralTool.AddFullPath(@"\tmp\blue.jpg")));
		}

		/// <summary>
		/// Type, changes to the parameters the editor writes for a new background ("index=value",
		/// A/B/C standing for pictures), and the media SetMediaList gives for them.
		/// </summary>
		public static IEnumerable<object[]> Editors()
		{
			yield return new object[] { 0, "0=10 3=1 4=A 5=2 6=10 7=-50 8=1500 9=64 10=64 11=1 12=B 14=64 15=64", new[] { A, B } };
			yield return new object[] { 10, "0=1 6=2 7=3", new string[0] };
			// A texture of Data/textures is no media; the tab's own texture list has it.
			yield return new object[] { 20, "1=5 4=1 5=1 6=A 8=64 9=64", new[] { A } };
			yield return new object[] { 32, "6=2 7=-50 8=10 10=1 11=A 13=64 14=64", new[] { A } };
			yield return new object[] { 40, "10=1 12=1 13=500 17=5 18=1 19=A 20=1 21=64 22=64 23=1 24=B 26=64 27=64", new[] { A, B } };
			yield return new object[] { 60, "3=2 4=1 5=1 6=A 7=1 8=B 10=64 11=64 12=1 13=C 15=64 16=64", new[] { A, B, C } };
			yield return new object[] { 70, "3=2 4=2 10=1 11=A 13=64 14=64", new[] { @"\Data\water.jpg", A } };
			yield return new object[] { 80, "3=1 4=A 5=1 6=64 7=64 8=1 13=2 14=1 15=B 17=64 18=64", new[] { A, B } };
			yield return new object[] { 90, "0=5 1=1", new[] { "tmp/lens1.jpg", "tmp/lens2.jpg", "tmp/lens3.jpg", "tmp/lens4.jpg", "tmp/skybox.jpg", "tmp/halo.png", "tmp/planet5.jpg", "tmp/ring.3ds", "tmp/planet5ring.png" } };
			yield return new object[] { 100, "0=10 6=2 7=1 8=1 9=A 11=64 12=64", new[] { A } };
			yield return new object[] { 120, "3=1 4=A 6=64 7=64 8=1 9=B 11=64 12=64", new[] { A, B } };
			yield return new object[] { 130, @"3=\tmp\clip.wmv 4=150 5=1 6=A 8=64 9=64 10=160 11=120", new[] { A, @"\tmp\clip.wmv", @"\tmp\clip_5.png" } };
			yield return new object[] { 140, "0=A 1=2 2=64 3=64 4=1 5=B 7=64 8=64", new[] { A, B } };
			yield return new object[] { 150, "3=1 4=A 5=1 6=64 7=64 8=3 9=B", new[] { A, B } };
			yield return new object[] { 160, "1=5 4=1 5=1 6=A 8=64 9=64", new[] { A } };
		}

		/// <summary>
		/// The editor shows the stored parameters and writes them back unchanged through
		/// ValuesToParameter, and the background then lists the media they name.
		/// </summary>
		[Theory]
		[MemberData(nameof(Editors))]
		public void EditorRoundTripsItsParametersAndListsTheirMedia(int type, string changes, string[] media)
		{
			SEBackground fresh = new SEBackground(1);
			fresh.TypeID = type;
			Editor(fresh);
			string[] values = fresh.Parameters.Split(new[] { TAG }, StringSplitOptions.None);
			Assert.True(values.Length > 1, "no defaults written for type " + type);
			foreach (string change in changes.Split(' '))
			{
				string[] kv = change.Split(new[] { '=' }, 2);
				values[int.Parse(kv[0])] = kv[1] == "A" ? A : kv[1] == "B" ? B : kv[1] == "C" ? C : kv[1];
			}
			string stored = string.Join(TAG, values);

			SEBackground bg = new SEBackground(2);
			bg.TypeID = type;
			bg.Parameters = stored;
			Editor(bg);
			Assert.Equal(stored, bg.Parameters);
			Assert.Equal(media, bg.GetMediaList());
		}

		/// <summary>
		/// A colour confirmed in either colour box of the Shapes Zoom editor is written to the
		/// background.
		/// </summary>
		[Fact]
		public void ShapesZoomWritesTheChosenColours()
		{
			SEBackground bg = new SEBackground(1);
			bg.TypeID = 30;
			BaseBackground editor = Editor(bg);
			foreach (string box in new[] { "_firstColorPictureBox", "_secondColorPictureBox" })
			{
				SEColorControl color = (SEColorControl)Field(editor, typeof(BG_Shape2D), box);
				color.Color = Color.FromArgb(255, 0, 0);
				// As the box raises it when a colour is confirmed in its dialog.
				((EventHandler)Field(color, typeof(SEColorControl), "_onColorChanged"))(color, EventArgs.Empty);
			}
			Assert.StartsWith(Join("255", "0", "0", "255", "0", "0"), bg.Parameters);
		}

		/// <summary>
		/// One slide, made as the picture import makes them, selected; the tab then follows it.
		/// </summary>
		private BaseSelectionPanelEx BackgroundTab()
		{
			SEFile doc = _form.getCurrentDoc();
			SESlide slide = new SESlide(doc.GetNextFreeSlideID());
			SEBackground bg = new SEBackground(doc.GetNextFreeBackgroundID());
			SETransition start = new SETransition(doc.GetNextFreeTransitionID());
			doc.Transitions.Add(start);
			SETransition end = new SETransition(doc.GetNextFreeTransitionID());
			doc.Transitions.Add(end);
			slide.BackgroundID = bg.ID;
			slide.StartTransitionID = start.ID;
			slide.EndTransitionID = end.ID;
			doc.Slides.Add(slide);
			doc.Backgrounds.Add(bg);
			_form.SetSelectedSlide(0);
			return (BaseSelectionPanelEx)Field(_form, typeof(MainForm), "_backPropertiesPanel");
		}

		private SEBackground SlideBackground()
		{
			SEFile doc = _form.getCurrentDoc();
			return doc.getBackground(doc.Slides[0].BackgroundID);
		}

		/// <summary>
		/// Clicks a category, then an icon, as the user does.
		/// </summary>
		private static BackgroundList Pick(BaseSelectionPanelEx tab, string category, string name)
		{
			BackgroundList list = (BackgroundList)Field(tab, typeof(BaseSelectionPanelEx), "_listview");
			BGListBox categories = (BGListBox)Field(list, typeof(BackgroundList), "_categoryView");
			SEListView icons = (SEListView)Field(list, typeof(BackgroundList), "_iconView");
			categories.SelectedIndex = categories.Items.Cast<BGItem>().ToList().FindIndex(c => c.name == category);
			for (int i = 0; i < icons.CountItem; i++)
			{
				icons.Selected = i;
				if (list.Selection.name == name)
				{
					icons.privateSelectionChanged();
					return list;
				}
			}
			throw new ArgumentException(name);
		}

		[Fact]
		public void ChoosingAPresetSetsTheSlideBackground()
		{
			BackgroundList list = Pick(BackgroundTab(), "Abstract", "Blue Star");

			Assert.Equal(35, SlideBackground().TypeID);
			Assert.Equal(list.Selection.paramString, SlideBackground().Parameters);
			Assert.StartsWith(Join("0", "0", "128", "0", "128", "255", "0", "20", "10", "5"), SlideBackground().Parameters);
		}

		[Fact]
		public void CustomiseTurnsThePresetIntoItsEditableType()
		{
			BaseSelectionPanelEx tab = BackgroundTab();
			BackgroundList list = Pick(tab, "Abstract", "Blue Star");
			tab.OnCustomize();

			Assert.Equal(30, SlideBackground().TypeID);
			Assert.Equal("Shapes Zoom", list.Selection.name);
			// The preset's colours, shape and speeds stay, now in the editor shown for type 30.
			Assert.StartsWith(Join("0", "0", "128", "0", "128", "255", "0", "20", "10"), SlideBackground().Parameters);
			Assert.True((bool)Field(tab, typeof(BaseSelectionPanelEx), "_displayProperties"));
		}

		[Fact]
		public void TrialShowsNoEditorForAFullOnlyType()
		{
			BaseSelectionPanelEx tab = BackgroundTab();
			Pick(tab, "Customizable", "Clouds");

			Assert.Equal(60, SlideBackground().TypeID);
			Assert.False((bool)Field(tab, typeof(BaseSelectionPanelEx), "_displayProperties"));
		}
	}
}
