using GalleNia.DataHandling;

namespace GalleNia.Transitions
{
	/// <summary>
	/// Television transition (160). It has no parameters, only a duration.
	/// </summary>
	public class TR_Television : BaseTransition
	{
		public static int BASE_TRANSITION_ID = 160;
		public static int START_DURATION = 1000;
		public static int END_DURATION = 1000;

		public TR_Television(SETransition tIn, SETransition tOut) : base(tIn, tOut)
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
