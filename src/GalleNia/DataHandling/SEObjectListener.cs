/*
 * Callback contract that receives the SEObject whose attributes changed.
 */
namespace GalleNia.DataHandling
{
	public interface SEObjectListener
	{
		void OnAttributeChange(SEObject obj);
	}
}
