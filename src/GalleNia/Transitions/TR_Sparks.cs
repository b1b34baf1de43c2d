using GalleNia.DataHandling;

namespace GalleNia.Transitions
{
	/// <summary>
	/// Sparks transition (120). It has no parameters, only a duration.
	/// </summary>
	public class TR_Sparks : BaseTransition
	{
		public static int BASE_TRANSITION_ID = 120;
		public static int START_DURATION = 1500;
		public static int END_DURATION = 1500;

		public TR_Sparks(SETransition tIn, SETransition tOut) : base(tIn, tOut)
		{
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
