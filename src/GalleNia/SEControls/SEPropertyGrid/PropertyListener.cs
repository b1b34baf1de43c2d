/*
 * Callback contract with one parameterless OnDisplay notification.
 */
namespace GalleNia.SEControls.SEPropertyGrid
{
	public interface PropertyListener
	{
		void OnDisplay();
	}
}
