/*
 * Reads big-endian values from a byte array. Each overridden numeric read takes the base
 * little-endian value and swaps its bytes, so the first stream byte becomes the most significant.
 * ReadString expects the UInt16 length prefix written by NetworkBinaryWriter. Reads not overridden
 * here, such as Int16 and Int64, keep the base little-endian layout.
 */
using System;
using System.IO;
#pragma warning disable 1591

namespace Ixdalin.Omneo.Helpers
{
    public class NetworkBinaryReader : BinaryReader
    {
        public NetworkBinaryReader(byte[] buffer) : base(new MemoryStream(buffer)) { }

        /// <summary>
        /// The stream covers only count bytes starting at index, and reading past them throws
        /// EndOfStreamException.
        /// </summary>
        public NetworkBinaryReader(byte[] buffer, int index, int count) : base(new MemoryStream(buffer, index, count)) { }

        public override Int32 ReadInt32()
        {
            // For example, stream bytes 00 00 01 02 are read by the base as 0x02010000. Reversing
            // and rebuilding on the same host gives 0x00000102, which is 258.
            var bigEndian = BitConverter.GetBytes(base.ReadInt32());
            Array.Reverse(bigEndian);

            return BitConverter.ToInt32(bigEndian, 0);
        }

        public override UInt32 ReadUInt32()
        {
            var bigEndian = BitConverter.GetBytes(base.ReadUInt32());
            Array.Reverse(bigEndian);

            return BitConverter.ToUInt32(bigEndian, 0);
        }

        public override UInt64 ReadUInt64()
        {
            var bigEndian = BitConverter.GetBytes(base.ReadUInt64());
            Array.Reverse(bigEndian);

            return BitConverter.ToUInt64(bigEndian, 0);
        }

        public override UInt16 ReadUInt16()
        {
            var bigEndian = BitConverter.GetBytes(base.ReadUInt16());
            Array.Reverse(bigEndian);

            return BitConverter.ToUInt16(bigEndian, 0);
        }

        public override String ReadString()
        { 
		  // The prefix counts characters, not bytes, and is itself read big-endian through the
		  // override. ReadChars then decodes that many characters with the reader's encoding.
		  var length = (int) ReadUInt16();

            return new string(ReadChars(length));
        }

        public override Double ReadDouble()
        {
            var bigEndian = BitConverter.GetBytes(base.ReadDouble());
            Array.Reverse(bigEndian);

            return BitConverter.ToDouble(bigEndian, 0);
        }

        public override float ReadSingle()
        {
            var bigEndian = BitConverter.GetBytes(base.ReadSingle());
            Array.Reverse(bigEndian);

            return BitConverter.ToSingle(bigEndian, 0);
        }
    }
}
