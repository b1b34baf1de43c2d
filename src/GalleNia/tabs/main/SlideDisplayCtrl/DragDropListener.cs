/*
 * Callback for a drag-drop add, passed an integer type, x, y and a data string.
 */
using System;
namespace GalleNia.tabs.main.SlideDisplayCtrl
{
	interface DragDropListener
	{
		void OnDragDropAdd(int type, int x, int y, String data);
	}
}
