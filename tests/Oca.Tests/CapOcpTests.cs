/*
 * Tests an OcpDevice listening on loopback, driven through the process-wide
 * OcpCommandHandlerController singleton. The first test instance initializes that singleton under
 * a static lock, and every later test shares it. Each test instance gets its own device on a free
 * port, records every session it opens and disconnects those sessions in Dispose before disposing
 * the device. The tests cover reading the serial number and versions, a CAP module update that
 * pulls its image over TFTP, lock exclusion between sessions, PSK-secured connects, and a failed
 * connect that reconfirms the service.
 */
namespace CapOcp
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using Ixdalin.CAP.OCP;
    using Ixdalin.CAP.OCP.Data;
    using Ixdalin.CAP.OCP.IBonjourServices;
    using Ixdalin.CAP.OCP.Proxies;
    using Ixdalin.Omneo.Helpers.Tftp;
    using Oca.HostInterface.Interfaces;
    using Xunit;

    public class CapOcpTests : IDisposable
    {
        /// <summary>
        /// Guards the one-time setup of the shared controller when test instances are constructed
        /// at the same time.
        /// </summary>
        private static readonly object s_lock = new object();
        private static bool s_initialized;
        /// <summary>
        /// Static so the host interface stays reachable for the rest of the run.
        /// </summary>
        private static OcfHostInterface s_ocf;
        private readonly OcpDevice m_device = new OcpDevice { SerialNumber = 0x1C4488A2D1 };
        private readonly ushort m_port;
        /// <summary>
        /// Sessions opened by this test instance; Dispose disconnects each one.
        /// </summary>
        private readonly List<SessionID> m_sessions = new List<SessionID>();

        /// <summary>
        /// Stands in for the service browser and only records the service name it was asked to
        /// reconfirm.
        /// </summary>
        private sealed class Browser : IServiceBrowser
        {
            internal string Reconfirmed;

            public bool ReconfirmService(string serviceName, uint interfaceIndex, string domain)
            {
                Reconfirmed = serviceName;
                return true;
            }
        }

        public CapOcpTests()
        {
            // The controller is a singleton, so it may be initialized only once. The flag and the
            // lock stop a second constructor from doing it again.
            lock (s_lock)
            {
                if (!s_initialized)
                {
                    // Kept for the run: the controller holds its PSK store, which a collected host interface frees.
                    s_ocf = new OcfHostInterface();
                    Assert.True(OcpCommandHandlerController.Instance.Initialize(s_ocf, new Ocp1HostInterface(s_ocf), 65536));
                    s_initialized = true;
                }
            }
            // Component 3, 5, 42 is read back later as the string "3.05.0042".
            m_device.AddComponentVersion(OcpComponent.FPGA, 3, 5, 42);
            // Port 0 lets the system choose a free port, and Listen returns the port it got.
            m_port = m_device.Listen(IPAddress.Loopback, 0, false, null);
        }

        public void Dispose()
        {
            foreach (SessionID s in m_sessions)
                OcpCommandHandlerController.Instance.Disconnect(s);
            m_device.Dispose();
        }

        private SessionID Connect()
        {
            // Connects with identity "CAP-PSK" and no browser. A refused connect gives
            // SessionID.INVALID, which the assertion rejects.
            SessionID sid = OcpCommandHandlerController.Instance.Connect("127.0.0.1", m_port, false, "CAP-PSK", null);
            Assert.NotEqual(SessionID.INVALID, sid);
            m_sessions.Add(sid);
            return sid;
        }

        // Minimal TFTP read (RFC 1350: RRQ, then ACK each DATA block until a short one).
        private static byte[] TftpRead(IPEndPoint server, string fileName)
        {
            using (var client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                client.Client.ReceiveTimeout = 5000;
                byte[] rrq = new byte[] { 0, 1 }.Concat(Encoding.ASCII.GetBytes(fileName + "\0octet\0")).ToArray();
                client.Send(rrq, rrq.Length, server);
                var data = new MemoryStream();
                // block is the next number the device is expected to send. Repeated blocks are
                // acknowledged again but not stored twice.
                for (int block = 1; ; )
                {
                    IPEndPoint from = null;
                    byte[] p = client.Receive(ref from);
                    // Any packet that is not DATA (opcode 3), an ERROR for example, ends the read
                    // with null.
                    if (p[1] != 3)
                        return null;
                    if ((p[2] << 8 | p[3]) == block)
                    {
                        data.Write(p, 4, p.Length - 4);
                        block++;
                    }
                    // The ACK echoes the block number that arrived, even for a repeat, so the
                    // sender stops resending it.
                    client.Send(new byte[] { 0, 4, p[2], p[3] }, 4, from);
                    if (p.Length < 4 + 512)
                        return data.ToArray();
                }
            }
        }

        [Fact]
        public void ReadsSerialNumberAndComponentVersions()
        {
            SessionID sid = Connect();
            using (var deviceManager = new OcpDeviceManagerProxy(sid, false))
            using (var firmwareManager = new OcpFirmwareManagerProxy(sid, false))
            {
                ulong serial;
                Assert.Equal(OcpStatus.OK, deviceManager.GetSerialNumber(out serial));
                Assert.Equal(0x1C4488A2D1UL, serial);
                System.Collections.ObjectModel.ReadOnlyCollection<OcpVersion> versions;
                Assert.Equal(OcpStatus.OK, firmwareManager.GetComponentVersions(out versions));
                OcpVersion v = Assert.Single(versions);
                Assert.Equal(OcpComponent.FPGA, v.Component);
                // The minor number is padded to two digits and the build number to four.
                Assert.Equal("3.05.0042", v.Version);
            }
        }

        [Fact]
        public void CapModuleUpdate_PullsFileOverTftp_ReportsStateChanged_ThenUnlocks()
        {
            byte[] image = Enumerable.Range(0, 1500).Select(i => (byte)i).ToArray();
            byte[] applied = null;
            var states = new List<OcpDeviceState>();
            // The device fetches the file through TftpRead, so the update pulls the image from the
            // test's TFTP server.
            m_device.FetchFile = TftpRead;
            // Keeps whatever image arrives and reports success only for "cap.bin".
            m_device.ApplyImage = (name, data) => { applied = data; return name == "cap.bin"; };
            using (var server = new TftpServer(IPAddress.Loopback, 0))
            {
                server.Initialize(1);
                server.AddData("cap.bin", image);
                SessionID sid = Connect();
                using (var deviceManager = new OcpDeviceManagerProxy(sid, true))
                using (var firmwareManager = new OcpFirmwareManagerProxy(sid, false))
                {
                    // The event is raised off the test thread, so every access to states takes a
                    // lock on the list.
                    deviceManager.StateChanged += (s, e) => { lock (states) states.Add(e.State); };
                    Assert.Equal(OcpStatus.OK, firmwareManager.Lock());
                    Assert.Equal(OcpStatus.OK, firmwareManager.BeginCAPModuleUpdate(server.LocalEndPoint, "cap.bin"));
                    var watch = Stopwatch.StartNew();
                    // Polls for up to 10 s until the device reports Active after the update.
                    while (watch.ElapsedMilliseconds < 10000 && !states.Contains(OcpDeviceState.Active))
                        Thread.Sleep(20);
                    lock (states)
                        Assert.Equal(new[] { OcpDeviceState.Updating, OcpDeviceState.Active }, states.ToArray());
                    Assert.Equal(image, applied);

                    var done = new ManualResetEventSlim();
                    uint handle = 0;
                    // ResponseReceived is raised for every response on the shared controller, so
                    // only the one matching the unlock handle counts. The lambda captures the
                    // variable, so it sees the value BeginUnlock writes.
                    EventHandler<ResponseReceivedEventArgs> onResponse = (s, e) => { if (e.Handle == handle) done.Set(); };
                    OcpCommandHandlerController.Instance.ResponseReceived += onResponse;
                    try
                    {
                        Assert.True(firmwareManager.BeginUnlock(out handle, IntPtr.Zero));
                        Assert.True(done.Wait(5000));
                        Assert.Equal(OcpStatus.OK, firmwareManager.EndUnlock(handle));
                    }
                    finally
                    {
                        // The handler is removed in finally because the singleton outlives this
                        // test and would keep calling it.
                        OcpCommandHandlerController.Instance.ResponseReceived -= onResponse;
                    }
                }
            }
        }

        [Fact]
        public void ObjectLockedByOneSession_RefusesAnother()
        {
            using (var first = new OcpFirmwareManagerProxy(Connect(), false))
            using (var second = new OcpFirmwareManagerProxy(Connect(), false))
            {
                // Once the first session holds the lock, a read from the second session is refused
                // with Locked.
                Assert.Equal(OcpStatus.OK, first.Lock());
                System.Collections.ObjectModel.ReadOnlyCollection<OcpVersion> versions;
                Assert.Equal(OcpStatus.Locked, second.GetComponentVersions(out versions));
            }
        }

        [Fact]
        public void SecureConnect_UsesKeySetBySetPskKey_ForDefaultIdentity()
        {
            byte[] key = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
            using (var device = new OcpDevice { SerialNumber = 7 })
            {
                // The device returns the key only for identity "CAP-PSK"; any other identity gets
                // null.
                ushort port = device.Listen(IPAddress.Loopback, 0, true, identity => identity == "CAP-PSK" ? key : null);
                // The connect below passes no identity, so the session only opens if the key set
                // here is used for "CAP-PSK".
                Assert.True(OcpCommandHandlerController.Instance.SetPskKey(key));
                SessionID sid = OcpCommandHandlerController.Instance.Connect("127.0.0.1", port, true, false, null);
                Assert.NotEqual(SessionID.INVALID, sid);
                // Recorded so Dispose disconnects it.
                m_sessions.Add(sid);
                using (var deviceManager = new OcpDeviceManagerProxy(sid, false))
                {
                    ulong serial;
                    Assert.Equal(OcpStatus.OK, deviceManager.GetSerialNumber(out serial));
                    Assert.Equal(7UL, serial);
                }
            }
        }

        [Fact]
        public void ConnectToClosedPort_FailsAtOnce_AndReconfirmsService()
        {
            // Binding to port 0 and stopping the listener at once gives a port that has no
            // listener when Connect runs.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            ushort port = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var browser = new Browser();
            var watch = Stopwatch.StartNew();
            Assert.Equal(SessionID.INVALID, OcpCommandHandlerController.Instance.Connect("127.0.0.1", port, false, "CAP-PSK", browser));
            // The connect must fail within 5 s rather than waiting for a long timeout.
            Assert.True(watch.ElapsedMilliseconds < 5000);
            // On failure the browser is asked to reconfirm, and the host string is passed as the
            // service name.
            Assert.Equal("127.0.0.1", browser.Reconfirmed);
        }
    }
}
