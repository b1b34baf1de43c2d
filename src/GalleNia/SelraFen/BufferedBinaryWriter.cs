using System;
using System.IO;
using System.Text;

namespace GalleNia.SelraFen
{
    /// <summary>
    /// BinaryWriter that can also write bit fields, most significant bit first, as SWF records
    /// store them. Bits are gathered into one byte, which is written when it is full or when
    /// SynchBits pads it with zero bits. The byte-level writes of the base class do not flush
    /// pending bits, so call SynchBits before them.
    /// </summary>
    public class BufferedBinaryWriter : BinaryWriter
    {
        private byte _bitBuffer;
        /// <summary>
        /// Bits already placed in _bitBuffer.
        /// </summary>
        private int _bitCount;

        public BufferedBinaryWriter(Stream output, Encoding encoding)
            : base(output, encoding)
        {
        }

        /// <summary>
        /// Writes the low `bits` bits of value (0 to 32).
        /// </summary>
        public void WriteUBits(uint value, int bits)
        {
            for (int i = bits - 1; i >= 0; i--)
            {
                if (((value >> i) & 1) != 0)
                {
                    _bitBuffer |= (byte)(0x80 >> _bitCount);
                }
                _bitCount++;
                if (_bitCount == 8)
                {
                    Write(_bitBuffer);
                    _bitBuffer = 0;
                    _bitCount = 0;
                }
            }
        }

        /// <summary>
        /// Writes value in two's complement on `bits` bits; bits must leave room for the sign.
        /// </summary>
        public void WriteSBits(int value, int bits)
        {
            WriteUBits((uint)value, bits);
        }

        /// <summary>
        /// Writes the pending bits, padded with zeros to a whole byte. Does nothing on a byte
        /// boundary.
        /// </summary>
        public void SynchBits()
        {
            if (_bitCount > 0)
            {
                Write(_bitBuffer);
                _bitBuffer = 0;
                _bitCount = 0;
            }
        }

        /// <summary>
        /// Writes an unsigned fixed-point value little-endian on byte boundaries, such as the SWF
        /// frame rate (8.8): 25.0 gives the bytes 0x00 0x19. The fraction is rounded to the
        /// nearest step.
        /// </summary>
        public void WriteFWord(float value, int integerBits, int fractionBits)
        {
            int bytes = (integerBits + fractionBits) / 8;
            long fixedValue = (long)Math.Round(value * (1 << fractionBits));
            for (int i = 0; i < bytes; i++)
            {
                Write((byte)(fixedValue >> (8 * i)));
            }
        }
    }
}
