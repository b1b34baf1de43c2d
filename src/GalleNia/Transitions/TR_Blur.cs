using GalleNia.DataHandling;
using f = GalleNia.Properties.Resources;

namespace GalleNia.Transitions
{
	/// <summary>
	/// Blur (150), glow (151) and grayscale (152) transitions. Parameter: mode (0 blur, 1 glide);
	/// glow shows its own mode names.
	/// </summary>
	public class TR_Blur : BaseTransition
	{
		public static int BASE_TRANSITION_ID = 150;
		public static int START_DURATION = 1000;
		public static int END_DURATION = 1000;

		public TR_Blur(SETransition tIn, SETransition tOut) : base(tIn, tOut, "0")
		{
			if (((tOut != null) ? tOut : tIn).TypeID == 151)
			{
				AddComboBox(0, f.ModeLabel, f.GlowMode1, f.GlowMode2);
			}
			else
			{
				AddComboBox(0, f.ModeLabel, f.BlurStandard, f.BlurRotation);
			}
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
