/*
 * Sets the minimum and maximum readings on impedance-sensor construction parameters and reads them
 * back. It checks the OCP.1 byte stream that GetObjectData writes under "byteStream", then
 * round-trips the object through BinaryFormatter and compares the readings and the empty port
 * list.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace Oca.Tests
{
    using Oca.Occ.ConstructionParameters.Workers.Sensors;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Worker;

    public class ConstructionParametersTests
    {
        [Fact]
        public void ParametersKeepWhatIsSetAndSurviveSerialization()
        {
            var parameters = new OcaImpedanceSensorConstructionParameters();
            parameters.MinReading = new OcaImpedance((OcaFloat32)1.5f, (OcaFloat32)(-90f));
            parameters.MaxReading = new OcaImpedance((OcaFloat32)600f, (OcaFloat32)90f);

            Assert.Equal(new OcaImpedance((OcaFloat32)1.5f, (OcaFloat32)(-90f)), parameters.MinReading);
            Assert.Equal(new OcaImpedance((OcaFloat32)600f, (OcaFloat32)90f), parameters.MaxReading);

            // GetObjectData fills this info, and the test reads the encoded bytes back from it.
            var info = new SerializationInfo(parameters.GetType(), new FormatterConverter());
            parameters.GetObjectData(info, new StreamingContext());
            // OCP.1: the (empty) port list of the worker, then both readings as magnitude, phase (float32, big-endian).
            Assert.Equal(new byte[] { 0, 0, 0x3F, 0xC0, 0, 0, 0xC2, 0xB4, 0, 0, 0x44, 0x16, 0, 0, 0x42, 0xB4, 0, 0 }, (byte[])info.GetValue("byteStream", typeof(byte[])));

            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                // The type implements GetObjectData, so BinaryFormatter writes what that method
                // puts in the info.
                formatter.Serialize(stream, parameters);
                stream.Position = 0;
                var restored = (OcaImpedanceSensorConstructionParameters)formatter.Deserialize(stream);
                Assert.Equal(parameters.MinReading, restored.MinReading);
                Assert.Equal(parameters.MaxReading, restored.MaxReading);
                // The port list also has to come back, empty, after restoring.
                Assert.Empty(restored.Ports);
            }
        }
    }
}
