using GalleNia.DataHandling;
using f = GalleNia.Properties.Resources;

namespace GalleNia.Transitions
{
	/// <summary>
	/// Tile pattern transition (110). Parameters: pattern, order (0 or 1, inverted when 1), direction.
	/// </summary>
	public class TR_TilePattern : BaseTransition
	{
		public static int BASE_TRANSITION_ID = 110;
		public static int START_DURATION = 1500;
		public static int END_DURATION = 1500;

		public TR_TilePattern(SETransition tIn, SETransition tOut) : base(tIn, tOut, "0", "0", "0")
		{
			AddComboBox(0, f.ModeLabel, f.TilePatternMode0, f.TilePatternMode1, f.TilePatternMode2, f.TilePatternMode3, f.TilePatternMode4, f.TilePatternMode5, f.TilePatternMode6);
			AddCheckBox(1, f.InvertLabel);
			AddComboBox(2, f.DirectionLabel, f.Horizontal, f.Vertical);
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
