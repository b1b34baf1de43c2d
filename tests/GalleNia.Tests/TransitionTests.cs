using System.Reflection;
using System.Runtime.Serialization;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.Transitions;
using Xunit;

namespace GalleNia.Tests
{
	[Collection("MainForm")]
	public class TransitionTests : System.IDisposable
	{
		private static readonly FieldInfo MainFormField = typeof(MainForm).GetField("_mainForm", BindingFlags.NonPublic | BindingFlags.Static);
		private readonly object _previous = MainFormField.GetValue(null);

		/// <summary>The real main window of another test gets its instance back.</summary>
		public void Dispose()
		{
			MainFormField.SetValue(null, _previous);
		}

		/// <summary>
		/// ShuffleTransitions and the panels' undo reach the document through MainForm.Instance(),
		/// which needs the whole UI. A MainForm is made without its constructor and given a
		/// document whose undo is off; slide i has start transition 2i and end transition 2i+1.
		/// </summary>
		private static SEFile UseDocument(int slides)
		{
			MainForm form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
			SEFile doc = new SEFile(form);
			doc.EnableSaveState(false);
			for (int i = 0; i < slides; i++)
			{
				SESlide s = new SESlide(i);
				s.StartTransitionID = 2 * i;
				s.EndTransitionID = 2 * i + 1;
				doc.Slides.Add(s);
				doc.Transitions.Add(new SETransition(2 * i));
				doc.Transitions.Add(new SETransition(2 * i + 1));
			}
			typeof(MainForm).GetField("_currentFile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, doc);
			MainFormField.SetValue(null, form);
			return doc;
		}

		[Fact]
		public void ShuffleGivesEveryBoundaryAnAvailableType()
		{
			SEFile doc = UseDocument(5);
			ShuffleTransitions.Shuffle();

			for (int i = 0; i < doc.Slides.Count; i++)
			{
				SETransition start = doc.getTransition(doc.Slides[i].StartTransitionID);
				Assert.NotEqual(0, start.TypeID);
				Assert.True(BaseTransition.IsAvailable(start.TypeID));
				Assert.Equal(BaseTransition.GetDuration(start.TypeID, true), start.Duration);
				if (i > 0)
				{
					// Both sides of a boundary come from one template: same class, end duration.
					SETransition end = doc.getTransition(doc.Slides[i - 1].EndTransitionID);
					Assert.Equal(start.TypeID / 10, end.TypeID / 10);
					Assert.Equal(BaseTransition.GetDuration(end.TypeID, false), end.Duration);
				}
			}
			// The last slide's end transition has no following slide and is left as it was.
			Assert.Equal(0, doc.getTransition(doc.Slides[4].EndTransitionID).TypeID);
		}
	}
}
