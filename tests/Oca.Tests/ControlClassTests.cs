/*
 * Runs a device-side director and a controller engine in one process, talking over TCP on
 * loopback. Two background threads pump their Run loops until Dispose raises the stop flag. Each
 * test connects sessions and sends raw OCP.1 commands by object number, method level and index.
 * The tests cover total locks, event subscriptions and an active image update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Block = Oca.Occ.ControlClasses.Workers.BlockMatrix.OcaBlock;
using DeviceManager = Oca.Occ.ControlClasses.Managers.OcaDeviceManager;
using Xunit;

/// <summary>A device-side director over 127.0.0.1 hosting control objects; a controller engine talks to them.</summary>
public unsafe class ControlClassTests : IDisposable
{
    private readonly OcaDirectorModel m_device = new OcaDirectorModel();
    private readonly Ocp1ControllerEngine m_controller = new Ocp1ControllerEngine();
    /// <summary>
    /// Native view of m_device; natively built objects attach to the director through it.
    /// </summary>
    private readonly global::IOcaDirector* m_director;
    private readonly ushort m_port;
    /// <summary>
    /// Volatile so the pump threads see Dispose's write and leave their loops.
    /// </summary>
    private volatile bool m_stop;

    public ControlClassTests()
    {
        m_director = (global::IOcaDirector*)NativeHeap.New(m_device);
        // Both sides are pumped in 50 ms slices; without them, commands and replies would not
        // move.
        new Thread(() => { while (!m_stop) m_device.CommandHandlerController.Run(50); }) { IsBackground = true }.Start();
        new Thread(() => { while (!m_stop) m_controller.Run(50); }) { IsBackground = true }.Start();
        m_port = m_device.CommandHandlerController.ListenTcp(IPAddress.Loopback, 0, false);
    }

    public void Dispose()
    {
        // The flag is set before the shutdowns so the pump loops end instead of running against
        // stopped engines.
        m_stop = true;
        m_controller.Shutdown();
        m_device.CommandHandlerController.Shutdown();
    }

    private ushort Connect()
    {
        return m_controller.Connect("127.0.0.1", m_port, false, false, null, null);
    }

    /// <summary>
    /// Returns only the status; any result parameters are discarded.
    /// </summary>
    private byte Send(ushort session, uint oNo, ushort level, ushort index, byte count = 0, byte[] parameters = null)
    {
        byte resultCount;
        byte[] result;
        return m_controller.SendCommand(session, oNo, level, index, count, parameters, out resultCount, out result);
    }

    [Fact]
    public void LockTotal_KeepsOtherControllersOutUntilTheHolderUnlocks()
    {
        // The block is built natively with object number 4096, which the sends below address.
        var block = new Block(Module1.OcaBlockConstruct(m_director, 4096, true, global::OcaString.New("Sub"), new List<OcaPortModel>(), 2));
        var root = new Block((global::OcaBlock*)OcaDeviceObjects.Of(m_device).RootBlock.New<global::OcaBlock>());
        // Added to the device's root block so that commands to 4096 reach it.
        Assert.True((bool)root.AddObject((Oca.Ocf.Interfaces.IOcaBlockObject)block));
        ushort a = Connect(), b = Connect();

        // After a's call 1.3, session b is refused both 1.5 and 1.4 until a calls 1.4, and then
        // b's 1.5 succeeds.
        Assert.Equal(Ocp1Status.OK, Send(a, 4096, 1, 3));
        Assert.Equal(OcaRootModel.Locked, Send(b, 4096, 1, 5));
        Assert.Equal(OcaRootModel.Locked, Send(b, 4096, 1, 4));
        Assert.Equal(Ocp1Status.OK, Send(a, 4096, 1, 5));
        Assert.Equal(Ocp1Status.OK, Send(a, 4096, 1, 4));
        Assert.Equal(Ocp1Status.OK, Send(b, 4096, 1, 5));

        // After b's call 1.6, a may still call 1.5, but a's 2.9 with the one-character string "x"
        // (length-prefixed 0,1) is refused.
        Assert.Equal(Ocp1Status.OK, Send(b, 4096, 1, 6));
        Assert.Equal(Ocp1Status.OK, Send(a, 4096, 1, 5));
        Assert.Equal(OcaRootModel.Locked, Send(a, 4096, 2, 9, 1, new byte[] { 0, 1, (byte)'x' }));
    }

    [Fact]
    public void AddSubscription_DeliversThePropertyChangeWithTheNewValue()
    {
        var manager = new DeviceManager(Module1.ocaDeviceManager_NewPascal_Cli(null, m_director));
        // Local objects on the controller side, so the device can call ONo 5000 on this controller
        // when it delivers the event.
        var controllerObjects = new Ocp1LocalObjects();
        controllerObjects.Attach(m_controller);
        var got = new ManualResetEventSlim();
        byte[] delivered = null;
        // Keeps the parameter bytes of the call the device makes and signals the waiting test
        // thread.
        controllerObjects.Add(5000, (ushort s, uint o, ushort l, ushort i, byte c, byte[] p, out byte rc, out byte[] r) =>
        {
            delivered = p;
            got.Set();
            rc = 0;
            r = null;
            return Ocp1Status.OK;
        });
        ushort session = Connect();
        // Event (emitter 1, PropertyChanged 1.1), subscriber (ONo 5000, method 1.1), context "ctx", reliable, no destination.
        byte[] subscription = { 0, 0, 0, 1, 0, 1, 0, 1, 0, 0, 0x13, 0x88, 0, 1, 0, 1, 0, 3, (byte)'c', (byte)'t', (byte)'x', 1, 0, 0 };
        // Object 4, method 3.1, with the five subscription parameters listed above.
        Assert.Equal(Ocp1Status.OK, Send(session, 4, 3, 1, 5, subscription));

        // Changing the device name raises the property-change event the subscription listens for.
        Assert.Equal(Oca.Occ.DataTypes.Framework.OcaStatus.OK, manager.SetDeviceName(new Oca.Occ.DataTypes.OcaString("Amp")));

        Assert.True(got.Wait(5000));
        // Context "ctx", emitter ONo 1, event 1.1, property 3.4, the string "Amp" with a 2-byte
        // length, and a final byte 1.
        byte[] expected = { 0, 3, (byte)'c', (byte)'t', (byte)'x', 0, 0, 0, 1, 0, 1, 0, 1, 0, 3, 0, 4, 0, 3, (byte)'A', (byte)'m', (byte)'p', 1 };
        Assert.Equal(expected, delivered);
    }

    [Fact]
    public void ActiveImageUpdate_TakesDataInOrderAndHandsTheWholeImageToVerify()
    {
        byte[] verified = null;
        // VerifyImage stores the image it is given so the test can compare the assembled bytes.
        var firmware = new OcaFirmwareManagerModel { VerifyImage = (component, image, check) => { verified = image; return Ocp1Status.OK; } };
        // Once registered, the firmware manager answers at object number 3, which the sends below
        // use.
        Assert.True(OcaDeviceObjects.Register(m_device, firmware));
        ushort session = Connect();

        // A 3.3 call before 3.2 has started the update is rejected with InvalidRequest.
        Assert.Equal(Ocp1Status.InvalidRequest, Send(session, 3, 3, 3, 1, new byte[] { 0, 1 }));
        Assert.Equal(Ocp1Status.OK, Send(session, 3, 3, 2));
        Assert.Equal(Ocp1Status.OK, Send(session, 3, 3, 3, 1, new byte[] { 0, 1 }));
        // Each 3.4 call carries a 4-byte sequence number followed by a length-prefixed blob. Here
        // that is sequence 1 with bytes 0A 0B.
        Assert.Equal(Ocp1Status.OK, Send(session, 3, 3, 4, 2, new byte[] { 0, 0, 0, 1, 0, 2, 0xA, 0xB }));
        // Sequence 3 skips 2, so it is refused with ParameterError and nothing is stored.
        Assert.Equal(OcaRootModel.ParameterError, Send(session, 3, 3, 4, 2, new byte[] { 0, 0, 0, 3, 0, 1, 0xC }));
        Assert.Equal(Ocp1Status.OK, Send(session, 3, 3, 4, 2, new byte[] { 0, 0, 0, 2, 0, 1, 0xC }));
        // Call 3.5 ends the update and passes the joined blobs, 0A 0B 0C, to VerifyImage.
        Assert.Equal(Ocp1Status.OK, Send(session, 3, 3, 5, 1, new byte[] { 0, 0 }));
        Assert.Equal(new byte[] { 0xA, 0xB, 0xC }, verified);
    }
}
