using GalleNia.DataHandling;
using f = GalleNia.Properties.Resources;

namespace GalleNia.Transitions
{
	/// <summary>
	/// 3D transitions (20 to 24). Parameters: back colour R, G, B, back colour flag, cube texture,
	/// 3D visibility, direction, 0, and the zoom mode of the outer and inner slides.
	/// </summary>
	public class TR_3DTransition : BaseTransition
	{
		public static int BASE_TRANSITION_ID = 20;
		public static int START_DURATION = 1500;
		public static int END_DURATION = 1500;

		public TR_3DTransition(SETransition tIn, SETransition tOut)
			: base(tIn, tOut, "255", "255", "255", "0", "", "0", "0", "0", "0")
		{
			AddComboBox(8, f.ModeLabel, f.ZoomTransitionMode0, f.ZoomTransitionMode1, f.ZoomTransitionMode2, f.ZoomTransitionMode3);
		}

		/// <summary>
		/// The cube texture (fifth parameter), when there is one, is the only file.
		/// </summary>
		public static void SetMediaList(SETransition t)
		{
			ParameterParser p = new ParameterParser(t.Parameters);
			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			string texture = p.GetPath();

			t.ClearMediaList();
			if (texture != "")
			{
				t.AddToMediaList(texture);
			}
		}
	}
}
