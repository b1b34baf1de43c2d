using GalleNia.DataHandling;
using f = GalleNia.Properties.Resources;

namespace GalleNia.Transitions
{
	/// <summary>
	/// YouTube style transition (100). Parameter: direction (0 or 1).
	/// </summary>
	public class TR_YouTubeStyle : BaseTransition
	{
		public static int BASE_TRANSITION_ID = 100;
		public static int START_DURATION = 1000;
		public static int END_DURATION = 1000;

		public TR_YouTubeStyle(SETransition tIn, SETransition tOut) : base(tIn, tOut, "0")
		{
			AddComboBox(0, f.DirectionLabel, f.LeftToRight, f.TopToBottom);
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
