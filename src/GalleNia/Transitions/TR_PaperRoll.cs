using GalleNia.DataHandling;
using f = GalleNia.Properties.Resources;

namespace GalleNia.Transitions
{
	/// <summary>
	/// Paper roll transition (70). Parameter: direction (0 to 2).
	/// </summary>
	public class TR_PaperRoll : BaseTransition
	{
		public static int BASE_TRANSITION_ID = 70;
		public static int START_DURATION = 1500;
		public static int END_DURATION = 1500;

		public TR_PaperRoll(SETransition tIn, SETransition tOut) : base(tIn, tOut, "0")
		{
			AddComboBox(0, f.DirectionLabel, f.Horizontal, f.Vertical, f.HorizontalAndVertical);
		}

		/// <summary>
		/// This transition uses no files, so the list is only emptied.
		/// </summary>
		public static void SetMediaList(SETransition t)
		{
			t.ClearMediaList();
		}
	}
}
