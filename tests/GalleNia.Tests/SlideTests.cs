using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.Transitions;
using Xunit;

namespace GalleNia.Tests
{
	/// <summary>
	/// The slide jobs of the main window, each run through the handler the toolbar, the slide
	/// list's menu or the File menu calls, on a whole MainForm.
	/// </summary>
	[Collection("MainForm")]
	public class SlideTests : IDisposable
	{
		private MainForm _form = new MainForm(null);

		public void Dispose()
		{
			_form.InnerControl.Dispose();
		}

		private SEFile Doc
		{
			get { return _form.getCurrentDoc(); }
		}

		private static object Call(object o, string method, params object[] args)
		{
			return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
		}

		private SETransition Start(int i)
		{
			return Doc.getTransition(Doc.Slides[i].StartTransitionID);
		}

		private SETransition End(int i)
		{
			return Doc.getTransition(Doc.Slides[i].EndTransitionID);
		}

		/// <summary>
		/// Blank slides whose boundary i (end of slide i, start of slide i+1) has type 10*(i+3)
		/// (Glass, Melt, Panning: the durations differ) with that type's durations; slide 0's
		/// start transition has type 140.
		/// </summary>
		private void BlankSlides(int count)
		{
			AddSlideForm add = new AddSlideForm(_form);
			for (int i = 0; i < count; i++)
			{
				add.addBlankSlide();
				_form.SetSelectedSlide(i);
			}
			Start(0).TypeID = 140;
			for (int i = 0; i + 1 < count; i++)
			{
				End(i).TypeID = Start(i + 1).TypeID = 10 * (i + 3);
				End(i).Duration = BaseTransition.GetDuration(10 * (i + 3), false);
				Start(i + 1).Duration = BaseTransition.GetDuration(10 * (i + 3), true);
			}
		}

