using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.tabs.main;
using Xunit;

namespace GalleNia.Tests
{
	[Collection("MainForm")]
	public class FileTests
	{
		[Fact]
		public void Explore()
		{
			MainForm form = new MainForm(null);
			try
			{
				AddSlideForm add = (AddSlideForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(AddSlideForm));
				typeof(AddSlideForm).GetField("_parent", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(add, form);
				add.addBlankSlide();
				form.SetSelectedSlide(0);
				add.addBlankSlide();
				Tab tab = (Tab)typeof(MainForm).GetField("_tabMainPage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				form.SetSelectedSlide(0);
				SEFile doc = form.getCurrentDoc();
				string png = Path.Combine(Path.GetTempPath(), "h11pic.png");
				using (Bitmap b = new Bitmap(64, 32)) b.Save(png);
				tab.OnAddObject((int)SEObjectTypes._IMAGE, 100, 200, png);
				tab.OnAddObject((int)SEObjectTypes._TEXT2D, 120, 220, "Hello");
				form.SetSelectedSlide(1);
				tab.OnAddObject((int)SEObjectTypes._TEXT3D, 130, 230, null);
				tab.OnAddObject((int)SEObjectTypes._CUBE, 140, 240, null);
				string dir = Path.Combine(Path.GetTempPath(), "h11files");
				Directory.CreateDirectory(dir);
				string sef = Path.Combine(dir, "p.sef");
				doc.Filename = sef;
				doc.SaveArchive();
				doc.SaveArchive();
				string d1 = doc.Dump();
				Console.WriteLine(d1);
				byte[] a = File.ReadAllBytes(GeneralTool.GetTmpPath() + form.TmpPath + "tmp_archive.sef");
				Console.WriteLine("open: " + doc.OpenArchive(sef, null, 0));
				doc.SaveTmp(Path.Combine(dir, "again.sef"));
				byte[] b2 = File.ReadAllBytes(Path.Combine(dir, "again.sef"));
				Console.WriteLine("equal " + (Convert.ToBase64String(a) == Convert.ToBase64String(b2)) + " " + a.Length + " " + b2.Length);
				Console.WriteLine(doc.Dump() == d1);
				Console.WriteLine(doc.Dump());
				byte[] whole = File.ReadAllBytes(sef);
				string cut = Path.Combine(dir, "cut.sef");
				var res = new System.Collections.Generic.Dictionary<string,int>();
				for (int n = 1; n < whole.Length; n += 37)
				{
					byte[] part = new byte[n]; Array.Copy(whole, part, n); File.WriteAllBytes(cut, part);
					string r;
					try { r = new SECompressedFile(cut, Path.Combine(dir, "x")).Load().ToString(); } catch (Exception ex) { r = ex.GetType().Name + ex.Message + ex.StackTrace.Split((char)10)[0]; }
					if (!res.ContainsKey(r)) res[r] = 0; res[r]++;
					if (r != "2") Console.WriteLine("cut " + n + " of " + whole.Length + ": " + r);
				}
				foreach (var kv in res) Console.WriteLine(kv.Key + " " + kv.Value);
			}
			finally
			{
				form.InnerControl.Dispose();
			}
		}
	}
}
