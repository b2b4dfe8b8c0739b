/*
 * Connects controller-side proxies to the CAP controller's engine. Module1 sends commands
 * synchronously or collects the status of asynchronous ones, and registers each proxy event
 * handler under a subscriber ONo that no other registered handler uses. OcpRootProxy subscribes
 * that handler to events of its target object through the subscription manager, and derived
 * proxies override OnEvent to decode notifications. Most getters go through Call, which sends a
 * method and decodes one result value. The method IDs come from OcpIds, the table OcpDevice
 * dispatches on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Net.NetworkInformation;

/// <summary>A proxy's event handler: the local subscriber ONo its notifications are sent to on its session.</summary>
internal sealed class OcpProxyEventHandlerModel
{
    internal ushort SessionID;
    internal uint SubscriberONo;
    /// <summary>
    /// Null until Subscription first runs for this handler.
    /// </summary>
    internal Ixdalin.CAP.OCP.Proxies.OcpRootProxy Proxy;
}

internal struct ProxyEventHandler
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    /// <summary>Sends a command on the CAP controller and waits for its response.</summary>
    internal static OcpStatus SendOcpCommand(ushort sessionID, uint targetONo, OcpMethodDef method, byte[] parameters, out byte[] result)
    {
        byte count;
        // The engine's result count is dropped; callers get only the status and the result bytes.
        return (OcpStatus)Of(GetNativeInstance()).Engine.SendCommand(sessionID, targetONo, method.Level, method.Index, method.ParamCount, parameters, out count, out result);
    }

    /// <summary>The status of the command started with BeginSendNativeCommandWithResponse as handle.</summary>
    internal static OcpStatus EndOcpCommand(uint handle)
    {
        byte* output = null;
        ushort size = 0;
        // Only the status is returned. The output block goes to TakeNativeOutput and is not
        // decoded here.
        OcpStatus status = EndSendNativeCommandWithResponse(GetNativeInstance(), handle, &output, &size);
        TakeNativeOutput(output, size);
        return status;
    }

    internal static OcpStatus LockObject(ushort sessionID, uint targetONo)
    {
        byte[] result;
        return SendOcpCommand(sessionID, targetONo, OcpIds.Lock, null, out result);
    }

    internal static OcpStatus EndUnlockObject(uint handle)
    {
        return EndOcpCommand(handle);
    }

    internal static ProxyEventHandler* ConstructProxyEventHandler(ProxyEventHandler* block, ushort sessionID)
    {
        OcpControllerModel m = Of(GetNativeInstance());
        var h = new OcpProxyEventHandlerModel { SessionID = sessionID };
        lock (m)
        {
            // Numbering continues after the last number handed out and skips any still registered.
            // With LastSubscriberONo at 5 and 6 in use, the handler gets 7 and LastSubscriberONo
            // ends at 7.
            do
                h.SubscriberONo = ++m.LastSubscriberONo;
            while (m.EventHandlers.ContainsKey(h.SubscriberONo));
            // The search and the registration share one lock, so two handlers can't take the same
            // number.
            m.EventHandlers.Add(h.SubscriberONo, h);
        }
        return (ProxyEventHandler*)NativeHeap.Attach(block, h);
    }

    internal static void DestructProxyEventHandler(ProxyEventHandler* block)
    {
        OcpProxyEventHandlerModel h = NativeHeap.Get<OcpProxyEventHandlerModel>(block);
        // A block with no model is only deleted. A registered handler is removed first so its
        // subscriber ONo can be handed out again.
        if (h != null)
        {
            OcpControllerModel m = Of(GetNativeInstance());
            lock (m)
                m.EventHandlers.Remove(h.SubscriberONo);
        }
        NativeHeap.Delete(block);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcpStatus BeginHostProcessorImageUpdate(Ixdalin.CAP.OCP.Data.SessionID sessionID)
    {
        byte[] result;
        // Index 1 on the firmware manager with no parameters. An OcpDevice answers it with
        // NotImplemented.
        return Module1.SendOcpCommand(sessionID.op_Implicit(), OcpIds.FirmwareManagerONo, OcpIds.BeginHostProcessorImageUpdate, null, out result);
    }

    internal static OcpStatus EndAddHostProcessorImageData(uint handle)
    {
        return Module1.EndOcpCommand(handle);
    }

    internal static OcpStatus EndVerifyHostProcessorImage(uint handle)
    {
        return Module1.EndOcpCommand(handle);
    }

    internal static bool EndHostProcessorImageUpdate(Ixdalin.CAP.OCP.Data.SessionID sessionID)
    {
        byte[] result;
        // Any status other than OK, NotImplemented included, gives false.
        return Module1.SendOcpCommand(sessionID.op_Implicit(), OcpIds.FirmwareManagerONo, OcpIds.EndHostProcessorImageUpdate, null, out result) == OcpStatus.OK;
    }
}

namespace Ixdalin.CAP.OCP.Proxies
{
    using Ixdalin.CAP.OCP.Data;

    public partial class OcpRootProxy
    {
        public static OcpClassID ClassID
        {
            // Returns a new ID on each call. Its single field makes it level 1, the level of root
            // events such as PropertyChanged.
            get { return new OcpClassID(1); }
        }

        /// <summary>A notification for this proxy's subscriptions arrived.</summary>
        internal virtual void OnEvent(uint emitterONo, ushort eventLevel, ushort eventIndex, byte[] eventData)
        {
        }

        /// <summary>Subscribes this proxy's event handler to an event of the target object.</summary>
        protected unsafe OcpStatus SubscribeEvent(OcpEventID eventID)
        {
            return Subscription(eventID, OcpIds.AddSubscription, true);
        }

        protected unsafe OcpStatus UnsubscribeEvent(OcpEventID eventID)
        {
            return Subscription(eventID, OcpIds.RemoveSubscription, false);
        }

        private unsafe OcpStatus Subscription(OcpEventID eventID, OcpMethodDef method, bool add)
        {
            // Without an event handler there is no subscriber ONo to name, so nothing is sent.
            OcpProxyEventHandlerModel h = NativeHeap.Get<OcpProxyEventHandlerModel>(m_eventHandler);
            if (h == null)
                return OcpStatus.InvalidRequest;
            h.Proxy = this;
            byte[] output;
            // Names this proxy's target as emitter, with the handler's ONo and Notify as the
            // method the device calls back.
            var subscription = new OcpSubscription(new OcpEvent(m_targetONo, eventID), h.SubscriberONo);
            // add selects AddSubscription's full parameters, or only the 16-byte prefix that
            // RemoveSubscription takes.
            return OcpCommandHandlerController.Instance.SendCommandWithResponse(m_sessionID, (OcpONo)OcpIds.SubscriptionManagerONo, new OcpMethodID(method),
                                                                               subscription.Encode(add), out output);
        }

        /// <summary>Starts Unlock; EndUnlock(handle) gives its status once ResponseReceived reported handle.</summary>
        public bool BeginUnlock(out uint handle, IntPtr context)
        {
            // Sent without parameters. An OcpDevice answers Locked when another session holds the
            // lock.
            return BeginSendCommandWithResponse(new OcpMethodID(OcpIds.Unlock), null, context, out handle);
        }

        /// <summary>Sends a method and decodes its one out-parameter.</summary>
        internal OcpStatus Call<T>(OcpMethodDef method, byte[] input, Ocp1Codec.Reader<T> read, out T value)
        {
            byte[] output;
            OcpStatus rc = SendCommandWithResponse(new OcpMethodID(method), input, out output);
            // value stays default whenever the status isn't OK or the result doesn't decode. A
            // short or malformed result turns OK into BadFormat.
            value = default(T);
            int p = 0;
            if (rc == OcpStatus.OK && !read(output, ref p, out value))
                rc = OcpStatus.BadFormat;
            return rc;
        }

        private unsafe void ReleaseNative()
        {
            Module1.DestructProxyEventHandler(m_eventHandler);
            m_eventHandler = null;
        }
    }

    public partial class OcpDeviceManagerProxy
    {
        public OcpDeviceManagerProxy(SessionID sessionID, bool registerEvents)
            : base(sessionID, (OcpONo)OcpIds.DeviceManagerONo, registerEvents, registerEvents)
        {
        }

        public OcpStatus GetState(out OcpDeviceState state)
        {
            byte value;
            OcpStatus rc = Call(OcpIds.GetState, null, Ocp1Codec.ReadUint8, out value);
            // On a failed call value is 0, so state is the cast of 0.
            state = (OcpDeviceState)value;
            return rc;
        }

        public OcpStatus GetSerialNumber(out ulong serialNumber)
        {
            return Call(OcpIds.GetSerialNumber, null, Ocp1Codec.ReadUint64, out serialNumber);
        }

        public OcpStatus GetModelID(out uint modelID)
        {
            return Call(OcpIds.GetModelID, null, Ocp1Codec.ReadUint32, out modelID);
        }

        public OcpStatus GetMACAddress(out PhysicalAddress macAddress)
        {
            byte[] value;
            OcpStatus rc = Call(OcpIds.GetMACAddress, null, Ocp1Codec.ReadBlob, out value);
            // A failed call leaves value null, which becomes PhysicalAddress.None.
            macAddress = value != null ? new PhysicalAddress(value) : PhysicalAddress.None;
            return rc;
        }

        public OcpStatus GetNetworkConfigurationEx(out OcpNetworkConfigurationEx networkConfiguration)
        {
            string ipAddress;
            OcpStatus rc = Call(OcpIds.GetNetworkConfigurationEx, null, Ocp1Codec.ReadString, out ipAddress);
            // A wrapper is returned even on failure, holding an empty address then.
            networkConfiguration = new OcpNetworkConfigurationEx(ipAddress ?? string.Empty);
            return rc;
        }

        public OcpStatus GetNodeName(out string nodeName)
        {
            return Call(OcpIds.GetNodeName, null, Ocp1Codec.ReadString, out nodeName);
        }

        public OcpStatus GetRole(out string role)
        {
            return Call(OcpIds.GetRole, null, Ocp1Codec.ReadString, out role);
        }

        public OcpStatus GetUserInventoryCode(out string userInventoryCode)
        {
            return Call(OcpIds.GetUserInventoryCode, null, Ocp1Codec.ReadString, out userInventoryCode);
        }

        /// <summary>PropertyChanged (property ID, value, change type) of the State property raises StateChanged.</summary>
        internal override void OnEvent(uint emitterONo, ushort eventLevel, ushort eventIndex, byte[] eventData)
        {
            int p = 0;
            ushort level, index;
            byte state;
            // Only PropertyChanged (event 1.1) about property 3.1 is acted on. Other events, other
            // properties and payloads too short to read are ignored, and the trailing change-type
            // byte is not read.
            if (eventLevel == 1 && eventIndex == OcpIds.PropertyChangedEventIndex
                && Ocp1Codec.ReadUint16(eventData, ref p, out level) && Ocp1Codec.ReadUint16(eventData, ref p, out index)
                && level == OcpIds.StatePropertyLevel && index == OcpIds.StatePropertyIndex && Ocp1Codec.ReadUint8(eventData, ref p, out state))
                OnStateChanged(SessionID.op_Implicit(), emitterONo, state);
        }

        private void ReleaseManagedResources()
        {
        }

        private void ReleaseUnmanagedResources()
        {
        }
    }

    public partial class OcpFirmwareManagerProxy
    {
        public OcpFirmwareManagerProxy(SessionID sessionID, bool registerEvents)
            : this(sessionID, (OcpONo)OcpIds.FirmwareManagerONo, registerEvents, registerEvents)
        {
        }

        /// <summary>Has the device pull the CAP module image fileName from the TFTP server at tftpEndPoint and update itself.</summary>
        public OcpStatus BeginCAPModuleUpdate(IPEndPoint tftpEndPoint, string fileName)
        {
            if (tftpEndPoint == null)
                throw new ArgumentNullException("tftpEndPoint");
            var d = new List<byte>();
            // The address goes as text, which OcpDevice parses back with IPAddress.TryParse. The
            // port fits uint16 because IPEndPoint limits it to 65535.
            Ocp1Codec.WriteString(d, tftpEndPoint.Address.ToString());
            Ocp1Codec.WriteUint16(d, (ushort)tftpEndPoint.Port);
            Ocp1Codec.WriteString(d, fileName ?? string.Empty);
            byte[] output;
            // OK means the device accepted the request and entered Updating. The result arrives
            // later as a state change.
            return SendCommandWithResponse(new OcpMethodID(OcpIds.BeginCAPModuleUpdate), d.ToArray(), out output);
        }

        public OcpStatus GetComponentVersions(out ReadOnlyCollection<OcpVersion> versions)
        {
            List<OcpVersionModel> list;
            // The lambda adapts ReadList with ReadVersion to Call's reader shape, decoding a list
            // of 14-byte version entries.
            OcpStatus rc = Call(OcpIds.GetComponentVersions, null, (byte[] s, ref int p, out List<OcpVersionModel> v) => Ocp1Codec.ReadList(s, ref p, OcpWire.ReadVersion, out v), out list);
            // A failed call leaves list null, giving an empty collection. Each decoded model is
            // wrapped in a new OcpVersion.
            versions = new ReadOnlyCollection<OcpVersion>((list ?? new List<OcpVersionModel>()).ConvertAll(m => new OcpVersion(m)));
            return rc;
        }
    }
}
