/*
 * Callback contract for a slide view. It reports object move, scale, rotate, double-click, select,
 * delete, clipboard and z-order changes, plus drops that carry an object type, position and data
 * string.
 */
using System;
using System.Collections.Generic;
namespace GalleNia.tabs.main.SlideDisplayCtrl
{
	public interface SESlideViewListener
	{
	 	void OnObjectMove(SEObjectDisplay o);
	 	void OnObjectScale(SEObjectDisplay o);
	 	void OnObjectRotate(SEObjectDisplay o);
	 	void OnObjectDoubleClick(SEObjectDisplay o);
 		void OnObjectContextMenu(List<SEObjectDisplay> o, int nIndex);
	 	void OnDropObject(int objType, int x, int y, String data);
	 	void OnObjectSelect(SEObjectDisplay o);
	 	void OnObjectDelete(SEObjectDisplay o, bool bStoreObject);
	 	void OnUpdateZOrder(List<SEObjectDisplay> o);
	 	void OnObjectToClipboard(SEObjectDisplay o);
	}
}
