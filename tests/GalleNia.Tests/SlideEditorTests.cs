using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.tabs.main;
using Xunit;

namespace GalleNia.Tests
{
	[Collection("MainForm")]
	public class SlideEditorTests
	{
		private static Tab MainTab(MainForm form)
		{
			return (Tab)typeof(MainForm).GetField("_tabMainPage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		[Fact]
		public void Explore()
		{
			MainForm form = new MainForm(null);
			try
			{
				AddSlideForm add = (AddSlideForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(AddSlideForm));
				typeof(AddSlideForm).GetField("_parent", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(add, form);
				add.addBlankSlide();
				Tab tab = MainTab(form);
				form.SetSelectedSlide(0);
				string png = Path.Combine(Path.GetTempPath(), "h13pic.png");
				using (Bitmap b = new Bitmap(64, 32)) b.Save(png);
				tab.OnAddObject((int)SEObjectTypes._IMAGE, 100, 200, png);
				tab.OnAddObject((int)SEObjectTypes._MOVIE, 110, 210, null);
				tab.OnAddObject((int)SEObjectTypes._TEXT2D, 120, 220, "Hello");
				tab.OnAddObject((int)SEObjectTypes._TEXT3D, 130, 230, null);
				tab.OnAddObject((int)SEObjectTypes._CUBE, 140, 240, null);
				SEFile doc = form.getCurrentDoc();
				foreach (SEObject o in doc.Objects) Console.WriteLine(o.GetType().Name + " " + o.X + " " + o.Y);
				string sef = Path.Combine(Path.GetTempPath(), "h13.sef");
				doc.SaveTmp(sef);
				doc.Open(sef);
				foreach (SEObject o in doc.Objects) Console.WriteLine("R " + o.GetType().Name + " " + o.X + " " + o.Y + " " + o.Dump());
			}
			finally
			{
				form.InnerControl.Dispose();
			}
		}
	}
}
