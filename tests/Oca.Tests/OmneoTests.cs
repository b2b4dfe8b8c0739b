/*
 * Runs OMNEO proxies against device-side objects over a loopback TCP session between two director
 * models, each pumped by its own background thread. The device model hosts a scripted firmware
 * manager at object 3. It records each call's level, index and method name in a shared list, so
 * tests can assert the exact call sequence, and it accumulates sent image data for CRC checks.
 * Other tests register agent models on the device and subscribe controller-side event handlers.
 * Some wrap local models directly to check stored property encodings. Disposal stops the pump
 * threads and shuts both controllers down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Xunit;

namespace Ixdalin.Omneo.Tests
{
    using Ixdalin.Omneo;
    using Ixdalin.Omneo.DataTypes;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    /// <summary>The OMNEO proxies against device-side objects hosted by the engine's local-object table, over 127.0.0.1.</summary>
    public class OmneoTests : IDisposable
    {
        /// <summary>
        /// Object number under which the serial number and neighbor discovery agent models are
        /// registered and subscribed to.
        /// </summary>
        private const uint AgentONo = 10001;
        /// <summary>
        /// Device side: hosts the objects the proxies address and listens for the controller's
        /// connections.
        /// </summary>
        private readonly OcaDirectorModel m_device = new OcaDirectorModel();
        /// <summary>
        /// Controller side: its command handler is the engine that opens the session, and it also
        /// supplies the native director handed to event handlers.
        /// </summary>
        private readonly OcaDirectorModel m_controllerModel = new OcaDirectorModel();
        private readonly Ocp1ControllerEngine m_engine;
        private readonly Oca.Ocf.OcaCommandHandlerController m_controller;
        private readonly OcaSessionID m_session;
        /// <summary>
        /// Bytes received through AddImageData since the last BeginActiveImageUpdate, compared
        /// against the test image and its CRC.
        /// </summary>
        private readonly List<byte> m_image = new List<byte>();
        /// <summary>
        /// One "level.index name" entry per handled call, added under a lock because the device's
        /// pump thread writes it while the test thread reads it.
        /// </summary>
        private readonly List<string> m_calls = new List<string>();
        /// <summary>
        /// Both pump loops read this on each pass; it is volatile so the write in Dispose is seen
        /// and the loops end after their current Run.
        /// </summary>
        private volatile bool m_stop;

        public unsafe OmneoTests()
        {
            m_engine = m_controllerModel.CommandHandlerController;
            // Object 3 answers with the firmware manager's method table, and Answer resolves and
            // handles every call to it.
            m_device.Objects.Add(3, (ushort s, uint o, ushort l, ushort i, byte c, byte[] p, out byte rc, out byte[] r) =>
                Answer(OmneoMethodIDs.FirmwareManager, l, i, p, out rc, out r));
            // Both controllers are pumped on background threads calling Run(50) repeatedly until
            // m_stop is set, so sessions and responses progress while the test thread blocks.
            new Thread(() => { while (!m_stop) m_device.CommandHandlerController.Run(50); }) { IsBackground = true }.Start();
            new Thread(() => { while (!m_stop) m_engine.Run(50); }) { IsBackground = true }.Start();
            // Port 0 lets the listener pick a free port, which is returned and used for the
            // connection. The last argument is false here, while ConnectSecure passes true for its
            // PSK listener.
            ushort port = m_device.CommandHandlerController.ListenTcp(IPAddress.Loopback, 0, false);
            m_session = (OcaSessionID)m_engine.Connect("127.0.0.1", port, false, false, null, null);
            // Proxies take this wrapper over a native command handler created from the engine.
            m_controller = new Oca.Ocf.OcaCommandHandlerController(global::OcaCommandHandlerController.New(m_engine));
        }

        public void Dispose()
        {
            // The flag is set first so the pump loops stop alongside the shutdowns.
            m_stop = true;
            m_engine.Shutdown();
            m_device.CommandHandlerController.Shutdown();
        }

        /// <summary>The device's firmware manager: keeps the image it is sent, checks its CRC-32.</summary>
        private byte Answer(string cls, ushort level, ushort index, byte[] p, out byte rc, out byte[] r)
        {
            // The switch is keyed by the method name resolved from the class's ID table; names it
            // does not list fall to the BadMethod default.
            string name = OcaMethodIDs.NameOf(cls, level, index);
            lock (m_calls) m_calls.Add(level + "." + index + " " + name);
            var b = new List<byte>();
            int pos = 0;
            byte status = Ocp1Status.OK;
            switch (name)
            {
                case "BeginActiveImageUpdate": m_image.Clear(); break;
                case "AddImageData":
                    // The leading uint32 is the packet number; it is read only to advance pos to
                    // the blob.
                    Ocp1Codec.ReadUint32(p, ref pos, out uint id);
                    Ocp1Codec.ReadBlob(p, ref pos, out byte[] data);
                    m_image.AddRange(data);
                    break;
                case "VerifyImage":
                    Ocp1Codec.ReadBlob(p, ref pos, out byte[] crc);
                    // The CRC must be exactly four bytes, most significant first. For example,
                    // bytes 12 34 56 78 give 0x12345678, which must equal Crc32 of everything
                    // received so far; otherwise ProcessingFailed is returned.
                    if (crc.Length != 4 || (uint)(crc[0] << 24 | crc[1] << 16 | crc[2] << 8 | crc[3]) != Crc32(m_image.ToArray()))
                        status = (byte)OcaStatus.ProcessingFailed;
                    break;
                case "EndActiveImageUpdate": break;
                case "GetOperatingSystemComponentVersion":
                    Ocp1Codec.ReadString(p, ref pos, out string package);
                    // A wrong package name still gets the version string written back, but with
                    // ParameterError as the status.
                    if (package != "os-base")
                        status = (byte)OcaStatus.ParameterError;
                    Ocp1Codec.WriteString(b, "2.4.1");
                    break;
                default: status = (byte)OcaStatus.BadMethod; break;
            }
            // rc reports the response parameter count: one when a value was written, zero
            // otherwise.
            rc = (byte)(b.Count > 0 ? 1 : 0);
            r = b.ToArray();
            return status;
        }

        /// <summary>
        /// Reflected CRC-32 with polynomial 0xEDB88320, an all-ones start and a final complement;
        /// the well-known check value for "123456789" is 0xCBF43926. The device handler and the
        /// test use this same function, so a mismatch can come only from the CRC the proxy sends.
        /// </summary>
        private static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte d in data)
            {
                crc ^= d;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? crc >> 1 ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }

        [Fact]
        public unsafe void GetSerialNumber_ReadsTheSerialTheAgentHolds()
        {
            var model = new OmneoSerialNumberAgentModel { ONo = AgentONo };
            Assert.True(OcaDeviceObjects.Register(m_device, model));
            // The serial number is set on the device-side agent directly, and the proxy must read
            // the same value back over the session.
            var agent = new OmneoSerialNumberAgentCastHelper(model.New<global::OmneoSerialNumberAgent_Native>());
            Assert.Equal(OcaStatus.OK, agent.SetSerialNumber(new OcaString("SN-4711")));
            using (var proxy = new OmneoSerialNumberAgentProxy(m_controller, m_session, (OcaONo)AgentONo))
            {
                Assert.Equal(OcaStatus.OK, proxy.GetSerialNumber(out OcaString serial));
                Assert.Equal("SN-4711", serial.Value);
            }
        }

        /// <summary>
        /// Polls for the asynchronous response to handle with up to 500 checks 10 ms apart, about
        /// five seconds, then throws TimeoutException. The set is filled from ResponseReceived on
        /// another thread, hence the lock. The matching End call runs only once the handle is
        /// present, and its status is returned.
        /// </summary>
        private static OcaStatus WaitEnd(HashSet<uint> responses, bool sent, OcaUint32 handle, Func<OcaUint32, OcaStatus> end)
        {
            Assert.True(sent);
            for (int t = 0; t < 500; t++)
            {
                lock (responses)
                    if (responses.Contains((uint)handle))
                        return end(handle);
                Thread.Sleep(10);
            }
            throw new TimeoutException("no response for handle " + (uint)handle);
        }

        [Fact]
        public void ActiveImageUpdate_DeliversTheWholeImageAndRefusesAWrongCrc()
        {
            // 5000 bytes are sent in 2000-byte packets: offsets 0, 2000 and 4000 give packets of
            // 2000, 2000 and 1000 bytes numbered 1 to 3, so there are three AddImageData calls.
            byte[] image = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();
            var responses = new HashSet<uint>();
            using (var proxy = new OmneoFirmwareManagerProxy(m_controller, m_session))
            {
                // Responses arrive on another thread, so handles are collected under the same lock
                // that WaitEnd takes.
                proxy.ResponseReceived += (s, e) => { lock (responses) responses.Add((uint)e.Handle); };
                Assert.Equal(OcaStatus.OK, proxy.BeginActiveImageUpdate(Oca.Occ.DataTypes.Management.OcaComponent.Firmware));
                for (int offset = 0, n = 1; offset < image.Length; offset += 2000, n++)
                {
                    byte[] packet = image.Skip(offset).Take(2000).ToArray();
                    OcaUint32 handle;
                    bool sent = proxy.BeginAddImageData((OcaUint32)(uint)n, new OcaBlob(packet), out handle);
                    // Each packet waits for its own response before the next is sent, so the
                    // device appends them in order.
                    Assert.Equal(OcaStatus.OK, WaitEnd(responses, sent, handle, proxy.EndAddImageData));
                }
                // The device must hold the whole image byte for byte before verification.
                Assert.Equal(image, m_image.ToArray());
                // Flipping the lowest bit of the correct CRC must be refused with
                // ProcessingFailed. The correct CRC is then accepted, which is why VerifyImage
                // appears twice in the call log.
                Assert.Equal(OcaStatus.ProcessingFailed, proxy.VerifyImage(new OmneoCrc((OcaUint32)(Crc32(image) ^ 1))));
                Assert.Equal(OcaStatus.OK, proxy.VerifyImage(new OmneoCrc((OcaUint32)Crc32(image))));
                OcaUint32 endHandle;
                bool endSent = proxy.BeginEndActiveImageUpdate(out endHandle);
                Assert.Equal(OcaStatus.OK, WaitEnd(responses, endSent, endHandle, proxy.EndEndActiveImageUpdate));
            }
            // The log fixes the exact order at level 3: begin, three data packets, two
            // verifications, end.
            Assert.Equal(new[] { "3.3 BeginActiveImageUpdate", "3.4 AddImageData", "3.4 AddImageData", "3.4 AddImageData", "3.5 VerifyImage", "3.5 VerifyImage", "3.6 EndActiveImageUpdate" }, m_calls);
        }

        /// <summary>
        /// Opens a TLS-PSK session to a second, secure device listener. The device looks keys up by
        /// identity and knows only "tool", and the local host stores the same key for "tool". A
        /// null psk leaves the helper to use the selected identity's stored key, while a non-null
        /// psk is passed in instead. status starts at zero and is written by the helper through
        /// ref.
        /// </summary>
        private OcaSessionID ConnectSecure(string identity, byte[] psk, out Helpers.OmneoConnectionHelper.PskStatus status)
        {
            byte[] key = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
            m_device.CommandHandlerController.PskLookup = id => id == "tool" ? key : null;
            ushort port = m_device.CommandHandlerController.ListenTcp(IPAddress.Loopback, 0, true);
            var ocf = new Oca.HostInterface.Interfaces.OcfHostInterface();
            Assert.True(ocf.AddPsk("tool", key));
            status = 0;
            // The OCP.1 host and the helper are disposed on return, yet the returned session stays
            // usable, as the next test sends a call over it.
            using (var ocp1 = new Oca.HostInterface.Interfaces.Ocp1HostInterface(ocf))
            using (var helper = new Helpers.OmneoConnectionHelper(ocf, ocp1, m_controller))
                return helper.ConnectSecure((OcaONo)0u, new OcaString("127.0.0.1"), (OcaUint16)port, Oca.HostInterface.Interfaces.SocketNetworkProtocolType.Tcp,
                                            null, new OcaString("dev"), new OcaString(identity), psk, new OcaString(""), ref status);
        }

        [Fact]
        public void ConnectSecure_WithTheSelectedIdentitysStoredKey_OpensATlsSession()
        {
            OcaSessionID session = ConnectSecure("tool", null, out var status);
            Assert.NotEqual(OcaSessionID.Invalid, session);
            Assert.Equal(Helpers.OmneoConnectionHelper.PskStatus.UsedSelectedIdentity, status);
            using (var proxy = new OmneoFirmwareManagerProxy(m_controller, session))
                Assert.Equal(OcaStatus.OK, proxy.BeginActiveImageUpdate(Oca.Occ.DataTypes.Management.OcaComponent.Firmware));
        }

        [Fact]
        public void ConnectSecure_WithAWrongKey_FailsAndReportsNoKey()
        {
            // The supplied key differs from the one the device looks up for "tool", so no session
            // is opened and the status reports that no key was used.
            OcaSessionID session = ConnectSecure("tool", new byte[16], out var status);
            Assert.Equal(OcaSessionID.Invalid, session);
            Assert.Equal(Helpers.OmneoConnectionHelper.PskStatus.None, status);
        }

        [Fact]
        public void GetOperatingSystemComponentVersion_SendsThePackageNameToTheOmneoMethod()
        {
            using (var proxy = new OmneoFirmwareManagerProxy(m_controller, m_session))
            {
                Assert.Equal(OcaStatus.OK, proxy.GetOperatingSystemComponentVersion(new OcaString("os-base"), out OcaString version));
                Assert.Equal("2.4.1", version.Value);
            }
            // Level 4, index 1 is the method that receives the package name, apart from the level
            // 3 image methods.
            Assert.Equal(new[] { "4.1 GetOperatingSystemComponentVersion" }, m_calls);
        }

        [Fact]
        public void IxlatoSetTxLatency_SendsTheLatencyToTheOmneoMethod()
        {
            float latency = 0;
            // Object 10002 is a minimal ixlato: it decodes the first float32 parameter into
            // latency and logs the call under the network ixlato class table.
            m_device.Objects.Add(10002, (ushort s, uint o, ushort l, ushort i, byte c, byte[] p, out byte rc, out byte[] r) =>
            {
                int pos = 0;
                Ocp1Codec.ReadFloat32(p, ref pos, out latency);
                lock (m_calls) m_calls.Add(l + "." + i + " " + OcaMethodIDs.NameOf(OmneoMethodIDs.NetworkIxlato, l, i));
                rc = 0;
                r = new byte[0];
                return Ocp1Status.OK;
            });
            using (var proxy = new OmneoNetworkIxlatoProxy(m_controller, m_session, (OcaONo)10002u))
                Assert.Equal(OcaStatus.OK, proxy.SetTxLatency((Oca.Occ.DataTypes.Worker.OcaTimeInterval)0.25f));
            Assert.Equal(new[] { "5.2 SetTxLatency" }, m_calls);
            // 0.25 is exactly representable as a float32, so the decoded value compares equal.
            Assert.Equal(0.25f, latency);
        }

        [Fact]
        public void IxlatoDeleteDirectFlow_RemovesOnlyAKnownFlow()
        {
            var model = new OcaRootModel();
            var entry = new OmneoNetworkIxlatoDirectFlowModel { FlowID = 3 };
            // DirectFlows holds a big-endian uint16 entry count followed by the encoded entries,
            // so 0, 1 means one entry: the flow with ID 3.
            var map = new List<byte> { 0, 1 };
            map.AddRange(entry.Encode());
            ushort level, index;
            Assert.True(OcaPropertyIDs.TryGet(OmneoMethodIDs.NetworkIxlato, "DirectFlows", false, out level, out index));
            model.SetProperty(level, index, map.ToArray());
            var ixlato = new LocalIxlato(model);
            // Flow 4 is not in the map, so ParameterError is returned and the map stays intact.
            // Deleting flow 3 then leaves only the zero count 0, 0.
            Assert.Equal(OcaStatus.ParameterError, ixlato.DeleteDirectFlow((OcaUint16)4));
            Assert.Equal(OcaStatus.OK, ixlato.DeleteDirectFlow((OcaUint16)3));
            Assert.Equal(new byte[] { 0, 0 }, model.GetProperty(level, index));
        }

        /// <summary>
        /// Runs ixlato operations on a local model's native root instead of through a proxy, so the
        /// effect on the model's properties can be read straight back.
        /// </summary>
        private sealed class LocalIxlato : OmneoNetworkIxlato
        {
            internal unsafe LocalIxlato(OcaRootModel model) { Native = model.New<global::OcaRoot>(); ShouldDeleteNative = false; }
        }

        [Fact]
        public unsafe void SerialNumberChanged_ReachesTheSubscribedEventHandler()
        {
            var model = new OmneoSerialNumberAgentModel { ONo = AgentONo };
            Assert.True(OcaDeviceObjects.Register(m_device, model));
            var agent = new OmneoSerialNumberAgentCastHelper(model.New<global::OmneoSerialNumberAgent_Native>());
            // Controller-side handler object number 20000 on the controller's director; the test
            // expects its SerialNumberChanged event once a subscribed PropertyChanged notification
            // arrives.
            var handler = new Events.OmneoSerialNumberAgentEventHandler(Host, ControllerDirector(), (OcaONo)20000u, (OcaBoolean)false, new OcaString("h"));
            var received = new List<string>();
            handler.SerialNumberChanged += (s, e) => { lock (received) received.Add(e.SerialNumber.Value); };
            // Subscribing before the serial is changed lets that change be delivered as a
            // notification.
            SubscribeToPropertyChanges(handler.ObjectNumber);
            Assert.Equal(OcaStatus.OK, agent.SetSerialNumber(new OcaString("SN-0815")));
            // Polls up to 100 times at 50 ms, about five seconds, for the notification that
            // arrives on another thread.
            for (int i = 0; i < 100 && received.Count == 0; i++)
                Thread.Sleep(50);
            lock (received)
                Assert.Equal(new[] { "SN-0815" }, received);
        }

        /// <summary>
        /// Reuses the process-wide host instance when one exists; otherwise each read of the
        /// property creates a new host.
        /// </summary>
        private static Oca.HostInterface.Interfaces.OcfHostInterface Host { get { return Oca.HostInterface.Interfaces.OcfHostInterface.Instance ?? new Oca.HostInterface.Interfaces.OcfHostInterface(); } }

        /// <summary>
        /// The constructor taking a native director pointer is not public, so it is found by
        /// reflection and invoked with a native director made from the controller model.
        /// </summary>
        private unsafe Oca.Ocf.OcaDirector ControllerDirector()
        {
            return (Oca.Ocf.OcaDirector)typeof(Oca.Ocf.OcaDirector).GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(global::OcaDirector*) }, null)
                .Invoke(new[] { OcaEventReader.Arg((IntPtr)NativeHeap.New(m_controllerModel), typeof(global::OcaDirector*)) });
        }

        /// <summary>Subscribes the controller's event handler to the PropertyChanged events of the device's agent.</summary>
        private void SubscribeToPropertyChanges(OcaONo handler)
        {
            // The request goes over the test session to the device's subscription manager. The
            // agent's PropertyChanged event is routed to the handler's OnEvent method with a
            // one-byte context blob, reliable delivery and an empty final blob.
            using (var subscriptions = new Oca.Occ.Proxies.Managers.OcaSubscriptionManagerProxy(m_controller, m_session))
                Assert.Equal(OcaStatus.OK, subscriptions.AddSubscription(new Oca.Occ.DataTypes.EventSubscription.OcaEvent((OcaONo)AgentONo, Oca.Occ.Proxies.Events.OcaRootEventHandler.PropertyChangedEventID),
                    new Oca.Occ.DataTypes.EventSubscription.OcaMethod(handler, Oca.Occ.ControlClasses.Agents.OcaEventHandler.OnEventMethodID), new OcaBlob(new byte[] { 7 }),
                    Oca.Occ.DataTypes.EventSubscription.OcaNotificationDeliveryMode.Reliable, new OcaBlob(new byte[0])));
        }

        [Fact]
        public void NeighborsChanged_ReachesTheNeighborDiscoveryEventHandler()
        {
            var model = new OmneoRunnableAgentModel { ONo = AgentONo };
            Assert.True(OcaDeviceObjects.Register(m_device, model));
            var handler = new NeighborDiscovery.Events.OmneoNeighborDiscoveryAgentEventHandler(Host, ControllerDirector(), (OcaONo)20001u, (OcaBoolean)false, new OcaString("nd"));
            var received = new List<DataTypes.NeighborDiscovery.OmneoNeighborsChangedEventData>();
            handler.NeighborsChanged += (s, e) => { lock (received) received.Add(e.Neighbors); };
            SubscribeToPropertyChanges(handler.ObjectNumber);
            // Local port 2 named eth1 with one remote port known for 42 seconds. Writing this into
            // the agent's Neighbors property is what produces the notification the handler turns
            // into NeighborsChanged.
            var neighbors = new OmneoNeighborsChangedEventDataModel { LocalPort = { PortIndex = 2, PortDescription = "eth1" } };
            neighbors.RemotePorts = new[] { new OmneoNeighborDiscoveryRemotePortModel { SecondsKnown = 42, RemoteSystemName = "peer" } };
            Assert.True(OcaPropertyIDs.TryGet(OmneoMethodIDs.NeighborDiscoveryAgent, "Neighbors", false, out ushort level, out ushort index));
            model.SetProperty(level, index, neighbors.Encode());
            for (int i = 0; i < 100 && received.Count == 0; i++)
                Thread.Sleep(50);
            lock (received)
            {
                // Exactly one notification must arrive, decoding back to the same local and remote
                // port values.
                Assert.Equal(2, (byte)received.Single().LocalPort.PortIndex);
                Assert.Equal("eth1", received[0].LocalPort.PortDescription.Value);
                var remote = received[0].RemotePorts.Single();
                Assert.Equal(42UL, (ulong)remote.SecondsKnown);
                Assert.Equal("peer", remote.RemoteSystemName.Value);
            }
        }

        /// <summary>
        /// Calls ArniAgent methods directly on the model's native object, alongside proxy calls
        /// that reach the same model through the device.
        /// </summary>
        private sealed class LocalArniAgent : OmneoArniAgent
        {
            internal unsafe LocalArniAgent(OcaRootModel model) { Native = model.New<global::OcaRoot>(); ShouldDeleteNative = false; }
        }

        [Fact]
        public void ArniAgent_KeepsTheLastConfigurationOfEachMethodUntilResetToDefault()
        {
            var model = new OmneoArniAgentModel { ONo = (uint)OmneoArniAgent.ObjectNumber };
            Assert.True(OcaDeviceObjects.Register(m_device, model));
            // Settings are keyed by method name and hold the encoded parameters of the last call:
            // true as 1, then 2 and 125 as big-endian uint16.
            Assert.Equal(OcaStatus.OK, new LocalArniAgent(model).ConfigureIgmp((OcaBoolean)true, (OcaUint16)2, (OcaUint16)125));
            using (var proxy = new OmneoArniAgentProxy(m_controller, m_session))
            {
                Assert.Equal(OcaStatus.OK, proxy.ConfigureCarp((OcaBoolean)false, (OcaUint16)7, new OcaString("10.0.0.9")));
                Assert.Equal(new byte[] { 1, 0, 2, 0, 125 }, model.Settings["ConfigureIgmp"]);
                // For CARP, false is 0 and 7 is 0, 7, then the string follows with its uint16
                // length prefix 0, 8 and its eight characters.
                Assert.Equal(new byte[] { 0, 0, 7, 0, 8, 0x31, 0x30, 0x2E, 0x30, 0x2E, 0x30, 0x2E, 0x39 }, model.Settings["ConfigureCarp"]);
                // ResetToDefault clears the stored configuration of every method.
                Assert.Equal(OcaStatus.OK, proxy.ResetToDefault());
            }
            Assert.Empty(model.Settings);
        }

        /// <summary>
        /// Creates the ST 2110 network directly on a native made from the model, so its stored
        /// properties can be read back.
        /// </summary>
        private sealed class LocalSt2110 : OmneoMediaTransportNetworkSt2110
        {
            internal unsafe LocalSt2110(OcaRootModel model) : base(model.New<global::OmneoMediaTransportNetworkSt2110>()) { }
        }

        [Fact]
        public void St2110_SetMultipleStoresOnlyTheMaskedValuesAndStreamLimitsAreTheConnectorLimits()
        {
            var model = new OcaAgentModel();
            var network = new LocalSt2110(model);
            // Mask 0x0A sets bits 1 and 3, so only the second and fourth values, port 5004 and
            // latency 1000, are stored. Address prefix and packet time stay unset.
            Assert.Equal(OcaStatus.OK, network.SetMultiple((OcaParameterMask)0x0A, (OcaUint32)0xEF000000u, (OcaUint16)5004, (OcaUint16)48, (OcaUint32)1000u));
            network.SetStreamLimits(16, 32);
            // Finds a property's definition level and index by class and name and returns the
            // model's stored bytes, null when never set.
            Func<string, string, byte[]> get = (cls, name) => { var id = OcaSetters.Id(cls, name); return model.GetProperty(id.DefLevel, id.Index); };
            Assert.Null(get(OmneoMethodIDs.MediaTransportNetworkSt2110, "AddressPrefix"));
            // 5004 is 0x138C and 1000 is 0x000003E8, both stored big-endian.
            Assert.Equal(new byte[] { 0x13, 0x8C }, get(OmneoMethodIDs.MediaTransportNetworkSt2110, "DestinationPort"));
            Assert.Null(get(OmneoMethodIDs.MediaTransportNetworkSt2110, "TransmitPacketTime"));
            Assert.Equal(new byte[] { 0, 0, 3, 0xE8 }, get(OmneoMethodIDs.MediaTransportNetworkSt2110, "ReceiveLatency"));
            // SetStreamLimits(16, 32) lands in the base media transport network's
            // MaxSourceConnectors and MaxSinkConnectors as big-endian uint16.
            Assert.Equal(new byte[] { 0, 16 }, get("OcaMediaTransportNetwork", "MaxSourceConnectors"));
            Assert.Equal(new byte[] { 0, 32 }, get("OcaMediaTransportNetwork", "MaxSinkConnectors"));
        }

        private sealed class LocalSignalChannelBridge : OmneoNetworkSignalChannelBridge
        {
            internal unsafe LocalSignalChannelBridge(OcaRootModel model) : base(model.New<global::OmneoNetworkSignalChannelBridge>()) { ShouldDeleteNative = false; }
        }

        [Fact]
        public void SignalChannelBridge_ConnectionsMadeThroughTheProxyAreTheDeviceSidesConnections()
        {
            var model = new OmneoNetworkSignalChannelBridgeModel { ONo = 10003 };
            Assert.True(OcaDeviceObjects.Register(m_device, model));
            var bridge = new LocalSignalChannelBridge(model);
            // Builds an OCP.1 address for the given host, always on port 5004.
            Func<string, Oca.Ocp1.Ocp1NetworkAddress> at = host => new Oca.Ocp1.Ocp1NetworkAddress(new OcaString(host), (OcaUint16)5004);
            using (var proxy = new OmneoNetworkSignalChannelBridgeProxy(m_controller, m_session, (OcaONo)10003u))
            {
                Assert.Equal(OcaStatus.OK, proxy.StartSending(at("10.0.0.7"), (OcaUint8)1));
                Assert.Equal(OcaStatus.OK, proxy.StartReceiving(at("10.0.0.8"), (OcaUint16)5004, (OcaUint8)2));
                // The local wrapper over the same model sees the receive connection the proxy
                // opened.
                Assert.True(bridge.IsConnectedTo(new OcaString("10.0.0.8")));
                Assert.Equal(OcaStatus.ParameterError, proxy.StopSending(at("10.0.0.8")));
                Assert.Equal(OcaStatus.OK, bridge.StopSending(at("10.0.0.7")));
                Assert.Equal(OcaStatus.OK, proxy.StopReceiving());
            }
            // With sending and receiving both stopped, no connection remains.
            Assert.False(bridge.IsConnectedTo());
        }

        [Fact]
        public unsafe void OmneoNetworkAddress_IsEqualOnlyForTheSameHostAndPort()
        {
            // Three separate native addresses: a and b share host and port, while c differs only
            // in port. ==, Equals and the hash code must all agree that a equals b, and != must
            // separate c.
            var a = (DataTypes.Network.OmneoNetworkAddress)(void*)global::Ocp1NetworkAddress.New("10.1.2.3", 5004);
            var b = (DataTypes.Network.OmneoNetworkAddress)(void*)global::Ocp1NetworkAddress.New("10.1.2.3", 5004);
            var c = (DataTypes.Network.OmneoNetworkAddress)(void*)global::Ocp1NetworkAddress.New("10.1.2.3", 5005);
            Assert.Equal((ushort)5004, (ushort)a.Port);
            Assert.True(a == b && a.Equals(b) && a.GetHashCode() == b.GetHashCode());
            Assert.True(a != c);
        }
    }
}
