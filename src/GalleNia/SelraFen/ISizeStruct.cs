/*
 * Declares Endianness and ISizeStruct, which records reader start and end points and writes its
 * binary size to XML.
 */
using System.Xml;
namespace GalleNia.SelraFen
{
	public enum Endianness
	{
		LittleEndian,
		BigEndian
	}
	
	public interface ISizeStruct
	{
		long BinarySize{
			get;
		}

		void SetStartPoint(BufferedBinaryReader reader);
		void SetEndPoint(BufferedBinaryReader reader);
		void SerializeBinarySize(XmlWriter xmlWriter);
	}
}
