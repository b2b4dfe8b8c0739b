/*
 * Writes a capsule firmware file for the upload tests with BinaryWriter, so every number is
 * little-endian. The file holds the "CAPFW" magic, a format version of 3 and three length-prefixed
 * strings. Then come a model id of 0x20, an empty upload-order list and the image count, followed
 * by each image's component, model id, CRC-32, length and bytes. The single-image Write wraps the
 * tuple form, and Crc32 supplies each image's checksum.
 */
using System.IO;
using System.Text;

namespace Ixdalin.Omneo.FirmwareUploadTool.Tests
{
    /// <summary>Writes a .capfw for model id 0x20 (README, "Protocol and file notes").</summary>
    internal static class Capfw
    {
        internal static void Write(string file, ushort component, byte[] data)
        {
            Write(file, (component, data));
        }

        internal static void Write(string file, params (ushort Component, byte[] Data)[] images)
        {
            using (var w = new BinaryWriter(File.Create(file)))
            {
                w.Write(Encoding.ASCII.GetBytes("CAPFW"));
                w.Write((short)3);
                foreach (string s in new[] { "Model 32", "2.0", "test" })
                {
                    // The prefix is the character count, which equals the UTF-8 byte count only
                    // because these three strings are ASCII.
                    w.Write((ushort)s.Length);
                    w.Write(Encoding.UTF8.GetBytes(s));
                }
                w.Write(0x20UL);
                // Zero upload-order entries; FirmwareImageFileTests writes a count and that many
                // component ids in this place.
                w.Write((ushort)0);
                w.Write((ushort)images.Length);
                foreach ((ushort component, byte[] data) in images)
                {
                    w.Write(component);
                    w.Write(0x20UL);
                    w.Write(Crc32(data));
                    w.Write(data.Length);
                    w.Write(data);
                }
            }
        }

        /// <summary>
        /// Reflected CRC-32 with polynomial 0xEDB88320, all-ones start and final inversion;
        /// "123456789" gives 0xCBF43926, the check value FirmwareImageFileTests expects.
        /// </summary>
        internal static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }
    }
}
