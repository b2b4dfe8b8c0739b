/*
 * Writes numbers most significant byte first into a caller-supplied byte array, matching
 * NetworkBinaryReader. Strings get a UInt16 character-count prefix instead of BinaryWriter's own
 * length encoding. A MemoryStream over a fixed array cannot grow, so writes past its end fail.
 */
using System;
using System.Diagnostics;
using System.IO;
#pragma warning disable 1591

namespace Ixdalin.Omneo.Helpers
{
    public class NetworkBinaryWriter : BinaryWriter
    {
        public NetworkBinaryWriter(byte[] buffer) : base(new MemoryStream(buffer)) { }

        public override void Write(UInt32 value)
        {
            // On a little-endian host, 258 gives 02 01 00 00, which is reversed to 00 00 01 02
            // before being written raw.
            var bigEndian = BitConverter.GetBytes(value);
            Array.Reverse(bigEndian);

            Write(bigEndian, 0, bigEndian.Length);
        }

        public override void Write(UInt64 value)
        {
            var bigEndian = BitConverter.GetBytes(value);
            Array.Reverse(bigEndian);

            Write(bigEndian, 0, bigEndian.Length);
        }

        public override void Write(Int32 value)
        {
            var bigEndian = BitConverter.GetBytes(value);
            Array.Reverse(bigEndian);

            Write(bigEndian, 0, bigEndian.Length);
        }

        public override void Write(UInt16 value)
        {
            var bigEndian = BitConverter.GetBytes(value);
            Array.Reverse(bigEndian);

            Write(bigEndian, 0, bigEndian.Length);
        }

        public override void Write(string value)
        {
            // These checks run only in debug builds.
            Debug.Assert(value != null);
            Debug.Assert(value.Length <= UInt16.MaxValue);

            // Null and empty strings both write a zero prefix and no characters, so the reader
            // returns an empty string for either.
            if( ! string.IsNullOrEmpty(value)) 
            {
                Write((UInt16) value.Length);
                // Characters go through the writer's encoding, so the byte count can exceed the
                // prefix when a character needs more than one byte.
                Write(value.ToCharArray(), 0, value.Length);
            }
		 else
		 {
                Write((UInt16) 0);
		 }
        }

        public override void Write(double value)
        {
            var bigEndian = BitConverter.GetBytes(value);
            Array.Reverse(bigEndian);

            Write(bigEndian, 0, bigEndian.Length);
        }

        public override void Write(float value)
        {
            var bigEndian = BitConverter.GetBytes(value);
            Array.Reverse(bigEndian);

            Write(bigEndian, 0, bigEndian.Length);
        }
    }
}
