/*
 * Tests the OCP.1 engine. First it checks exact PDU bytes for commands, responses, notifications
 * and keep-alives. Then it runs live loopback sessions between a device director and a controller
 * engine, each pumped by a background thread. The sessions cover TCP, UDP and TLS-PSK commands,
 * asynchronous responses, notifications, connection loss, heartbeats and timeouts, followed by the
 * managed wrappers for command handlers, directors, addresses and connect parameters.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

public class Ocp1EngineTests : IDisposable
{
    private readonly OcaDirectorModel m_device = new OcaDirectorModel();
    private readonly Ocp1ControllerEngine m_controller = new Ocp1ControllerEngine();
    private volatile bool m_stop;

    /// <summary>
    /// Object 4096 always sets rc to 1. For index 1 it returns 00 2A; for any other index it echoes
    /// the parameters, and any index above 2 gets BadMethod.
    /// </summary>
    public Ocp1EngineTests()
    {
        // The device's local object 4096: method 3.1 answers 0x2A (uint16) with one parameter; 3.2 echoes.
        m_device.Objects.Add(4096, (ushort s, uint o, ushort l, ushort i, byte c, byte[] p, out byte rc, out byte[] r) =>
        {
            rc = 1;
            r = i == 1 ? new byte[] { 0x00, 0x2A } : p;
            return i <= 2 ? Ocp1Status.OK : Ocp1Status.BadMethod;
        });
        new Thread(() => { while (!m_stop) m_device.CommandHandlerController.Run(50); }) { IsBackground = true }.Start();
        new Thread(() => { while (!m_stop) m_controller.Run(50); }) { IsBackground = true }.Start();
    }

    public void Dispose()
    {
        m_stop = true;
        m_controller.Shutdown();
        m_device.CommandHandlerController.Shutdown();
    }

    /// <summary>
    /// Opens a fresh loopback listener on the device and connects the controller to the port
    /// ListenTcp returns, giving a new session number.
    /// </summary>
    private ushort ConnectTcp()
    {
        ushort port = m_device.CommandHandlerController.ListenTcp(IPAddress.Loopback, 0, false);
        return m_controller.Connect("127.0.0.1", port, false, false, null, null);
    }

    [Fact]
    public void CommandPdu_MatchesAes70_3Bytes()
    {
        byte[] expected =
        {
            0x3B, 0x00, 0x01, 0x00, 0x00, 0x00, 0x1C, 0x01, 0x00, 0x01,
            0x00, 0x00, 0x00, 0x13, 0x00, 0x00, 0x00, 0x07, 0x00, 0x00, 0x10, 0x00, 0x00, 0x03, 0x00, 0x01, 0x01,
            0x00, 0x02
        };
        // The handle 7 shows up as 00 00 00 07, ONo 4096 as 00 00 10 00, method 3.1 as 00 03 00
        // 01, and the parameter count 1 comes right before the parameters 00 02.
        Assert.Equal(expected, Ocp1Pdu.Command(true, 7, 4096, 3, 1, 1, new byte[] { 0x00, 0x02 }));
    }

    [Fact]
    public void ResponsePdu_MatchesAes70_3BytesBothWays()
    {
        byte[] bytes =
        {
            0x3B, 0x00, 0x01, 0x00, 0x00, 0x00, 0x15, 0x03, 0x00, 0x01,
            0x00, 0x00, 0x00, 0x0C, 0x00, 0x00, 0x00, 0x07, 0x00, 0x01, 0x00, 0x2A
        };
        // Building the response and decoding the same bytes must agree: handle 7, status 0, one
        // parameter, 00 2A.
        Assert.Equal(bytes, Ocp1Pdu.Response(7, 0, 1, new byte[] { 0x00, 0x2A }));
        Ocp1Message m = Assert.Single(Ocp1Pdu.Decode(bytes));
        Assert.Equal(Ocp1MessageType.Response, m.Type);
        Assert.Equal(7u, m.Handle);
        Assert.Equal(0, m.Status);
        Assert.Equal(1, m.ParamCount);
        Assert.Equal(new byte[] { 0x00, 0x2A }, m.Parameters);
    }

    [Fact]
    public void NotificationAndKeepAlive_DecodeTheirFields()
    {
        // The encoded notification must decode to the same target, method, count, emitter, event
        // ID, context and event parameters that went in.
        Ocp1Message n = Assert.Single(Ocp1Pdu.Decode(Ocp1Pdu.Notification(9, 1, 1, 2, new byte[] { 0xAA }, 4096, 1, 1, new byte[] { 5 })));
        Assert.Equal(new object[] { 9u, (ushort)1, (ushort)1, (byte)2, 4096u, (ushort)1, (ushort)1 },
                     new object[] { n.TargetONo, n.MethodLevel, n.MethodIndex, n.ParamCount, n.EmitterONo, n.EventLevel, n.EventIndex });
        Assert.Equal(new byte[] { 0xAA }, n.Context);
        Assert.Equal(new byte[] { 5 }, n.EventParameters);
        // 3000 ms is encoded as a uint16 of 3 (00 03). 1500 ms still decodes to 1500, which a
        // whole-second count couldn't carry.
        byte[] seconds = Ocp1Pdu.KeepAlive(3000), millis = Ocp1Pdu.KeepAlive(1500);
        Assert.Equal(new byte[] { 0x3B, 0x00, 0x01, 0x00, 0x00, 0x00, 0x0B, 0x04, 0x00, 0x01, 0x00, 0x03 }, seconds);
        Assert.Equal(1500u, Assert.Single(Ocp1Pdu.Decode(millis)).HeartbeatMilliseconds);
        Assert.Equal(3000u, Assert.Single(Ocp1Pdu.Decode(seconds)).HeartbeatMilliseconds);
    }

    [Fact]
    public void Tcp_CommandToLocalObject_ReturnsStatusAndResult()
    {
        ushort session = ConnectTcp();
        Assert.NotEqual(0, session);
        byte count;
        byte[] result;
        Assert.Equal(Ocp1Status.OK, m_controller.SendCommand(session, 4096, 3, 1, 0, null, out count, out result));
        Assert.Equal(1, count);
        Assert.Equal(new byte[] { 0x00, 0x2A }, result);
        // 4097 was never added on the device, so BadONo; method index 9 on 4096 gives BadMethod
        // from the handler.
        Assert.Equal(Ocp1Status.BadONo, m_controller.SendCommand(session, 4097, 3, 1, 0, null, out count, out result));
        Assert.Equal(Ocp1Status.BadMethod, m_controller.SendCommand(session, 4096, 3, 9, 0, null, out count, out result));
    }

    [Fact]
    public void Begin_RaisesResponseReceived_AndEndReturnsItsStatus()
    {
        ushort session = ConnectTcp();
        var got = new ManualResetEventSlim();
        uint seen = 0;
        uint called = 0;
        m_controller.ResponseReceived += (s, h, st, c, p) => { seen = h; got.Set(); };
        // Begin returns a handle right away. Both the engine-wide ResponseReceived event and this
        // call's callback receive that handle, and End then returns the echoed 0x11.
        uint handle = m_controller.Begin(session, 4096, 3, 2, 1, new byte[] { 0x11 }, (s, h, st, c, p) => called = h);
        Assert.True(got.Wait(5000));
        Assert.Equal(handle, seen);
        Assert.Equal(handle, called);
        byte count;
        byte[] result;
        Assert.Equal(Ocp1Status.OK, m_controller.End(handle, out count, out result));
        Assert.Equal(new byte[] { 0x11 }, result);
        // A response can be collected by End only once; asking again gives InvalidRequest.
        Assert.Equal(Ocp1Status.InvalidRequest, m_controller.End(handle, out count, out result));
    }

    [Fact]
    public void Udp_CommandToLocalObject_ReturnsStatus()
    {
        ushort port = m_device.CommandHandlerController.ListenUdp(IPAddress.Loopback, 0);
        // The third argument true connects over UDP to the UDP listener opened just above.
        ushort session = m_controller.Connect("127.0.0.1", port, true, false, null, null);
        byte count;
        byte[] result;
        Assert.Equal(Ocp1Status.OK, m_controller.SendCommand(session, 4096, 3, 1, 0, null, out count, out result));
        Assert.Equal(new byte[] { 0x00, 0x2A }, result);
    }

    [Fact]
    public void TlsPsk_OnlyTheRightKeyGetsASession()
    {
        byte[] key = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
        // The device accepts only the identity "tool" with this key. The same identity with a zero
        // key gets session 0, meaning no session, while the right key gets one that carries
        // commands.
        m_device.CommandHandlerController.PskLookup = id => id == "tool" ? key : null;
        ushort port = m_device.CommandHandlerController.ListenTcp(IPAddress.Loopback, 0, true);
        Assert.Equal(0, m_controller.Connect("127.0.0.1", port, false, true, "tool", new byte[16]));
        ushort session = m_controller.Connect("127.0.0.1", port, false, true, "tool", key);
        byte count;
        byte[] result;
        Assert.Equal(Ocp1Status.OK, m_controller.SendCommand(session, 4096, 3, 1, 0, null, out count, out result));
    }

    [Fact]
    public void Notification_ReachesTheControllersLocalObject()
    {
        // A local object table attached to the controller engine, so notifications to object 77
        // are sent to the handler added below.
        var controllerObjects = new Ocp1LocalObjects();
        controllerObjects.Attach(m_controller);
        var got = new ManualResetEventSlim();
        byte[] delivered = null;
        controllerObjects.Add(77, (ushort s, uint o, ushort l, ushort i, byte c, byte[] p, out byte rc, out byte[] r) =>
        {
            delivered = p;
            got.Set();
            rc = 0;
            r = null;
            return Ocp1Status.OK;
        });
        ushort deviceSession = 0;
        m_device.CommandHandlerController.ConnectionEstablished += id => deviceSession = id;
        ConnectTcp();
        // The device's session number comes from its own ConnectionEstablished event, so the test
        // waits until it is set before sending.
        SpinWait.SpinUntil(() => deviceSession != 0, 5000);
        Assert.True(m_device.CommandHandlerController.SendNotification(deviceSession, 77, 1, 1, 2, new byte[0], 4096, 1, 1, new byte[] { 9 }));
        Assert.True(got.Wait(5000));
        // The delivered parameters are the empty context 00 00, emitter 4096 as 00 00 10 00, event
        // 1.1 as 00 01 00 01, then the event parameter 09.
        Assert.Equal(new byte[] { 0, 0, 0, 0, 0x10, 0, 0, 1, 0, 1, 9 }, delivered);
    }

    [Fact]
    public void PeerGoingAway_RaisesConnectionLost()
    {
        ushort session = ConnectTcp();
        var lost = new ManualResetEventSlim();
        m_controller.ConnectionLost += id => { if (id == session) lost.Set(); };
        // Shutting the device down closes the socket; the controller must raise ConnectionLost for
        // this session and then treat its ID as invalid.
        m_device.CommandHandlerController.Shutdown();
        Assert.True(lost.Wait(5000));
        Assert.False(m_controller.IsSessionIDValid(session));
    }

    [Fact]
    public void KeepAlive_KeepsIdleSessionValid_SilentPeerIsDropped()
    {
        // With 300 ms heartbeats, the session to the real device stays valid through 2 s of
        // idleness. The silent TcpListener accepts the connection but never answers, so that
        // session is dropped within the next 3 s.
        m_controller.HeartbeatMilliseconds = 300;
        ushort session = ConnectTcp();
        var silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        try
        {
            ushort dead = m_controller.Connect("127.0.0.1", (ushort)((IPEndPoint)silent.LocalEndpoint).Port, false, false, null, null);
            var lost = new ManualResetEventSlim();
            m_controller.ConnectionLost += id => { if (id == dead) lost.Set(); };
            Thread.Sleep(2000);
            Assert.True(m_controller.IsSessionIDValid(session));
            Assert.True(lost.Wait(3000));
            Assert.False(m_controller.IsSessionIDValid(dead));
        }
        finally
        {
            silent.Stop();
        }
    }

    [Fact]
    public void UnansweredCommand_TimesOut()
    {
        // Heartbeats set to 0 and a 300 ms response timeout, so a command to a listener that never
        // answers returns Timeout.
        m_controller.HeartbeatMilliseconds = 0;
        m_controller.ResponseTimeoutMilliseconds = 300;
        var silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        try
        {
            ushort session = m_controller.Connect("127.0.0.1", (ushort)((IPEndPoint)silent.LocalEndpoint).Port, false, false, null, null);
            byte count;
            byte[] result;
            Assert.Equal(Ocp1Status.Timeout, m_controller.SendCommand(session, 4096, 3, 1, 0, null, out count, out result));
        }
        finally
        {
            silent.Stop();
        }
    }

    [Fact]
    public unsafe void ManagedHandler_RunThreadAnswersCommands_AndRaisesItsConnectionEvents()
    {
        // This device gets no pump thread of its own, so the answer to the command must come from
        // the thread started by the wrapper's Initialize.
        var device = new OcaDirectorModel();
        device.Objects.Add(4096, (ushort s, uint o, ushort l, ushort i, byte c, byte[] p, out byte rc, out byte[] r) =>
        {
            rc = 0;
            r = null;
            return Ocp1Status.OK;
        });
        var handler = new Oca.Ocf.OcaCommandHandlerController(global::OcaCommandHandlerController.New(device.CommandHandlerController));
        var established = new ManualResetEventSlim();
        var lost = new ManualResetEventSlim();
        handler.ConnectionEstablished += (o, e) => established.Set();
        handler.ConnectionLost += (o, e) => lost.Set();
        try
        {
            Assert.True(handler.Initialize((Oca.Occ.DataTypes.OcaUint32)0x20000u));
            ushort port = device.CommandHandlerController.ListenTcp(IPAddress.Loopback, 0, false);
            ushort session = m_controller.Connect("127.0.0.1", port, false, false, null, null);
            byte count;
            byte[] result;
            Assert.Equal(Ocp1Status.OK, m_controller.SendCommand(session, 4096, 1, 1, 0, null, out count, out result));
            // ConnectionEstablished is checked only after a command has gone through, so the
            // session surely exists by then. Shutting down the controller's engine must then raise
            // ConnectionLost on the wrapper.
            Assert.True(established.Wait(5000));
            m_controller.Shutdown();
            Assert.True(lost.Wait(5000));
        }
        finally
        {
            handler.Dispose();
            device.CommandHandlerController.Shutdown();
        }
    }

    [Fact]
    public void Ocp1NetworkAddress_BlobIsHostStringThenPort()
    {
        var address = new Oca.Ocp1.Ocp1NetworkAddress(new Oca.Occ.DataTypes.OcaString("10.0.0.1"), (Oca.Occ.DataTypes.OcaUint16)(ushort)65284);
        // The blob is the host string (count 00 08 and then the ASCII) followed by the port as a
        // big-endian uint16, 65284 = FF 04.
        Assert.Equal(new byte[] { 0, 8, 0x31, 0x30, 0x2E, 0x30, 0x2E, 0x30, 0x2E, 0x31, 0xFF, 0x04 }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(address.Value.GetData(), b => (byte)b)));
        Assert.Equal(65284, (ushort)address.Port);
        Assert.Equal("10.0.0.1", address.DestHostOrIPAddress.ToString());
    }

    [Fact]
    public void Ocp1NetworkSystemInterfaceID_OfLoopback_SurvivesTheGenericForm()
    {
        uint index = (uint)System.Net.NetworkInformation.NetworkInterface.LoopbackInterfaceIndex;
        var id = new Oca.Ocp1.Ocp1NetworkSystemInterfaceID(index);
        var copy = Oca.Ocp1.Ocp1NetworkSystemInterfaceID.CreateFromBase(new Oca.Occ.DataTypes.Network.OcaNetworkSystemInterfaceID(id));
        Assert.Equal(index, (uint)copy.InterfaceIndex);
        Assert.Equal("127.0.0.1", copy.IpAddress.ToString());
        Assert.Equal(8, (byte)copy.SubnetMaskLength);
        Assert.True(copy == id);
    }

    /// <summary>
    /// Gives OcaDeviceBuilder's base constructor an 8-byte native allocation as its native builder.
    /// </summary>
    private sealed class TestBuilder : Oca.Ocf.OcaDeviceBuilder
    {
        internal unsafe TestBuilder() : base((global::OcaDeviceBuilder*)NativeHeap.New(8UL))
        {
        }
    }

    [Fact]
    public unsafe void Director_AnswersForItsRootBlockOnly()
    {
        // Object 100 answers method 1.1 with one result parameter, while 4242 gives BadONo, so the
        // director serves its own object and nothing else.
        var director = new Oca.Ocf.OcaDirector(new TestBuilder(), (Oca.Occ.DataTypes.OcaUint16)(ushort)0, (Oca.Occ.DataTypes.OcaBoolean)false, (Oca.Occ.DataTypes.OcaBoolean)false);
        var handler = (Oca.Ocf.OcaCommandHandlerController)director.CommandHandlerController;
        Ocp1ControllerEngine engine = handler.Native->Engine;
        try
        {
            Assert.True(handler.Initialize((Oca.Occ.DataTypes.OcaUint32)0u));
            ushort session = m_controller.Connect("127.0.0.1", engine.ListenTcp(IPAddress.Loopback, 0, false), false, false, null, null);
            byte count;
            byte[] result;
            Assert.Equal(Ocp1Status.OK, m_controller.SendCommand(session, 100, 1, 1, 0, null, out count, out result));
            Assert.Equal(1, count);
            Assert.Equal(Ocp1Status.BadONo, m_controller.SendCommand(session, 4242, 1, 1, 0, null, out count, out result));
        }
        finally
        {
            // The director is disposed before its engine is shut down.
            director.Dispose();
            engine.Shutdown();
        }
    }

    [Fact]
    public unsafe void ManagedController_ConnectsWithOcp1ConnectParameters_AndDisconnects()
    {
        ushort port = m_device.CommandHandlerController.ListenTcp(IPAddress.Loopback, 0, false);
        var engine = new Ocp1ControllerEngine();
        var controller = new Oca.Ocf.OcaCommandHandlerController(global::OcaCommandHandlerController.New(engine));
        // Connect parameters built from a model that names host, port and TCP, and converted into
        // the managed Ocp1ConnectParameters.
        var parameters = (Oca.Ocp1.Ocp1ConnectParameters)(void*)global::Ocp1ConnectParameters.New(new Ocp1ConnectParametersModel
        {
            DestHostOrIPAddress = "127.0.0.1",
            Port = port,
            SocketProtocolType = Oca.HostInterface.Interfaces.SocketNetworkProtocolType.Tcp
        });
        try
        {
            // Connect returns a session ID that also works as a plain engine session once cast to
            // ushort. After Disconnect, the ID is no longer valid.
            var session = controller.Connect((Oca.Occ.DataTypes.Framework.OcaONo)0x1000u, parameters);
            Assert.True(controller.IsSessionIDValid(session));
            byte count;
            byte[] result;
            Assert.Equal(Ocp1Status.OK, engine.SendCommand((ushort)session, 4096, 3, 1, 0, null, out count, out result));
            Assert.True(controller.Disconnect(session));
            Assert.False(controller.IsSessionIDValid(session));
        }
        finally
        {
            engine.Shutdown();
        }
    }
}
