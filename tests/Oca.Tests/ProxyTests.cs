/*
 * Tests controller-side proxies against a device model that hosts two objects and serves them over
 * loopback TCP to a controller engine. The constructor registers a handler for each object, then
 * starts background threads that pump the device and the engine, then listens on an ephemeral port
 * and connects. Each handler logs every call into a shared list and answers with canned
 * OCP.1-encoded replies. Each test calls through a proxy and checks both the decoded result and
 * the logged call. Dispose raises the stop flag and shuts down both sides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
namespace Oca.Tests
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Management;
    using Oca.Occ.Proxies;
    using Oca.Occ.Proxies.Managers;
    using Xunit;

    /// <summary>Controller-side proxies against a device object hosted by the engine's device side, over 127.0.0.1.</summary>
    public class ProxyTests : IDisposable
    {
        private readonly OcaDirectorModel m_device = new OcaDirectorModel();
        private readonly Ocp1ControllerEngine m_engine = new Ocp1ControllerEngine();
        private readonly Oca.Ocf.OcaCommandHandlerController m_controller;
        private readonly OcaSessionID m_session;
        /// <summary>
        /// Each handled call is logged as "ONo:level.index name", followed by the parameter count
        /// and hex bytes when parameters arrive. Tests read this list after the proxy is disposed.
        /// </summary>
        private readonly List<string> m_calls = new List<string>();
        /// <summary>
        /// Volatile, so the pump threads see the flag that Dispose sets.
        /// </summary>
        private volatile bool m_stop;

        public unsafe ProxyTests()
        {
            // Device manager (ONo 1) and firmware manager (ONo 3), answering by the shared method-ID table.
            foreach (var obj in new[] { new KeyValuePair<uint, string>(1, "OcaDeviceManager"), new KeyValuePair<uint, string>(3, "OcaFirmwareManager") })
                m_device.Objects.Add(obj.Key, (ushort s, uint o, ushort l, ushort i, byte c, byte[] p, out byte rc, out byte[] r) =>
                {
                    string name = OcaMethodIDs.NameOf(obj.Value, l, i);
                    // The lock is needed because the handler runs on the device pump thread while
                    // the test thread reads the list.
                    lock (m_calls) m_calls.Add(o + ":" + l + "." + i + " " + name + (c > 0 ? " " + c + ":" + BitConverter.ToString(p) : ""));
                    var b = new List<byte>();
                    if (name == "GetDeviceName")
                        Ocp1Codec.WriteString(b, "Dev1");
                    if (name == "GetComponentVersions")
                    {
                        // The record count 2 comes first, then each record as three uint32 values
                        // and a uint16, matching the four fields that
                        // ListGetter_DecodesEveryRecord checks.
                        Ocp1Codec.WriteUint16(b, 2);
                        foreach (uint[] v in new[] { new uint[] { 1, 2, 3, 0 }, new uint[] { 4, 5, 6, 1 } })
                        {
                            Ocp1Codec.WriteUint32(b, v[0]); Ocp1Codec.WriteUint32(b, v[1]); Ocp1Codec.WriteUint32(b, v[2]); Ocp1Codec.WriteUint16(b, (ushort)v[3]);
                        }
                    }
                    // rc is the number of returned parameters: 1 when a reply value was encoded,
                    // and 0 for calls such as SetDeviceName or Unlock.
                    rc = (byte)(b.Count > 0 ? 1 : 0);
                    r = b.ToArray();
                    // A method ID that the table doesn't know for this class gives BadMethod.
                    return name == null ? Ocp1Status.BadMethod : Ocp1Status.OK;
                });
            // Run is called with 50, so each loop checks m_stop again after each Run returns.
            new Thread(() => { while (!m_stop) m_device.CommandHandlerController.Run(50); }) { IsBackground = true }.Start();
            new Thread(() => { while (!m_stop) m_engine.Run(50); }) { IsBackground = true }.Start();
            // Port 0 lets the OS pick a free port. The chosen port is returned and used by Connect
            // below, so listening must come first.
            ushort port = m_device.CommandHandlerController.ListenTcp(IPAddress.Loopback, 0, false);
            m_session = (OcaSessionID)m_engine.Connect("127.0.0.1", port, false, false, null, null);
            m_controller = new Oca.Ocf.OcaCommandHandlerController(global::OcaCommandHandlerController.New(m_engine));
        }

        public void Dispose()
        {
            m_stop = true;
            m_engine.Shutdown();
            m_device.CommandHandlerController.Shutdown();
        }

        [Fact]
        public void Getter_ReadsHostedObjectsPropertyByStandardMethodID()
        {
            using (var proxy = new OcaDeviceManagerProxy(m_controller, m_session))
            {
                Assert.Equal(OcaStatus.OK, proxy.GetDeviceName(out OcaString name));
                Assert.Equal("Dev1", name.Value);
            }
            Assert.Equal(new[] { "1:3.4 GetDeviceName" }, m_calls);
        }

        [Fact]
        public void Setter_SendsItsParametersInOcp1Form()
        {
            using (var proxy = new OcaDeviceManagerProxy(m_controller, m_session))
                Assert.Equal(OcaStatus.OK, proxy.SetDeviceName(new OcaString("Dev2")));
            // The parameter bytes are the uint16 length 4 followed by the four characters of
            // "Dev2".
            Assert.Equal(new[] { "1:3.5 SetDeviceName 1:00-04-44-65-76-32" }, m_calls);
        }

        [Fact]
        public void ListGetter_DecodesEveryRecord()
        {
            using (var proxy = new OcaFirmwareManagerProxy(m_controller, m_session))
            {
                Assert.Equal(OcaStatus.OK, proxy.GetComponentVersions(out var versions));
                Assert.Equal(new[] { "1.2.3/0", "4.5.6/1" }, versions.Select(v => (uint)v.Major + "." + (uint)v.Minor + "." + (uint)v.Build + "/" + (ushort)v.Component));
            }
            Assert.Equal(new[] { "3:3.1 GetComponentVersions" }, m_calls);
        }

        [Fact]
        public void Begin_CompletesThroughResponseReceived_AndEndGivesStatus()
        {
            using (var proxy = new OcaRootProxy(m_controller, m_session, (OcaONo)1u))
            {
                var got = new ManualResetEventSlim();
                uint seen = 0;
                proxy.ResponseReceived += (s, e) => { seen = (uint)e.Handle; got.Set(); };
                // The handle identifies the pending call. ResponseReceived arrives on the engine
                // thread with the same handle, and EndUnlock then gives that call's status.
                Assert.True((bool)proxy.BeginUnlock(out OcaUint32 handle, IntPtr.Zero));
                Assert.True(got.Wait(5000));
                Assert.Equal((uint)handle, seen);
                Assert.Equal(OcaStatus.OK, proxy.EndUnlock(handle));
            }
            Assert.Equal(new[] { "1:1.4 Unlock" }, m_calls);
        }

        [Fact]
        public void CallToUnknownObject_ReturnsBadONo()
        {
            // ONo 777 is not in m_device.Objects, so the device answers BadONo.
            using (var proxy = new OcaRootProxy(m_controller, m_session, (OcaONo)777u))
                Assert.Equal(OcaStatus.BadONo, proxy.Unlock());
        }
    }
}
