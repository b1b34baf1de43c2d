using GalleNia.DataHandling;
using f = GalleNia.Properties.Resources;

namespace GalleNia.Transitions
{
	/// <summary>
	/// Glass transition (30). Parameter: glass mode (0 in, 1 out).
	/// </summary>
	public class TR_Glass : BaseTransition
	{
		public static int BASE_TRANSITION_ID = 30;
		public static int START_DURATION = 1000;
		public static int END_DURATION = 1000;

		public TR_Glass(SETransition tIn, SETransition tOut) : base(tIn, tOut, "0")
		{
			AddComboBox(0, f.GlassModeLabel, f.ZoomTransitionMode0, f.ZoomTransitionMode1);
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
