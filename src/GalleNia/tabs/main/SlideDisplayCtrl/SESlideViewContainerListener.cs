/*
 * Callback contract for a slide view container. It reports move, scale, rotate, double-click,
 * select, remove, clipboard and z-order events with the affected SEObjectDisplay or list. It also
 * carries add-object requests with type, position and data, and OnSlideInfoChange.
 */
using System;
using System.Collections.Generic;
namespace GalleNia.tabs.main.SlideDisplayCtrl
{
	public interface SESlideViewContainerListener
	{
		void OnObjectMove(SEObjectDisplay o);
	 	void OnObjectScale(SEObjectDisplay o);
	 	void OnObjectRotate(SEObjectDisplay o);
	 	void OnObjectDoubleClick(SEObjectDisplay o);
	 	void OnObjectContextMenu(List<SEObjectDisplay> o, int nIndex);
	 	void OnAddObject(int objType, int x, int y, String data);
	 	void OnRemoveObject(SEObjectDisplay o, bool bStoreObject);
	 	void OnSelectObject(SEObjectDisplay o);
	 	void OnSlideInfoChange(bool k, bool t, float time);
	 	void OnUpdateZOrder(List<SEObjectDisplay> o);
	 	void OnObjectToClipboard(SEObjectDisplay o);
	}
}
