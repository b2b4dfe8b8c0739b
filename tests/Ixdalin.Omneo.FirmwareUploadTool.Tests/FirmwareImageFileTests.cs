/*
 * Builds a capsule file at a temporary path, with one Application image holding "123456789", and
 * checks how FirmwareImageFile.Load reads it. A full load must return every header field and the
 * data. It must return null for a wrong stored CRC or a truncated file. A header-only load must
 * skip both the data and the CRC check. Each test instance gets its own GUID-named path, which
 * Dispose deletes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Ixdalin.Omneo.DataTypes;
using Ixdalin.Omneo.FirmwareImageHandling;
using Xunit;

namespace Ixdalin.Omneo.FirmwareUploadTool.Tests
{
    public class FirmwareImageFileTests : IDisposable
    {
        // CRC-32 (IEEE) check value of "123456789".
        private const uint CHECK_CRC = 0xCBF43926;
        private static readonly byte[] s_data = Encoding.ASCII.GetBytes("123456789");
        private readonly string m_path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".capfw");

        public void Dispose() => File.Delete(m_path);

        /// <summary>
        /// crc is stored unchecked, so a test can write a wrong one; cut drops that many trailing
        /// bytes, so cut 1 removes the last data byte. Unlike Capfw, string prefixes here are UTF-8
        /// byte counts: "Mixer ä" is 7 characters but 8 bytes.
        /// </summary>
        private void Write(uint crc, int cut = 0)
        {
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            void Str(string s) { var b = Encoding.UTF8.GetBytes(s); w.Write((ushort)b.Length); w.Write(b); }
            w.Write(Encoding.ASCII.GetBytes("CAPFW"));
            w.Write((short)3);
            Str("Model X"); Str("1.2"); Str("Mixer ä");
            w.Write(7UL);
            // Upload order: a count of 2, then two component ids.
            w.Write((ushort)2); w.Write((ushort)OmneoComponent.Miu); w.Write((ushort)OmneoComponent.FirmwareUpdate);
            w.Write((ushort)1);
            // Image header: component, model id 9, CRC, data length 9, then the data itself.
            w.Write((ushort)OmneoComponent.Application); w.Write(9UL); w.Write(crc); w.Write((uint)s_data.Length); w.Write(s_data);
            var bytes = stream.ToArray();
            File.WriteAllBytes(m_path, bytes.Take(bytes.Length - cut).ToArray());
        }

        [Fact]
        public void LoadReadsHeaderAndImageData()
        {
            Write(CHECK_CRC);
            using (var file = FirmwareImageFile.Load(m_path))
            {
                Assert.Equal(m_path, file.Header.FileName);
                Assert.Equal((short)3, file.Header.Version);
                Assert.Equal(new[] { "Model X", "1.2", "Mixer ä" }, new[] { file.Header.ModelName, file.Header.ModelVersion, file.Header.ModelDescription });
                Assert.Equal(7UL, file.Header.LeadingModelId);
                Assert.Equal(new[] { OmneoComponent.Miu, OmneoComponent.FirmwareUpdate }, file.Header.UploadOrder.ToArray());
                Assert.Equal(1, file.Header.NumberOfImages);
                Assert.Equal(OmneoComponent.Application, file[0].Header.Component);
                Assert.Equal(9UL, file[0].Header.ModelId);
                Assert.Equal(CHECK_CRC, file[0].Header.Crc);
                Assert.Equal(s_data, file[0].GetData());
            }
        }

        [Fact]
        public void LoadRefusesImageWithWrongCrc()
        {
            // Flipping the lowest bit stores 0xCBF43927, which no longer matches the data.
            Write(CHECK_CRC ^ 1);
            Assert.Null(FirmwareImageFile.Load(m_path));
        }

        [Fact]
        public void HeaderOnlyLoadSkipsDataAndCrc()
        {
            Write(CHECK_CRC ^ 1);
            var file = FirmwareImageFile.Load(m_path, true);
            Assert.Equal(9UL, file[0].Header.ModelId);
            // The header-only load succeeds even with the flipped CRC, and it yields no data.
            Assert.Null(file[0].GetData());
        }

        [Fact]
        public void TruncatedFileIsRefused()
        {
            Write(CHECK_CRC, 1);
            // Header-only loading must refuse the short file too, so the declared image length has
            // to be checked against the file even when the data is not read.
            Assert.Null(FirmwareImageFile.Load(m_path, true));
            Assert.Null(FirmwareImageFile.Load(m_path));
        }
    }
}
