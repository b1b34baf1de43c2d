using GalleNia.DataHandling;
using f = GalleNia.Properties.Resources;

namespace GalleNia.Transitions
{
	/// <summary>
	/// Tile alpha transition (90). Parameter: asymmetry of a tile.
	/// </summary>
	public class TR_TileAlpha : BaseTransition
	{
		public static int BASE_TRANSITION_ID = 90;
		public static int START_DURATION = 1000;
		public static int END_DURATION = 1000;

		public TR_TileAlpha(SETransition tIn, SETransition tOut) : base(tIn, tOut, "0")
		{
			AddComboBox(0, f.ModeLabel, f.TileModeOne, f.TileModeTwo, f.TileModeFive, f.TileModeTen);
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
