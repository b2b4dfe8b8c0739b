/*
 * Tests OCP.1 wire formats of core OCA data types: strings, blobs, lists, paths, class IDs,
 * versions and nested records. It also covers their copy, equality and ordering rules,
 * binary-formatter round trips, and the low-level Ocp1Codec and native writer/reader, including
 * how they handle truncated input.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace Oca.Tests
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Management;

    public class OcaDataTypesTests
    {
        /// <summary>
        /// Returns the bytes that GetObjectData stores under "byteStream", which are the value's
        /// OCP.1 encoding.
        /// </summary>
        private static byte[] Ocp1(ISerializable value)
        {
            var info = new SerializationInfo(value.GetType(), new FormatterConverter());
            value.GetObjectData(info, new StreamingContext());
            return (byte[])info.GetValue("byteStream", typeof(byte[]));
        }

        /// <summary>
        /// Full serialize-then-deserialize through BinaryFormatter in memory; Position is reset to
        /// 0 so Deserialize reads from the start.
        /// </summary>
        private static T RoundTrip<T>(T value)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void StringCountsCharactersNotBytes()
        {
            // AES70-3: uint16 count of Unicode characters, then UTF-8; U+1F600 is one character of four bytes.
            Assert.Equal(new byte[] { 0x00, 0x03, 0xC3, 0xA9, 0xE2, 0x82, 0xAC, 0xF0, 0x9F, 0x98, 0x80 }, Ocp1(new OcaString("\u00E9\u20AC\U0001F600")));
            // Length is 3 although the .NET string holds 4 UTF-16 code units, because U+1F600 is a
            // surrogate pair.
            Assert.Equal(3, (ushort)new OcaString("\u00E9\u20AC\U0001F600").Length);
        }

        [Fact]
        public void BlobIsLengthThenBytes()
        {
            // Three bytes give the count 00 03, and the bytes follow unchanged, including 0xFF.
            Assert.Equal(new byte[] { 0x00, 0x03, 0x01, 0xFF, 0x7F }, Ocp1(new OcaBlob(new byte[] { 0x01, 0xFF, 0x7F })));
        }

        [Fact]
        public void ListsAreCountThenItems()
        {
            // Class ID 1.1.2 is a uint16 count of 3 followed by each field as a uint16. A name
            // path is a count of 2 followed by each string in its own count-plus-UTF-8 form; ü is
            // one character of two bytes.
            Assert.Equal(new byte[] { 0x00, 0x03, 0x00, 0x01, 0x00, 0x01, 0x00, 0x02 }, Ocp1(OcaClassID.Parse("1.1.2")));
            var names = new OcaNamePath { new OcaString("ab"), new OcaString("\u00FC") };
            Assert.Equal(new byte[] { 0x00, 0x02, 0x00, 0x02, 0x61, 0x62, 0x00, 0x01, 0xC3, 0xBC }, Ocp1(names));
        }

        [Fact]
        public void ONoPathIsCountThenUint32s()
        {
            var path = new OcaONoPath { (OcaONo)1u, (OcaONo)0x10000u };
            // Each ONo is a big-endian uint32, so 0x10000 is 00 01 00 00.
            Assert.Equal(new byte[] { 0x00, 0x02, 0x00, 0x00, 0x00, 0x01, 0x00, 0x01, 0x00, 0x00 }, Ocp1(path));
        }

        [Fact]
        public void CopyIsEqualUntilChanged()
        {
            var original = new OcaString("role");
            Assert.Equal(original, new OcaString(original));
            Assert.NotEqual(original, new OcaString("rolf"));

            var bits = new OcaBitstring((OcaUint16)10, new byte[] { 0x80, 0x40 });
            var copy = new OcaBitstring(bits);
            Assert.True(bits == copy);
            copy[(OcaUint16)9] = false;
            Assert.False(bits == copy);
            Assert.True(bits[(OcaUint16)9]);
        }

        [Fact]
        public void GetObjectDataRoundTripRestoresEqualValues()
        {
            var text = new OcaString("Gr\u00FC\u00DFe");
            Assert.Equal(text, RoundTrip(text));
            var blob = new OcaBlob(new byte[] { 9, 8, 7 });
            Assert.Equal(blob, RoundTrip(blob));
            var path = new OcaONoPath { (OcaONo)4096u, (OcaONo)7u };
            Assert.Equal(path, RoundTrip(path));
        }

        [Fact]
        public void ClassIDOrdersFieldByFieldAndMatchesPrefixes()
        {
            // Fields are compared numerically one by one, so 1.1.10 is above 1.1.3. A shorter ID
            // that is a prefix, like 1.1, is below the longer one, and StartsWith is a prefix test
            // in one direction only.
            OcaClassID block = OcaClassID.Parse("1.1.3"), worker = OcaClassID.Parse("1.1");
            Assert.True(worker < block);
            Assert.True(OcaClassID.Parse("1.1.10") > block);
            Assert.True(block.StartsWith(worker));
            Assert.False(worker.StartsWith(block));
            Assert.Equal("1.1.3", block.ToString());
        }

        [Fact]
        public void VersionOrdersNumericallyAndEncodesComponent()
        {
            // Minor 2 is below minor 10, a numeric comparison. The encoding is three uint32s
            // followed by the component as a uint16, which is 00 01 for Firmware.
            var older = new OcaVersion((OcaUint32)1u, (OcaUint32)2u, (OcaUint32)3u, OcaComponent.Firmware);
            var newer = new OcaVersion((OcaUint32)1u, (OcaUint32)10u, (OcaUint32)0u, OcaComponent.Firmware);
            Assert.True(older < newer);
            Assert.Equal(new byte[] { 0, 0, 0, 1, 0, 0, 0, 2, 0, 0, 0, 3, 0, 1 }, Ocp1(older));
        }
        [Fact]
        public void NestedRecordsEncodeFieldByField()
        {
            // Encoded as ONo 0x1001 (uint32), then class ID 1.1.2 as a count plus fields, then
            // class version 3 as a uint16.
            var id = new OcaObjectIdentification((OcaONo)0x1001u, new OcaClassIdentification(OcaClassID.Parse("1.1.2"), (OcaClassVersionNumber)(ushort)3));
            Assert.Equal(new byte[] { 0x00, 0x00, 0x10, 0x01, 0x00, 0x03, 0x00, 0x01, 0x00, 0x01, 0x00, 0x02, 0x00, 0x03 }, Ocp1(id));
            Assert.Equal("1.1.2", id.ClassIdentification.ClassID.ToString());
            // A three-byte organization ID is written as is, followed by the uint32 type number 7.
            var type = new Oca.Occ.DataTypes.BlockMatrix.OcaGlobalBlockTypeIdentifier(new OcaOrganizationID(0x00, 0x1B, 0x66), (OcaUint32)7u);
            Assert.Equal(new byte[] { 0x00, 0x1B, 0x66, 0x00, 0x00, 0x00, 0x07 }, Ocp1(type));
        }
        [Fact]
        public void CodecReadsBackWhatItWritesAndRejectsTruncatedInput()
        {
            var bytes = new System.Collections.Generic.List<byte>();
            // The string holds an astral character so that reading back must handle a 4-byte UTF-8
            // sequence; position must finish exactly at the end of the data.
            global::Ocp1Codec.WriteString(bytes, "a\U0001F600b");
            global::Ocp1Codec.WriteUint32(bytes, 0xDEADBEEF);
            byte[] data = bytes.ToArray();
            int position = 0;
            Assert.True(global::Ocp1Codec.ReadString(data, ref position, out string text));
            Assert.Equal("a\U0001F600b", text);
            Assert.True(global::Ocp1Codec.ReadUint32(data, ref position, out uint number));
            Assert.Equal(0xDEADBEEF, number);
            Assert.Equal(data.Length, position);

            position = 0;
            // The count asks for two characters but only one byte follows. The read fails and
            // position stays 0, so a caller can retry when more bytes arrive.
            Assert.False(global::Ocp1Codec.ReadString(new byte[] { 0x00, 0x02, 0x61 }, ref position, out text));
            Assert.Equal(0, position);
        }
        [Fact]
        public unsafe void WriterAndReaderWorkBigEndianInPlace()
        {
            // A single native object, allocated from an empty byte list, is used as both writer
            // and reader; the finally block frees it even when an assertion fails.
            void* native = global::NativeHeap.New(new System.Collections.Generic.List<byte>());
            try
            {
                var writer = (OcaWriter)native;
                var reader = (OcaReader)native;
                var buffer = new OcaUint8[7];
                int position = 0;
                writer.Write((OcaUint16)(ushort)0x1234, buffer, ref position);
                writer.Write((OcaFloat32)1.0f, buffer, ref position);
                writer.Write((OcaBoolean)true, buffer, ref position);
                // Values are written big-endian one after another: 0x1234, then 1.0f as 3F 80 00
                // 00, then true as one byte, filling all 7 bytes.
                Assert.Equal(new byte[] { 0x12, 0x34, 0x3F, 0x80, 0x00, 0x00, 0x01 }, System.Array.ConvertAll(buffer, b => (byte)b));
                // A 2-byte count plus the 2 UTF-8 bytes of é gives 4.
                Assert.Equal(4u, (uint)writer.GetSize(new OcaString("\u00E9")));

                position = 0;
                Assert.True(reader.Read(buffer, ref position, out OcaUint16 word));
                Assert.Equal((ushort)0x1234, (ushort)word);
                Assert.True(reader.Read(buffer, ref position, out OcaFloat32 single));
                Assert.Equal(1.0f, (float)single);
                // Only 2 bytes remain after position 5, so a uint32 read fails and leaves position
                // at 5.
                position = 5;
                Assert.False(reader.Read(buffer, ref position, out OcaUint32 tooLong));
                Assert.Equal(5, position);
            }
            finally
            {
                global::NativeHeap.Delete(native);
            }
        }
    }
}
