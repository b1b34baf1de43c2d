/*
 * Callback that receives the string id of a clicked toolbar item.
 */
using System;
namespace SEForms.Forms
{
	public interface SEToolbarListener
	{
		void OnToolbarClick(String id);
	}
}
