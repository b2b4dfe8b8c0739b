/*
 * Tests OCP.1 encoding, decoding and ordering of value types from several data type folders.
 * Encoding goes through each type's ISerializable GetObjectData and decoding through its
 * serialization constructor, with the raw bytes held in a "byteStream" entry.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace Oca.Tests
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Management;
    using Oca.Occ.DataTypes.Worker;

    /// <summary>Value types of the Network/Worker/BlockMatrix/Library/Task/Clocking/Agent/Management folders.</summary>
    public class OcaDataTypeFoldersTests
    {
        /// <summary>
        /// Reads the OCP.1 bytes that GetObjectData stores under "byteStream", with no formatter
        /// involved.
        /// </summary>
        private static byte[] Ocp1(ISerializable value)
        {
            var info = new SerializationInfo(value.GetType(), new FormatterConverter());
            value.GetObjectData(info, new StreamingContext());
            return (byte[])info.GetValue("byteStream", typeof(byte[]));
        }

        /// <summary>
        /// Puts the bytes into a SerializationInfo under "byteStream" and calls T's non-public
        /// (SerializationInfo, StreamingContext) constructor. A decode error therefore arrives
        /// wrapped in TargetInvocationException.
        /// </summary>
        private static T FromOcp1<T>(params byte[] bytes)
        {
            var info = new SerializationInfo(typeof(T), new FormatterConverter());
            info.AddValue("byteStream", bytes);
            return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { info, new StreamingContext() }, null);
        }

        private static OcaPort Port(uint owner, OcaPortMode mode, ushort index, string name)
        {
            return new OcaPort((OcaONo)owner, new OcaPortID(mode, (OcaUint16)index), new OcaString(name));
        }

        /// <summary>
        /// Owner is compared first, so owner 2 is above owner 1 whatever the port. On the same
        /// owner, Output index 1 is above Input index 9. Two ports differing only in name are not
        /// equal.
        /// </summary>
        [Fact]
        public void PortsOrderByOwnerThenPortID()
        {
            Assert.True(Port(1, OcaPortMode.Output, 1, "z") > Port(1, OcaPortMode.Input, 9, "a"));
            Assert.True(Port(1, OcaPortMode.Output, 1, "z") < Port(2, OcaPortMode.Input, 0, "a"));
            Assert.False(Port(1, OcaPortMode.Input, 1, "x") == Port(1, OcaPortMode.Input, 1, "y"));
        }

        [Fact]
        public void TransferFunctionListsDecodeAndEncodeBack()
        {
            // Three float32 lists, each a uint16 count then the items: {1000}, {0.5}, {} .
            byte[] bytes = { 0, 1, 0x44, 0x7A, 0, 0, 0, 1, 0x3F, 0, 0, 0, 0, 0 };
            var function = FromOcp1<OcaTransferFunction>(bytes);
            Assert.Equal(new[] { 1000f }, function.Frequency.Select(f => (float)f));
            Assert.Equal(new[] { 0.5f }, function.Amplitude.Select(a => (float)a));
            Assert.Empty(function.Phase);
            Assert.Equal(bytes, Ocp1(function));
            // The count says two floats but only one follows, so decoding fails.
            Assert.Throws<TargetInvocationException>(() => FromOcp1<OcaTransferFunction>(0, 2, 0x44, 0x7A, 0, 0));
        }

        [Fact]
        public void ModelGuidSplitsManufacturerAndModelCodes()
        {
            // From 0x001C4400000123, the manufacturer code is 0x1C44 and the model code is 0x123.
            // The OCP.1 form is the eight bytes big-endian, and the string form of dash-separated
            // hex pairs parses to an equal GUID.
            var guid = new OcaModelGUID((OcaUint64)0x001C4400000123UL);
            Assert.Equal(0x1C44u, (uint)guid.MfrCodeAsUInt32);
            Assert.Equal(0x123u, (uint)guid.ModelCodeAsUInt32);
            Assert.Equal(new byte[] { 0, 0, 0x1C, 0x44, 0, 0, 1, 0x23 }, Ocp1(guid));
            Assert.True(new OcaModelGUID(new OcaString("00-00-1C-44-00-00-01-23")) == guid);
        }
    }
}
