using GalleNia.DataHandling;
using f = GalleNia.Properties.Resources;

namespace GalleNia.Transitions
{
	/// <summary>
	/// Fall down transition (130). Parameters: kind (0 fall down, 1 up, 2 push) and easing.
	/// </summary>
	public class TR_FallDown : BaseTransition
	{
		public static int BASE_TRANSITION_ID = 130;
		public static int START_DURATION = 1000;
		public static int END_DURATION = 1000;

		public TR_FallDown(SETransition tIn, SETransition tOut) : base(tIn, tOut, "0", "0")
		{
			AddComboBox(0, f.DirectionLabel, f.Bottom, f.Top, f.Center);
			AddComboBox(1, f.EaseModeLabel, f.EaseMode0, f.EaseMode1, f.EaseMode2);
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
