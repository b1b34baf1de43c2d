namespace GalleNia.DataHandling
{
	/// <summary>
	/// Object type numbers. TYPE_* are the TypeID values stored in files (SEFile.AddObject).
	/// The _* codes are the add and drop commands: the 1-based position of the object icon in the
	/// slide view, the numbers SEClipboardItem.ConvertToInt also gives. _NONE adds a copy of an
	/// existing object.
	/// </summary>
	public static class SEObjectTypes
	{
		public const int TYPE_TEXT2D = 0;
		public const int TYPE_MOVIE = 1;
		public const int TYPE_IMAGE = 2;
		public const int TYPE_TEXT3D = 3;
		public const int TYPE_CUBE = 4;
		public const int TYPE_TEXTIMAGE = 5;

		public const int _NONE = 0;
		public const int _IMAGE = 1;
		public const int _MOVIE = 2;
		public const int _TEXT2D = 3;
		public const int _TEXT3D = 4;
		public const int _CUBE = 5;
	}
}
