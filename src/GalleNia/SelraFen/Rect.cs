using System;
using System.Xml;

namespace GalleNia.SelraFen
{
    /// <summary>
    /// SWF RECT record: Nbits as UB[5], then Xmin, Xmax, Ymin and Ymax as SB[Nbits], in twips
    /// (20 per pixel). The record is not byte-aligned; callers call SynchBits around it.
    /// </summary>
    public class Rect
    {
        private int _xMin;
        private int _xMax;
        private int _yMin;
        private int _yMax;

        public Rect()
        {
        }

        /// <summary>
        /// A rect from (0, 0) to (width, height), in twips.
        /// </summary>
        public Rect(int width, int height)
        {
            _xMax = width;
            _yMax = height;
        }

        public void ReadData(BufferedBinaryReader binaryReader)
        {
            int nbits = (int)binaryReader.ReadUBits(5);
            _xMin = binaryReader.ReadSBits(nbits);
            _xMax = binaryReader.ReadSBits(nbits);
            _yMin = binaryReader.ReadSBits(nbits);
            _yMax = binaryReader.ReadSBits(nbits);
        }

        /// <summary>
        /// Writes the record with the smallest Nbits that holds all four values, and returns its
        /// length in bits, 5 + 4 * Nbits. For example, 300 x 250 pixels (6000 x 5000 twips) need
        /// 14 bits each, so 61 bits.
        /// </summary>
        public uint WriteTo(BufferedBinaryWriter writer)
        {
            int nbits = GetNumBits();
            writer.WriteUBits((uint)nbits, 5);
            writer.WriteSBits(_xMin, nbits);
            writer.WriteSBits(_xMax, nbits);
            writer.WriteSBits(_yMin, nbits);
            writer.WriteSBits(_yMax, nbits);
            return (uint)(5 + 4 * nbits);
        }

        /// <summary>
        /// Length in whole bytes, padding included.
        /// </summary>
        public int GetSizeOf()
        {
            return (5 + 4 * GetNumBits() + 7) / 8;
        }

        public void Serialize(XmlWriter writer)
        {
            writer.WriteStartElement("Rect");
            writer.WriteAttributeString("Xmin", _xMin.ToString());
            writer.WriteAttributeString("Xmax", _xMax.ToString());
            writer.WriteAttributeString("Ymin", _yMin.ToString());
            writer.WriteAttributeString("Ymax", _yMax.ToString());
            writer.WriteEndElement();
        }

        private int GetNumBits()
        {
            int nbits = Math.Max(Math.Max(SignedBits(_xMin), SignedBits(_xMax)), Math.Max(SignedBits(_yMin), SignedBits(_yMax)));
            return nbits;
        }

        /// <summary>
        /// Bits a two's complement field needs for value, sign included: 0 gives 1, 6000 gives
        /// 14, -1 gives 1.
        /// </summary>
        private static int SignedBits(int value)
        {
            if (value < 0)
                value = ~value;
            int bits = 1;
            while (value != 0)
            {
                bits++;
                value >>= 1;
            }
            return bits;
        }
    }
}
