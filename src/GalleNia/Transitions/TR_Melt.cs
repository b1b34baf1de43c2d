using GalleNia.DataHandling;
using f = GalleNia.Properties.Resources;

namespace GalleNia.Transitions
{
	/// <summary>
	/// Melt transition (40). Parameter: kind of melt (0 melt, 1 rise, 2 gravity).
	/// </summary>
	public class TR_Melt : BaseTransition
	{
		public static int BASE_TRANSITION_ID = 40;
		public static int START_DURATION = 1500;
		public static int END_DURATION = 1500;

		public TR_Melt(SETransition tIn, SETransition tOut) : base(tIn, tOut, "0")
		{
			AddComboBox(0, f.DirectionLabel, f.Bottom, f.Top, f.Center);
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
