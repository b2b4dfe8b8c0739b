using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Oca.HostInterface.Interfaces;

/// <summary>Native half of Ixdalin.Omneo.HostInterface.Interfaces.OmneoHostInterface (model: OmneoHostInterfaceModel).</summary>
internal struct OmneoHostInterface { internal IntPtr Model; }

/// <summary>Native half of an OmneoHostInterfaceFactory (model: OmneoHostInterfaceFactoryModel).</summary>
internal struct OmneoHostInterfaceFactory { internal IntPtr Model; }

/// <summary>Native halves of the optional Ixlato and AES67 host interfaces (model: the managed host interface).</summary>
internal struct IxlatoHostInterface { internal IntPtr Model; }
internal struct Aes67HostInterface { internal IntPtr Model; }

internal sealed class OmneoHostInterfaceFactoryModel
{
    internal Ixdalin.Omneo.HostInterface.Interfaces.OmneoHostInterfaceFactory Factory;
    internal Ocp1HostInterface Ocp1HostInterface;
}

/// <summary>
/// Model of an OmneoHostInterface block: the host interfaces below it, the factory it was initialized with and the
/// platform events waiting for its run thread (ProcessEvents hands each to the factory's Handle method of its kind).
/// </summary>
internal sealed class OmneoHostInterfaceModel
{
    internal object OcfHostInterface, IxlatoHostInterface, Aes67HostInterface;
    internal OmneoHostInterfaceFactoryModel Factory;
    internal ushort NumberOfConnectedControllers;
    internal readonly ConcurrentQueue<OmneoPlatformEvent> Events = new ConcurrentQueue<OmneoPlatformEvent>();
}

internal enum OmneoPlatformEventKind { Aes67Node, Arni, Bridge, IxlatoNode, NeighborDiscovery, PTPClock }

/// <summary>A platform event: the native event handler it is for, its ID and its data (a block whose model is the argument array).</summary>
internal sealed class OmneoPlatformEvent
{
    internal OmneoPlatformEventKind Kind;
    internal IntPtr EventHandler;
    internal int EventID;
    internal object[] Data;
}

namespace Ixdalin.Omneo.HostInterface
{
    using Ixdalin.Omneo.HostInterface.Interfaces;

    internal static unsafe partial class NativeMethods
    {
        /// <summary>The factory default PSK and its identity were data of the native library, which is not in the tree.</summary>
        private static readonly byte[] s_factoryDefaultPsk = new byte[0];
        private static readonly void* s_factoryDefaultPskData = NativeHeap.New((ulong)Math.Max(s_factoryDefaultPsk.Length, 1));

        internal static string DefaultPskIdentity { get { return string.Empty; } }

        /// <summary>ARNI domains: the only DNS-SD domain this build browses is the multicast DNS one.</summary>
        internal static string ArniParentDomain { get { return Ocp1HostInterface.LocalRegistrationDomain; } }
        internal static string ArniDnsDomain { get { return "arni." + ArniParentDomain; } }

        internal static ushort GetFactoryDefaultPskSize() { return (ushort)s_factoryDefaultPsk.Length; }

        internal static byte* GetFactoryDefaultPskData()
        {
            System.Runtime.InteropServices.Marshal.Copy(s_factoryDefaultPsk, 0, (IntPtr)s_factoryDefaultPskData, s_factoryDefaultPsk.Length);
            return (byte*)s_factoryDefaultPskData;
        }

        /// <summary>No Ixlato platform is part of this build, so Ixlato is never left enabled on secure devices.</summary>
        internal static bool GetIxlatoEnabledWhenSecure() { return false; }

        internal static OmneoHostInterfaceModel Of(global::OmneoHostInterface* native) { return NativeHeap.Get<OmneoHostInterfaceModel>(native); }

        internal static global::OmneoHostInterface* CreateOmneoHostInterface(global::NativeOcfHostInterface* ocf, global::IxlatoHostInterface* ixlato, global::Aes67HostInterface* aes67)
        {
            var m = new OmneoHostInterfaceModel { OcfHostInterface = NativeHeap.Get(ocf) };
            m.IxlatoHostInterface = ixlato == null ? null : NativeHeap.Get(ixlato);
            m.Aes67HostInterface = aes67 == null ? null : NativeHeap.Get(aes67);
            return (global::OmneoHostInterface*)NativeHeap.New(m);
        }

        internal static bool InitializeOmneoHostInterface(global::OmneoHostInterface* native, global::OmneoHostInterfaceFactory* factory)
        {
            OmneoHostInterfaceModel m = Of(native);
            lock (m)
            {
                if (m.Factory != null)
                    return false;
                m.Factory = NativeHeap.Get<OmneoHostInterfaceFactoryModel>(factory);
                return m.Factory != null;
            }
        }

        internal static ushort GetNumberOfConnectedControllers(global::OmneoHostInterface* native)
        {
            OmneoHostInterfaceModel m = Of(native);
            return m.Factory != null ? m.Factory.Factory.NumberOfConnectedControllers : m.NumberOfConnectedControllers;
        }

        internal static void SetNumberOfConnectedControllers(global::OmneoHostInterface* native, ushort value)
        {
            OmneoHostInterfaceModel m = Of(native);
            if (m.Factory != null)
                m.Factory.Factory.NumberOfConnectedControllers = value;
            else
                m.NumberOfConnectedControllers = value;
        }

        /// <summary>Queues a platform event for the run thread.</summary>
        internal static void PostEvent(global::OmneoHostInterface* native, OmneoPlatformEventKind kind, void* eventHandler, int eventID, params object[] data)
        {
            Of(native).Events.Enqueue(new OmneoPlatformEvent { Kind = kind, EventHandler = (IntPtr)eventHandler, EventID = eventID, Data = data });
        }

