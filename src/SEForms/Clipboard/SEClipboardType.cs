/*
 * Clipboard content kinds; NONE is one of the eight values.
 */
namespace SEForms.Clipboard
{
 	public enum SEClipboardType
 	{
		SEOBJECT,
		IMAGE,
		VIDEO,
		TEXT2D,
		TEXT3D,
		CUBE,
		NONE,
		TEXTIMAGE
 	}
 }
