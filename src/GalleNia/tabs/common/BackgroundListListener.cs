/*
 * Callback contract with parameterless selection and customize notifications.
 */
namespace GalleNia.tabs.common
{
	public interface BackgroundListListener
	{
		void OnSelection();
		void OnCustomize();
	}
}
