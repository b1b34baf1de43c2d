using GalleNia.DataHandling;
using f = GalleNia.Properties.Resources;

namespace GalleNia.Transitions
{
	/// <summary>
	/// Panning transition (50). Parameters: direction (0 to 6), movement of the next slide, fade (0 or 1).
	/// </summary>
	public class TR_Panning : BaseTransition
	{
		public static int BASE_TRANSITION_ID = 50;
		public static int START_DURATION = 1000;
		public static int END_DURATION = 1000;

		public TR_Panning(SETransition tIn, SETransition tOut) : base(tIn, tOut, "0", "0", "0")
		{
			AddComboBox(0, f.DirectionLabel, f.Left, f.Top, f.Bottom, f.TopLeft, f.TopRight, f.BottomLeft, f.BottomRight);
			AddComboBox(1, f.ModeLabel, f.PaneTransitionMode0, f.PaneTransitionMode1, f.PaneTransitionMode2);
			AddCheckBox(2, f.tranStyleFade);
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
