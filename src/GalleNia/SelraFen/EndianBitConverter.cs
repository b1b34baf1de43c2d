using System;

namespace GalleNia.SelraFen
{
    /// <summary>
    /// Base of the byte-order converters (see LittleEndianBitConverter): each one says its byte
    /// order and copies integers to and from bytes in that order.
    /// </summary>
    abstract class EndianBitConverter
    {
        /// <summary>
        /// true if the converter is little-endian.
        /// </summary>
        public abstract bool IsLittleEndian();

        /// <summary>
        /// The byte order in which data is converted.
        /// </summary>
        public abstract Endianness Endianness { get; }

        /// <summary>
        /// Copies the low `bytes` bytes of value into buffer from index, in this byte order.
        /// </summary>
        protected abstract void CopyBytesImpl(long value, int bytes, byte[] buffer, int index);

        /// <summary>
        /// Reads bytesToConvert bytes of buffer from startIndex, in this byte order.
        /// </summary>
        protected abstract long FromBytes(byte[] buffer, int startIndex, int bytesToConvert);
    }
}
