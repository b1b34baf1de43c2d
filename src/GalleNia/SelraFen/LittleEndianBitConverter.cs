using System;

namespace GalleNia.SelraFen
{
    /// <summary>
    /// Equivalent of System.BitConverter, but with little-endian byte order.
    /// </summary>
    sealed class LittleEndianBitConverter : EndianBitConverter
    {
        /// <summary>
        /// Indicates the byte order ("endianess") in which data is converted using this class.
        /// </summary>
        /// <remarks>
        /// Different computer architectures store data using different byte orders. "Big-endian"
        /// means the most significant byte is on the left end of a word. "Little-endian" means the 
        /// most significant byte is on the right end of a word.
        /// </remarks>
        /// <returns>true if this converter is little-endian, false otherwise.</returns>
        public sealed override bool IsLittleEndian()
        {
            return true;
        }

        /// <summary>
        /// Indicates the byte order ("endianess") in which data is converted using this class.
        /// </summary>
        /// <remarks>
        /// Different computer architectures store data using different byte orders. "Big-endian"
        /// means the most significant byte is on the left end of a word. "Little-endian" means the 
        /// most significant byte is on the right end of a word.
        /// </remarks>
        public sealed override Endianness Endianness
        {
            get
            {
                return Endianness.LittleEndian;
            }
        }

        /// <summary>
        /// Least significant byte goes first: 0x0102 with 2 bytes writes 0x02 then 0x01. Bytes
        /// above `bytes` are dropped.
        /// </summary>
        protected override void CopyBytesImpl(long value, int bytes, byte[] buffer, int index)
        {
            for (int i = 0; i < bytes; i++)
            {
                buffer[i + index] = (byte)(value & 0xff);
                value = value >> 8;
            }
        }

        /// <summary>
        /// Walks the bytes from last to first, so buffer[startIndex] lands lowest. Nothing is
        /// sign-extended: four 0xFF bytes give 4294967295, not -1.
        /// </summary>
        protected override long FromBytes(byte[] buffer, int startIndex, int bytesToConvert)
        {
            long ret = 0;
            for (int i = 0; i < bytesToConvert; i++)
            {
                ret = (ret << 8) | buffer[startIndex + bytesToConvert - 1 - i];
            }
            return ret;
        }
    }
}
