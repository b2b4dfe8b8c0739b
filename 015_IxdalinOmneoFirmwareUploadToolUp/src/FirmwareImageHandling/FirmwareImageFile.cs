using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using Ixdalin.Omneo.DataTypes;

namespace Ixdalin.Omneo.FirmwareImageHandling
{
    public class FirmwareImageFileHeader : IFirmwareImageFileHeader
    {
        public string FileName { get; internal set; }
        public short Version { get; internal set; }
        public string ModelName { get; internal set; }
        public string ModelVersion { get; internal set; }
        public string ModelDescription { get; internal set; }
        public ulong LeadingModelId { get; internal set; }
        public ReadOnlyCollection<OmneoComponent> UploadOrder { get; internal set; }
        public int NumberOfImages { get; internal set; }
    }

    public class FirmwareImageHeader : IFirmwareImageHeader
    {
        public OmneoComponent Component { get; internal set; }
        public ulong ModelId { get; internal set; }
        public uint Crc { get; internal set; }
    }

    public class FirmwareImage
    {
        private byte[] m_data;

        internal FirmwareImage(FirmwareImageHeader header, byte[] data)
        {
            Header = header;
            m_data = data;
        }

        public FirmwareImageHeader Header { get; }

        /// <summary>
        /// The image bytes, or null when the file was loaded header only or has been disposed.
        /// </summary>
        public byte[] GetData()
        {
            return m_data;
        }

        internal void Release()
        {
            m_data = null;
        }
    }

    /// <summary>
    /// A .capfw firmware file: "CAPFW", int16 version, model name, model version and model
    /// description (each uint16 byte count + UTF-8), uint64 leading model id, uint16 count +
    /// uint16 components of the upload order, uint16 image count, then per image uint16
    /// component, uint64 model id, uint32 CRC-32 (IEEE) of the data, uint32 data length and the
    /// data. All numbers little-endian.
    /// </summary>
    public sealed class FirmwareImageFile : IDisposable
    {
        private const string MAGIC = "CAPFW";
        private static uint[] s_crcTable;

        private readonly List<FirmwareImage> m_images = new List<FirmwareImage>();

        private FirmwareImageFile(FirmwareImageFileHeader header)
        {
            Header = header;
        }

        public FirmwareImageFileHeader Header { get; }

        public FirmwareImage this[int index] => m_images[index];

        public static FirmwareImageFile Load(string fileName)
        {
            return Load(fileName, false);
        }

        /// <summary>
        /// Returns null when the file is no valid firmware file (wrong magic, truncated, or an
        /// image whose CRC does not match its data). With headerOnly the image data is skipped
        /// and not checked. I/O errors are thrown.
        /// </summary>
        public static FirmwareImageFile Load(string fileName, bool headerOnly)
        {
            using (var reader = new BinaryReader(File.OpenRead(fileName), Encoding.UTF8))
            {
                try
                {
                    if (Encoding.ASCII.GetString(reader.ReadBytes(MAGIC.Length)) != MAGIC)
                    {
                        return null;
                    }
                    var header = new FirmwareImageFileHeader
                    {
                        FileName = fileName,
                        Version = reader.ReadInt16(),
                        ModelName = ReadString(reader),
                        ModelVersion = ReadString(reader),
                        ModelDescription = ReadString(reader),
                        LeadingModelId = reader.ReadUInt64(),
                    };
                    var order = new List<OmneoComponent>();
                    for (int i = reader.ReadUInt16(); i > 0; i--)
                    {
                        order.Add((OmneoComponent)reader.ReadUInt16());
                    }
                    header.UploadOrder = order.AsReadOnly();
                    header.NumberOfImages = reader.ReadUInt16();

                    var file = new FirmwareImageFile(header);
                    for (int i = 0; i < header.NumberOfImages; i++)
                    {
                        var imageHeader = new FirmwareImageHeader
                        {
                            Component = (OmneoComponent)reader.ReadUInt16(),
                            ModelId = reader.ReadUInt64(),
                            Crc = reader.ReadUInt32(),
                        };
                        uint length = reader.ReadUInt32();
                        byte[] data = null;
                        if (headerOnly)
                        {
                            reader.BaseStream.Seek(length, SeekOrigin.Current);
                        }
                        else
                        {
                            data = reader.ReadBytes(checked((int)length));
                            if (data.Length != length || Crc32(data) != imageHeader.Crc)
                            {
                                return null;
                            }
                        }
                        file.m_images.Add(new FirmwareImage(imageHeader, data));
                    }
                    return reader.BaseStream.Position <= reader.BaseStream.Length ? file : null;
                }
                catch (EndOfStreamException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// CRC-32 as used by Ethernet and zip (polynomial 0xEDB88320, reflected, inverted).
        /// </summary>
        private static uint Crc32(byte[] data)
        {
            if (s_crcTable == null)
            {
                var table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                    {
                        c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                    }
                    table[n] = c;
                }
                s_crcTable = table;
            }
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc = s_crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return ~crc;
        }

        public void Dispose()
        {
            foreach (var image in m_images)
            {
                image.Release();
            }
        }

        private static string ReadString(BinaryReader reader)
        {
            int length = reader.ReadUInt16();
            byte[] bytes = reader.ReadBytes(length);
            if (bytes.Length != length)
            {
                throw new EndOfStreamException();
            }
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
