using GalleNia.DataHandling;

namespace GalleNia.Transitions
{
	/// <summary>
	/// Explosion transition (60). It has no parameters, only a duration.
	/// </summary>
	public class TR_Explosion : BaseTransition
	{
		public static int BASE_TRANSITION_ID = 60;
		public static int START_DURATION = 1500;
		public static int END_DURATION = 1500;

		public TR_Explosion(SETransition tIn, SETransition tOut) : base(tIn, tOut)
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
