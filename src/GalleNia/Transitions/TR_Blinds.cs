using GalleNia.DataHandling;
using f = GalleNia.Properties.Resources;

namespace GalleNia.Transitions
{
	/// <summary>
	/// Blinds transition (80). Parameter: direction.
	/// </summary>
	public class TR_Blinds : BaseTransition
	{
		public static int BASE_TRANSITION_ID = 80;
		public static int START_DURATION = 1000;
		public static int END_DURATION = 1000;

		public TR_Blinds(SETransition tIn, SETransition tOut) : base(tIn, tOut, "0")
		{
			AddComboBox(0, f.DirectionLabel, f.Horizontal, f.Vertical);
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