		[Fact]
		public void AddFromTemplateGivesTheTemplatesObjects()
		{
			AddSlideForm add = new AddSlideForm(_form);
			// The list reports a selection only once its window exists, as in the dialog.
			add.Show();
			ListView list = (ListView)typeof(AddSlideForm).GetField("_listViewSlides", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(add);
			List<SlideTemplateItem> items = (List<SlideTemplateItem>)typeof(AddSlideForm).GetField("_items", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(add);
			int row = items.FindIndex(t => t._objects.Count == 2 && t._objects[1]._type == SlideTemplateObjects.IMAGE);
			list.Items[row].Selected = true;
			Call(add, "OnAddNewSlide", null, EventArgs.Empty);

			Assert.Equal(DialogResult.OK, add.DialogResult);
			SESlide slide = Assert.Single(Doc.Slides);
			Assert.Equal(items[row]._icon, slide.Icon);
			List<SEObject> objects = Doc.Objects.Where(o => o.SlideID == slide.ID).ToList();
			Assert.Equal(2, objects.Count);
			Assert.IsType<SEText2DObject>(objects[0]);
			Assert.IsType<SEImageObject>(objects[1]);
			for (int i = 0; i < 2; i++)
			{
				Assert.Equal(items[row]._objects[i]._name, objects[i].Name);
				Assert.Equal(items[row]._objects[i]._xPos, objects[i].X);
				Assert.Equal(items[row]._objects[i]._yPos, objects[i].Y);
				Assert.Equal(items[row]._objects[i]._scale, objects[i].Scale);
			}
		}

		/// <summary>
		/// The third-to-last slide moves down (its new follower is the last slide), then the
		/// second-to-last (it has no follower); after each move every boundary's two transitions
		/// still agree, in type and in the start duration of that type, and the first slide keeps
		/// the start transition.
		/// </summary>
		[Fact]
		public void MovingDownKeepsEveryBoundaryLinked()
		{
			BlankSlides(4);
			foreach (int idx in new int[] { 1, 2 })
			{
				int movedId = Doc.Slides[idx].ID;
				_form.SetSelectedSlide(idx);
				_form.OnSlideDown(null, null);

				Assert.Equal(movedId, Doc.Slides[idx + 1].ID);
				Assert.Equal(140, Start(0).TypeID);
				for (int i = 0; i + 1 < 4; i++)
				{
					Assert.Equal(End(i).TypeID, Start(i + 1).TypeID);
					Assert.Equal(BaseTransition.GetDuration(End(i).TypeID, true), Start(i + 1).Duration);
				}
			}
		}

		[Fact]
		public void DeleteRelinksTheNextSlidesStartTransition()
		{
			BlankSlides(3);
			int removedId = Doc.Slides[1].ID;
			_form.SetSelectedSlide(1);
			_form.OnSlideDelete();

			Assert.Equal(2, Doc.Slides.Count);
			Assert.DoesNotContain(Doc.Slides, s => s.ID == removedId);
			Assert.Equal(30, Start(1).TypeID);
			Assert.Equal(BaseTransition.GetDuration(End(0).TypeID, true), Start(1).Duration);
			Assert.Equal(4, Doc.Transitions.Count);
		}

		[Fact]
		public void BatchImportOfThreePicturesGivesThreeSlides()
		{
			string dir = Path.Combine(Path.GetTempPath(), "h12batch" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				foreach (string name in new string[] { "a.jpg", "b.png", "c.bmp" })
				{
					using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(64, 48))
						b.Save(Path.Combine(dir, name), name.EndsWith("jpg") ? System.Drawing.Imaging.ImageFormat.Jpeg : name.EndsWith("png") ? System.Drawing.Imaging.ImageFormat.Png : System.Drawing.Imaging.ImageFormat.Bmp);
				}
				File.WriteAllText(Path.Combine(dir, "notes.txt"), "not a picture");
				BlankSlides(1);
				int templateId = Doc.Slides[0].ID;
				_form.SetSelectedSlide(0);

				typeof(BatchPictureImportDlg).GetField("_directory", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, dir);
				BatchPictureImportDlg dlg = new BatchPictureImportDlg();
				Call(dlg, "_createButton_Click", null, EventArgs.Empty);

				Assert.Equal(3, Doc.Slides.Count);
				Assert.DoesNotContain(Doc.Slides, s => s.ID == templateId);
				foreach (SESlide s in Doc.Slides)
				{
					SEImageObject picture = Assert.IsType<SEImageObject>(Assert.Single(Doc.Objects, o => o.SlideID == s.ID));
					Assert.True(File.Exists(picture.Filename), picture.Filename);
				}

				// A folder with no pictures adds nothing and keeps the selected slide.
				foreach (string name in new string[] { "a.jpg", "b.png", "c.bmp" })
					File.Delete(Path.Combine(dir, name));
				SESlide kept = Doc.Slides[0];
				_form.SetSelectedSlide(0);
				Call(new BatchPictureImportDlg(), "_createButton_Click", null, EventArgs.Empty);

				Assert.Equal(3, Doc.Slides.Count);
				Assert.Same(kept, Doc.Slides[0]);
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void MergeInsertsTheOtherFilesSlidesWithShiftedIds()
		{
			string file = Path.Combine(Path.GetTempPath(), "h12merge" + Guid.NewGuid().ToString("N") + ".sef");
			try
			{
				BlankSlides(2);
				SEImageObject picture = new SEImageObject(Doc.GetNextFreeObjectID());
				picture.SlideID = Doc.Slides[1].ID;
				Doc.Objects.Add(picture);
				Doc.Filename = file;
				Doc.SaveArchive();
				List<SESlide> own = new List<SESlide>(Doc.Slides);
				int slideAdd = Doc.GetHighestSlideID() + 1;
				int tAdd = Doc.GetHighestTransitionID() + 1;
				int objAdd = Doc.GetHighestObjectID() + 1;

				Doc.Merge(file, 1, null);

				Assert.Equal(4, Doc.Slides.Count);
				Assert.Same(own[0], Doc.Slides[0]);
				Assert.Same(own[1], Doc.Slides[3]);
				for (int i = 0; i < 2; i++)
				{
					SESlide merged = Doc.Slides[1 + i];
					Assert.Equal(own[i].ID + slideAdd, merged.ID);
					Assert.Equal(own[i].StartTransitionID + tAdd, merged.StartTransitionID);
					Assert.Equal(own[i].EndTransitionID + tAdd, merged.EndTransitionID);
					Assert.Equal(Doc.getTransition(own[i].EndTransitionID).TypeID, End(1 + i).TypeID);
					Assert.NotNull(Doc.getBackground(merged.BackgroundID));
				}
				SEObject mergedPicture = Assert.Single(Doc.Objects, o => o.SlideID == Doc.Slides[2].ID);
				Assert.Equal(picture.ID + objAdd, mergedPicture.ID);

				// The merge is one step of the undo history.
				Doc.Undo();
				Assert.Equal(own.Select(s => s.ID), Doc.Slides.Select(s => s.ID));
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
