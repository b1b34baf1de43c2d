/*
 * Records how many bytes of a reader's stream a structure used: SetStartPoint keeps the position,
 * SetEndPoint stores the distance from it, and SerializeBinarySize writes that size as a
 * BinarySize attribute.
 */
using System.Security.Permissions;
using System.Security;
using Tools = GalleNia.Tools;
using System.Xml;

namespace GalleNia.SelraFen
{
    public class SizeStruct : ISizeStruct
    {
        long start;
        long size;
        public long BinarySize
        {
            get
            {
                return size;
            }
        }

        public void SetStartPoint(BufferedBinaryReader reader)
        {
            this.start = reader.BaseStream.Position;
        }

        public void SetEndPoint(BufferedBinaryReader reader)
        {
            long end = reader.BaseStream.Position;
            // Without a prior SetStartPoint, start is 0, so the size equals the end position.
            this.size = end - start;
        }

        public void SerializeBinarySize(XmlWriter xmlWriter)
        {
            xmlWriter.WriteAttributeString("BinarySize", BinarySize.ToString());
        }
    }
}
