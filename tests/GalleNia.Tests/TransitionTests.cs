using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.Transitions;
using SEForms.Forms;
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
		public void DurationAndAvailabilityComeFromTheClassOfTheTen()
		{
			Assert.Equal(TR_Blur.START_DURATION, BaseTransition.GetDuration(152, true));
			Assert.Equal(TR_Blur.END_DURATION, BaseTransition.GetDuration(150, false));
			Assert.Equal(TR_3DTransition.START_DURATION, BaseTransition.GetDuration(23, true));
			Assert.Equal(0, BaseTransition.GetDuration(170, true));

			Assert.True(BaseTransition.IsAvailable(0));
			Assert.True(BaseTransition.IsAvailable(152));
			Assert.True(BaseTransition.IsAvailable(60));
			Assert.False(BaseTransition.IsAvailable(170));
			Assert.False(BaseTransition.IsAvailable(300));
		}

		[Fact]
		public void PanelEditWritesShuffleLayoutToBothTransitions()
		{
			UseDocument(1);
			SETransition tIn = new SETransition(1) { TypeID = 50, IsStart = true };
			SETransition tOut = new SETransition(2) { TypeID = 50, IsStart = false };
			TR_Panning panel = new TR_Panning(tIn, tOut);
			Assert.Equal(TR_Panning.START_DURATION, tIn.Duration);
			Assert.Equal(TR_Panning.END_DURATION, tOut.Duration);

			List<SEComboBox> combos = new List<SEComboBox>();
			for (int i = 0; i < panel.NumberControls; i++)
			{
				if (panel.GetControl(i) is SEComboBox)
					combos.Add((SEComboBox)panel.GetControl(i));
			}
			combos[0].SelectedIndex = 5;	// direction
			combos[1].SelectedIndex = 2;	// movement of the next slide

			// ShuffleTransitions writes direction, movement and fade as three ints.
			ParameterParser layout = new ParameterParser();
			layout.SetInt(5);
			layout.SetInt(2);
			layout.SetInt(0);
			Assert.Equal(layout.Buffer, tIn.Parameters);
			Assert.Equal(layout.Buffer, tOut.Parameters);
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
