/*
 * Checks that controller-side event handler objects decode OCP.1 notifications into typed .NET
 * events. The constructor starts a device director and a controller director, each pumped by its
 * own background thread, and links them over a loopback TCP session. Two tests subscribe a handler
 * through the device's subscription manager and wait for a real notification. The others
 * hand-build notification parameters and run them straight into the handler's native root. Dispose
 * stops both pumps, so each test gets a fresh pair of directors and a fresh session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;

namespace Oca.Tests
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Management;
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.Proxies.Managers;
    using Oca.Occ.Proxies.Managers.Events;
    using Xunit;
    using ControlEventHandler = Oca.Occ.ControlClasses.Agents.OcaEventHandler;

    /// <summary>
    /// Event handlers as local objects of a controller-side director: a device-side director over 127.0.0.1 sends the
    /// notifications of subscriptions made through OcaSubscriptionManagerProxy.
    /// </summary>
    public unsafe class EventTests : IDisposable
    {
        /// <summary>
        /// Device-side director; both managers below are registered into it so the subscription
        /// tests have real emitters.
        /// </summary>
        private readonly OcaDirectorModel m_device = new OcaDirectorModel();
        /// <summary>
        /// Controller-side director; handlers built on m_director become local objects of this
        /// model, which Dispose_RemovesTheHandlerFromTheDirectorsLocalObjects checks through its
        /// Objects table.
        /// </summary>
        private readonly OcaDirectorModel m_controllerModel = new OcaDirectorModel();
        private readonly Oca.Ocf.OcaDirector m_director;
        private readonly Oca.Ocf.OcaCommandHandlerController m_controller;
        private readonly OcaSessionID m_session;
        private readonly OcaDeviceManagerModel m_deviceManager = new OcaDeviceManagerModel(1, "Dev1");
        private readonly OcaFirmwareManagerModel m_firmwareManager = new OcaFirmwareManagerModel();
        /// <summary>
        /// Read by both pump threads on every loop pass and set only by Dispose; volatile makes
        /// each thread see the change instead of a cached false.
        /// </summary>
        private volatile bool m_stop;

        /// <summary>
        /// Order matters here: the managers are registered before any session exists, and both
        /// pumps run before ListenTcp and Connect, so commands and notifications are serviced as
        /// soon as the session is up.
        /// </summary>
        public EventTests()
        {
            OcaDeviceObjects.Register(m_device, m_deviceManager);
            OcaDeviceObjects.Register(m_device, m_firmwareManager);
            // Each Run(50) call services this side for one slice; the loop repeats until m_stop.
            // IsBackground keeps a missed Dispose from holding the test process open.
            new Thread(() => { while (!m_stop) m_device.CommandHandlerController.Run(50); }) { IsBackground = true }.Start();
            new Thread(() => { while (!m_stop) m_controllerModel.CommandHandlerController.Run(50); }) { IsBackground = true }.Start();
            // Port 0 goes to ListenTcp, and the port it returns is the one the controller connects
            // to, so parallel fixtures don't collide on a fixed port.
            ushort port = m_device.CommandHandlerController.ListenTcp(IPAddress.Loopback, 0, false);
            m_session = (OcaSessionID)m_controllerModel.CommandHandlerController.Connect("127.0.0.1", port, false, false, null, null);
            // Managed wrapper over a native command handler created from the controller model; the
            // subscription proxies send their commands through it.
            m_controller = new Oca.Ocf.OcaCommandHandlerController(global::OcaCommandHandlerController.New(m_controllerModel.CommandHandlerController));
            // The OcaDirector constructor that takes a native director pointer is non-public, so
            // reflection finds it and invokes it with a native-heap object made from
            // m_controllerModel; OcaEventReader.Arg packs the pointer so Invoke can pass it as
            // that pointer-typed argument.
            m_director = (Oca.Ocf.OcaDirector)typeof(Oca.Ocf.OcaDirector).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(global::OcaDirector*) }, null)
                .Invoke(new[] { OcaEventReader.Arg((IntPtr)NativeHeap.New(m_controllerModel), typeof(global::OcaDirector*)) });
        }

        /// <summary>
        /// m_stop is set first so the pump loops exit after their current Run slice; then the
        /// controller and the device are shut down.
        /// </summary>
        public void Dispose()
        {
            m_stop = true;
            m_controllerModel.CommandHandlerController.Shutdown();
            m_device.CommandHandlerController.Shutdown();
        }

        /// <summary>
        /// Asks the device to send the PropertyChanged event of object emitter to the handler's
        /// OnEvent method. The one-byte context {7} comes back in each notification; the first test
        /// checks it in args.Context. Anything other than OK fails the test here, before any
        /// property is changed.
        /// </summary>
        private void Subscribe(Oca.Occ.ControlClasses.OcaRoot handler, uint emitter)
        {
            using (var subscriptions = new OcaSubscriptionManagerProxy(m_controller, m_session))
                Assert.Equal(OcaStatus.OK, subscriptions.AddSubscription(new OcaEvent((OcaONo)emitter, OcaRootEventHandler.PropertyChangedEventID),
                    new OcaMethod(handler.ObjectNumber, ControlEventHandler.OnEventMethodID), new OcaBlob(new byte[] { 7 }), OcaNotificationDeliveryMode.Reliable, new OcaBlob(new byte[0])));
        }

        /// <summary>
        /// Polls up to 100 times with 50 ms sleeps, about five seconds in all, and returns the
        /// first item received or null on timeout. The list is locked because the event handlers
        /// add to it from the controller's pump thread.
        /// </summary>
        private static T Wait<T>(List<T> received) where T : class
        {
            for (int i = 0; i < 100; i++)
            {
                lock (received)
                    if (received.Count > 0)
                        return received[0];
                Thread.Sleep(50);
            }
            return null;
        }

        /// <summary>
        /// End-to-end path: the subscription is made, the device manager (object 1) changes state,
        /// the device sends a notification, and the handler raises StateChanged with typed
        /// arguments.
        /// </summary>
        [Fact]
        public void Subscription_DeliversDeviceStateChangeToTheHandlersEvent()
        {
            var received = new List<OcaDeviceManagerStateChangedEventArgs>();
            // 4096 is the handler's object number on the controller side; the subscription names
            // it as the target of the notification.
            using (var handler = new OcaDeviceManagerEventHandler(null, m_director, (OcaONo)4096u, (OcaBoolean)false, new OcaString("DeviceManagerEventHandler")))
            {
                handler.StateChanged += (s, e) => { lock (received) received.Add(e); };
                Subscribe(handler, 1);

                // Changing the state is what makes the device emit PropertyChanged; everything
                // after it waits for that notification.
                m_deviceManager.SetState(false, (ushort)OcaDeviceState.Updating);

                OcaDeviceManagerStateChangedEventArgs args = Wait(received);
                Assert.NotNull(args);
                Assert.Equal(OcaDeviceState.Updating, args.DeviceState);
                Assert.Equal(1u, (uint)args.EmitterONo);
                Assert.Equal(OcaPropertyChangeType.CurrentChanged, args.ChangeType);
                // The context blob set in Subscribe arrives unchanged, which shows the handler
                // passes the subscription context through.
                Assert.Equal(new byte[] { 7 }, args.Context.GetData().Select(b => (byte)b));
            }
        }

        /// <summary>
        /// A list-valued property (component versions of object 3) must arrive as a managed
        /// collection with its elements in the order the device set them.
        /// </summary>
        [Fact]
        public void ListProperty_ArrivesAsManagedCollection()
        {
            var received = new List<OcaFirmwareManagerComponentVersionsChangedEventArgs>();
            using (var handler = new OcaFirmwareManagerEventHandler(null, m_director, (OcaONo)4097u, (OcaBoolean)false, new OcaString("FirmwareManagerEventHandler")))
            {
                handler.ComponentVersionsChanged += (s, e) => { lock (received) received.Add(e); };
                Subscribe(handler, 3);

                m_firmwareManager.SetVersions(new List<VersionModel> { new VersionModel { Major = 1, Minor = 2, Build = 3, Component = (global::OcaComponent)0 }, new VersionModel { Major = 4, Minor = 5, Build = 6, Component = (global::OcaComponent)1 } });

                OcaFirmwareManagerComponentVersionsChangedEventArgs args = Wait(received);
                Assert.NotNull(args);
                Assert.Equal(new[] { "1.2.3/0", "4.5.6/1" }, args.ComponentVersions.Select(v => (uint)v.Major + "." + (uint)v.Minor + "." + (uint)v.Build + "/" + (ushort)v.Component));
            }
        }

        /// <summary>
        /// Drives the handler without any network: the notification parameters are built by hand
        /// and executed on the handler's native root, so the event fires during Execute and args
        /// can be read right after.
        /// </summary>
        [Fact]
        public void IxlatoDirectFlowsChanged_DecodesTheFlowMap()
        {
            var handler = new Ixdalin.Omneo.Events.OmneoNetworkIxlatoEventHandler(null, m_director, (OcaONo)4099u, (OcaBoolean)false, new OcaString("Ixlato"));
            Ixdalin.Omneo.Events.OmneoNetworkIxlatoDirectFlowsChangedEventArgs args = null;
            handler.DirectFlowsChanged += (s, e) => args = e;
            // One flow with ID 3, whose fields are checked after decoding: ports per slot {4, 5},
            // destination address {1, 2}, security key byte 0xAB, and SourceOrSink 2.
            var flow = new OmneoNetworkIxlatoFlowModel { FlowID = 3, MediaPorts = new uint[] { 9 }, DestinationAddresses = new[] { new byte[] { 1, 2 } }, NrSlots = 2,
                                                         MediaPortsPerSlot = new ushort[] { 4, 5 }, Secure = true, SourceOrSink = 2 };
            flow.SecurityParameters[0] = 0xAB;
            var p = new List<byte>();
            // Same leading layout as a delivered notification (see
            // Notification_ReachesTheControllersLocalObject): an empty context blob, then emitter
            // 42, then uint16 fields, then the encoded flow and a trailing byte.
            Ocp1Codec.WriteBlob(p, new byte[0]);
            Ocp1Codec.WriteUint32(p, 42);
            foreach (ushort v in new ushort[] { 1, 1, 5, 1, 1, 3 })
                Ocp1Codec.WriteUint16(p, v);
            p.AddRange(flow.Encode());
            p.Add(1);
            OcaRootModel.Of(handler.NativeRoot).Execute(2, 4099, 3, 1, 2, p.ToArray(), out byte rc, out byte[] r);
            // The decoded map is keyed by flow ID, so flow 3 must be found under key 3.
            Ixdalin.Omneo.DataTypes.Network.OmneoNetworkIxlatoFlow got = args.Flows[(OcaUint16)3];
            Assert.Equal(new ushort[] { 4, 5 }, got.MediaPortsPerSlot.Select(x => (ushort)x));
            Assert.Equal(new byte[] { 1, 2 }, got.DestinationAddresses.Single().Value.GetData().Select(x => (byte)x));
            Assert.Equal(0xAB, (byte)got.SecurityParameters.EncryptionKey.GetValue()[0]);
            Assert.Equal(Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaSourceOrSink.Sink, got.SourceOrSink);
            handler.Dispose();
        }

        /// <summary>
        /// A handler registers its object number in the controller model when it is constructed. A
        /// second handler on the same number throws InvalidOperationException, and Dispose frees
        /// the number again.
        /// </summary>
        [Fact]
        public void Dispose_RemovesTheHandlerFromTheDirectorsLocalObjects()
        {
            var handler = new OcaDeviceManagerEventHandler(null, m_director, (OcaONo)4098u, (OcaBoolean)false, new OcaString("A"));
            Assert.NotNull(m_controllerModel.Objects.Get(4098));
            Assert.Throws<InvalidOperationException>(() => new OcaDeviceManagerEventHandler(null, m_director, (OcaONo)4098u, (OcaBoolean)false, new OcaString("B")));
            handler.Dispose();
            Assert.Null(m_controllerModel.Objects.Get(4098));
        }
        /// <summary>A default OCP.1 value of an InternalOn parameter's native type.</summary>
        private static void Encode(List<byte> d, Type t)
        {
            if (t == typeof(global::OcaBitstring*))
            {
                Ocp1Codec.WriteUint16(d, 8);
                d.Add(0xA5);
                return;
            }
            if (t.IsPointer)
                t = t.GetElementType();
            if (t.IsEnum)
                t = Enum.GetUnderlyingType(t);
            if (t == typeof(bool) || t == typeof(byte) || t == typeof(sbyte)) d.Add(1);
            else if (t == typeof(ushort) || t == typeof(short)) Ocp1Codec.WriteUint16(d, 1);
            else if (t == typeof(uint) || t == typeof(int)) Ocp1Codec.WriteUint32(d, 1);
            else if (t == typeof(ulong) || t == typeof(long)) Ocp1Codec.WriteUint64(d, 1);
            else if (t == typeof(float)) Ocp1Codec.WriteFloat32(d, 1.5f);
            else if (t == typeof(double)) Ocp1Codec.WriteFloat64(d, 1.5);
            else if (t == typeof(global::OcaString)) Ocp1Codec.WriteString(d, "x");
            else if (t == typeof(global::OcaBlob)) Ocp1Codec.WriteBlob(d, new byte[] { 1 });
            else if (t == typeof(global::OcaList<global::OcaBlockMatrixMember>)) Ocp1Codec.WriteUint32(d, 0);
            else if (t == typeof(global::OcaPositionDescriptor)) d.AddRange(new byte[27]);
            else if (t.Name.EndsWith("List") || t.Name.EndsWith("Map")) Ocp1Codec.WriteUint16(d, 0);
            else
            {
                Type model = t == typeof(global::OcaProperty) ? typeof(PropertyModel) : t == typeof(OcaStreamConnectorID.__Internal) ? typeof(OcaStreamIDModel)
                           : t == typeof(global::OcaGlobalBlockTypeIdentifier) ? typeof(GlobalBlockTypeIdentifierModel)
                           : typeof(OcaRootModel).Assembly.GetType(t.Name + "Model");
                d.AddRange(((NativeRecord)Activator.CreateInstance(model ?? throw new NotSupportedException(t.Name), true)).Encode());
            }
        }

        /// <summary>
        /// The event's argument type is known only at runtime, so this generic helper is closed
        /// with MakeGenericMethod to build an EventHandler&lt;T&gt; that sends any T on to one
        /// untyped callback.
        /// </summary>
        private static Delegate Catch<T>(Action<EventArgs> caught) where T : EventArgs
        {
            return new EventHandler<T>((s, e) => caught(e));
        }

        /// <summary>
        /// For every concrete event handler class in the Oca.Occ.Proxies namespaces, and every
        /// InternalOn method it has, a matching notification is built and executed, and the typed
        /// event must fire with emitter 42. Problems are collected rather than thrown, so one run
        /// reports all broken handlers.
        /// </summary>
        [Fact]
        public void EveryHandlerEvent_DecodesIntoItsTypedArgs()
        {
            var failures = new List<string>();
            // Incremented after each handler, so every handler class gets its own object number
            // starting at 5000.
            uint oNo = 5000;
            foreach (Type type in typeof(OcaRootEventHandler).Assembly.GetTypes().Where(t => typeof(OcaRootEventHandler).IsAssignableFrom(t) && !t.IsAbstract && t.Namespace.StartsWith("Oca.Occ.Proxies")))
            {
                var handler = (OcaRootEventHandler)Activator.CreateInstance(type, null, m_director, (OcaONo)oNo, (OcaBoolean)false, new OcaString("H"));
                foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.Name.StartsWith("InternalOn")))
                {
                    // Substring(10) drops the "InternalOn" prefix, and cls is the class name
                    // without "EventHandler"; both are used to look up IDs in OcaPropertyIDs.
                    string name = m.Name.Substring(10), cls = m.DeclaringType.Name.Replace("EventHandler", "");
                    ushort pl = 0, pi = 0;
                    // A method counts as a property change when its name ends in "Changed" and the
                    // name without those 7 characters is a known property; pl and pi then hold
                    // that property's ID.
                    bool property = name.EndsWith("Changed") && OcaPropertyIDs.TryGet(cls, name.Substring(0, name.Length - 7), false, out pl, out pi);
                    bool ev = OcaPropertyIDs.TryGet(cls, name, true, out ushort el, out ushort ei);
                    // When the property ID maps to names on this type that don't include this
                    // method's property, the method belongs to a different property and is
                    // skipped.
                    if (property && !OcaPropertyIDs.NameOf(type, pl, pi, false).Split('/').Any(n => n + "Changed" == name))
                        continue; // the ID names another property of this class (OcaDelayExtended reuses OcaDelay's handler)
                    EventInfo info = type.GetEvent(name);
                    // A method with neither a property ID nor an event ID, or one with no public
                    // event of the same name, can't be driven, so it is recorded as a failure.
                    if ((!property && !ev) || info == null)
                    {
                        failures.Add(type.Name + "." + name + ": no ID or event");
                        continue;
                    }
                    EventArgs raised = null;
                    Delegate d = (Delegate)typeof(EventTests).GetMethod("Catch", BindingFlags.Static | BindingFlags.NonPublic)
                        .MakeGenericMethod(info.EventHandlerType.GetGenericArguments()[0]).Invoke(null, new object[] { (Action<EventArgs>)(e => raised = e) });
                    info.AddEventHandler(handler, d);
                    // Payload: an empty context blob, emitter 42, then the event ID (1.1 for any
                    // property change, otherwise the event's own level and index), then for
                    // property changes the property ID.
                    var p = new List<byte>();
                    Ocp1Codec.WriteBlob(p, new byte[0]);
                    Ocp1Codec.WriteUint32(p, 42);
                    Ocp1Codec.WriteUint16(p, property ? (ushort)1 : el);
                    Ocp1Codec.WriteUint16(p, property ? (ushort)1 : ei);
                    if (property)
                    {
                        Ocp1Codec.WriteUint16(p, pl);
                        Ocp1Codec.WriteUint16(p, pi);
                    }
                    try
                    {
                        // The first three parameters are skipped; each later parameter gets a
                        // sample value from Encode, in declaration order.
                        foreach (ParameterInfo x in m.GetParameters().Skip(3))
                            Encode(p, x.ParameterType);
                        OcaRootModel.Of(handler.NativeRoot).Execute(2, oNo, 3, 1, 2, p.ToArray(), out byte rc, out byte[] r);
                        if (raised == null || ((Oca.Occ.Proxies.Events.OcaEventArgs)raised).EmitterONo != (OcaONo)42u)
                            failures.Add(type.Name + "." + name + ": not raised");
                    }
                    catch (Exception e)
                    {
                        // Reflection wraps exceptions in TargetInvocationException, so the
                        // innermost base exception gives the real reason.
                        failures.Add(type.Name + "." + name + ": " + (e.InnerException ?? e).GetBaseException().Message);
                    }
                    // Removing the delegate keeps the next method's notification from setting this
                    // method's raised variable.
                    info.RemoveEventHandler(handler, d);
                }
                handler.Dispose();
                oNo++;
            }
            // A single assertion lists every failure, one per line.
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
