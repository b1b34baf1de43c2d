using System;
using System.IO;
using System.Text;

namespace GalleNia.SelraFen
{
    /// <summary>
    /// BinaryReader that can also read bit fields, most significant bit first, as SWF records
    /// store them. Bits are taken from one byte at a time; SynchBits drops what is left of the
    /// current byte, so the next read starts on a byte boundary. The byte-level reads of the base
    /// class ignore pending bits, so call SynchBits before them.
    /// </summary>
    public class BufferedBinaryReader : BinaryReader
    {
        private byte _bitBuffer;
        /// <summary>
        /// Bits of _bitBuffer not read yet.
        /// </summary>
        private int _bitsLeft;

        public BufferedBinaryReader(Stream input)
            : base(input)
        {
        }

        /// <summary>
        /// Reads an unsigned field of the given number of bits (0 to 32).
        /// </summary>
        public uint ReadUBits(int bits)
        {
            uint value = 0;
            for (int i = 0; i < bits; i++)
            {
                if (_bitsLeft == 0)
                {
                    _bitBuffer = ReadByte();
                    _bitsLeft = 8;
                }
                _bitsLeft--;
                value = (value << 1) | (uint)((_bitBuffer >> _bitsLeft) & 1);
            }
            return value;
        }

        /// <summary>
        /// Reads a two's complement field of the given number of bits; its top bit is the sign.
        /// For example, the 4 bits 1110 give -2.
        /// </summary>
        public int ReadSBits(int bits)
        {
            uint value = ReadUBits(bits);
            if (bits > 0 && bits < 32 && (value & (1u << (bits - 1))) != 0)
            {
                value |= uint.MaxValue << bits;
            }
            return (int)value;
        }

        /// <summary>
        /// Drops the unread bits of the current byte.
        /// </summary>
        public void SynchBits()
        {
            _bitsLeft = 0;
        }

        /// <summary>
        /// Reads length bytes as ASCII characters, e.g. the "CWS"/"FWS" signature.
        /// </summary>
        public string ReadString(int length)
        {
            return Encoding.ASCII.GetString(ReadBytes(length));
        }

        /// <summary>
        /// Reads an unsigned fixed-point value stored little-endian on byte boundaries, such as
        /// the SWF frame rate (8.8): bytes 0x00 0x19 give 25.0.
        /// </summary>
        public float ReadFloatWord(int integerBits, int fractionBits)
        {
            int bytes = (integerBits + fractionBits) / 8;
            long value = 0;
            for (int i = 0; i < bytes; i++)
            {
                value |= (long)ReadByte() << (8 * i);
            }
            return (float)value / (1 << fractionBits);
        }
    }
}