        /// <summary>Hands the queued platform events to the factory, each to the Handle method of its kind when the factory takes its ID.</summary>
        internal static void ProcessEvents(global::OmneoHostInterface* native)
        {
            OmneoHostInterfaceModel m = Of(native);
            OmneoHostInterfaceFactoryModel f = m == null ? null : m.Factory;
            OmneoPlatformEvent e;
            while (f != null && m.Events.TryDequeue(out e))
            {
                OmneoHostInterfaceFactory factory = f.Factory;
                void* data = NativeHeap.New(e.Data);
                try
                {
                    void* h = (void*)e.EventHandler;
                    switch (e.Kind)
                    {
                        case OmneoPlatformEventKind.Aes67Node: if (factory.Aes67NodePlatformEventIDs.Contains(e.EventID)) factory.HandleAes67NodeEvent(h, e.EventID, (byte*)data); break;
                        case OmneoPlatformEventKind.Arni: if (factory.ArniPlatformEventIDs.Contains(e.EventID)) factory.HandleArniEvent(h, e.EventID, (byte*)data); break;
                        case OmneoPlatformEventKind.Bridge: if (factory.BridgePlatformEventIDs.Contains(e.EventID)) factory.HandleBridgeEvent(h, e.EventID, (byte*)data); break;
                        case OmneoPlatformEventKind.IxlatoNode: if (factory.IxlatoNodePlatformEventIDs.Contains(e.EventID)) factory.HandleIxlatoNodeEvent(h, e.EventID, (byte*)data); break;
                        case OmneoPlatformEventKind.NeighborDiscovery: if (factory.NeighborDiscoveryPlatformEventIDs.Contains(e.EventID)) factory.HandleNeighborDiscoveryEvent(h, e.EventID, (byte*)data); break;
                        case OmneoPlatformEventKind.PTPClock: if (factory.PTPClockPlatformEventIDs.Contains(e.EventID)) factory.HandlePTPClockEvent(h, e.EventID, (byte*)data); break;
                    }
                }
                catch (Exception ex)
                {
                    OcfHostInterface.LogError("Platform event {0} {1} failed: {2}", e.Kind, e.EventID, ex.Message);
                }
                finally
                {
                    NativeHeap.Delete(data);
                }
            }
        }

        /// <summary>A new OMNEO service browser over the OCP.1 host's DNS-SD, ended with it; null when either host is not initialized.</summary>
        internal static OmneoServiceBrowser RetrieveServiceBrowser(global::OmneoHostInterface* native)
        {
            OmneoHostInterfaceFactoryModel f = Of(native).Factory;
            if (f == null)
                return null;
            Ocp1HostInterfaceModel ocp1 = Oca.HostInterface.Interfaces.NativeModule.Of(f.Ocp1HostInterface.op_Implicit());
            if (ocp1 == null)
                return null;
            lock (ocp1)
            {
                if (ocp1.Factory == null)
                    return null;
                var browser = new OmneoServiceBrowser(ocp1);
                ocp1.Browsers.Add(browser);
                return browser;
            }
        }

        internal static IOmneoServiceBrowser* NewServiceBrowser(Ocp1HostInterfaceModel ocp1)
        {
            return (IOmneoServiceBrowser*)NativeHeap.New(ocp1);
        }

        /// <summary>Frees the browser's block and drops it from the OCP.1 host's browsers.</summary>
        internal static void DeleteServiceBrowser(IOmneoServiceBrowser* native, Ocp1ServiceBrowser browser)
        {
            var ocp1 = NativeHeap.Get(native) as Ocp1HostInterfaceModel;
            if (ocp1 != null)
                lock (ocp1)
                    ocp1.Browsers.Remove(browser);
            NativeHeap.Delete(native);
        }

        internal static global::OmneoHostInterfaceFactory* NewFactory(OmneoHostInterfaceFactory factory, Ocp1HostInterface ocp1)
        {
            return (global::OmneoHostInterfaceFactory*)NativeHeap.New(new OmneoHostInterfaceFactoryModel { Factory = factory, Ocp1HostInterface = ocp1 });
        }

        internal static OmneoHostInterfaceFactoryModel Of(global::OmneoHostInterfaceFactory* native) { return NativeHeap.Get<OmneoHostInterfaceFactoryModel>(native); }

        /// <summary>
        /// The IDs a handler type takes: its InternalOn methods in the order it declares them (from 0). Handle dispatches
        /// an event to the method of its ID with the event's data (a block whose model is the argument array).
        /// </summary>
        internal static ReadOnlyCollection<int> EventIDs(Type handlerType)
        {
            return new ReadOnlyCollection<int>(Enumerable.Range(0, handlerType == null ? 0 : EventMethods(handlerType).Length).ToList());
        }

        private static MethodInfo[] EventMethods(Type handlerType)
        {
            return handlerType.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                              .Where(x => x.Name.StartsWith("InternalOn", StringComparison.Ordinal)).OrderBy(x => x.MetadataToken).ToArray();
        }

        internal static void HandleEvent(void* eventHandler, int eventID, byte* eventData)
        {
            object handler = eventHandler == null ? null : NativeHeap.Get(eventHandler);
            if (handler == null)
                return;
            MethodInfo[] methods = EventMethods(handler.GetType());
            if (eventID >= 0 && eventID < methods.Length)
                methods[eventID].Invoke(handler, (object[])NativeHeap.Get(eventData) ?? new object[0]);
        }
    }
}
