using System.Reflection;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.tabs.common;
using GalleNia.tabs.transitions;
using Xunit;

namespace GalleNia.Tests
{
	[Collection("MainForm")]
	public class TransitionTabTests
	{
		/// <summary>
		/// A click on a type in the Transition tab (standard panel, slide 1 of 3) sets the end
		/// transition of slide 1 and the start transition of slide 2. Picking the type again keeps
		/// the edited parameters; another type clears them, so coming back gives the defaults.
		/// </summary>
		[Fact]
		public void SelectingATypeSetsBothSidesOfTheBoundary()
		{
			MainForm form = new MainForm(null);
			try
			{
				AddSlideForm add = new AddSlideForm(form);
				for (int i = 0; i < 3; i++)
				{
					add.addBlankSlide();
					form.SetSelectedSlide(i);
				}
				form.SetSelectedSlide(1);
				SEFile doc = form.getCurrentDoc();
				SETransition end1 = doc.getTransition(doc.Slides[1].EndTransitionID);
				SETransition start2 = doc.getTransition(doc.Slides[2].StartTransitionID);
				SETransition start1 = doc.getTransition(doc.Slides[1].StartTransitionID);
				SETransition end2 = doc.getTransition(doc.Slides[2].EndTransitionID);

				StandardTransitionSelectionPanel panel = (StandardTransitionSelectionPanel)typeof(MainForm).GetField("_animPropertiesPanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				SEListView list = (SEListView)typeof(BaseSelectionPanel).GetField("_listview", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
				System.Action<int> click = delegate(int id)
				{
					list.Selected = id;
					list.privateSelectionChanged();
				};

				click(30);
				Assert.Equal(30, end1.TypeID);
				Assert.Equal(30, start2.TypeID);
				Assert.Equal(0, start1.TypeID);
				Assert.Equal(0, end2.TypeID);
				string defaults = end1.Parameters;
				Assert.Equal(defaults, start2.Parameters);

				ParameterParser edited = new ParameterParser();
				edited.SetString("1");
				end1.Parameters = start2.Parameters = edited.Buffer;
				click(30);
				Assert.Equal(edited.Buffer, end1.Parameters);
				Assert.Equal(edited.Buffer, start2.Parameters);

				click(40);
				click(30);
				Assert.Equal(defaults, end1.Parameters);
				Assert.Equal(defaults, start2.Parameters);
			}
			finally
			{
				form.InnerControl.Dispose();
			}
		}
	}
}
