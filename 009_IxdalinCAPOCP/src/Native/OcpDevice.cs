/*
 * Serves three CAP OCP objects to controllers: a device manager answering getters from the public
 * properties, a firmware manager that lists component versions and runs a CAP module update, and a
 * subscription manager recording event subscriptions per session. Commands reach Execute through
 * Ocp1Engine, which Listen starts pumping on a background thread. They pass the ONo and lock
 * checks and are dispatched by ONo to one handler. A module update runs on its own thread through
 * FetchFile and ApplyImage, and each SetState call notifies matching subscribers with
 * PropertyChanged. One lock on m_subscriptions guards both subscriptions and object locks, and a
 * lost connection drops both for its session.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace Ixdalin.CAP.OCP
{
    using Ixdalin.CAP.OCP.Data;

    /// <summary>
    /// The device side of CAP OCP: device manager (ONo 1), firmware manager (3) and subscription manager (4)
    /// served over OCP.1 framing on a TCP (TLS-PSK when secure) listener. State changes are notified to
    /// subscribers as PropertyChanged events of the device manager.
    /// </summary>
    public sealed class OcpDevice : IDisposable
    {
        private readonly Ocp1Engine m_engine = new Ocp1Engine();
        private readonly List<OcpVersionModel> m_versions = new List<OcpVersionModel>();
        /// <summary>
        /// Each entry pairs the subscribing session with the subscription it sent. Locking this
        /// list also guards m_locks.
        /// </summary>
        private readonly List<KeyValuePair<ushort, OcpSubscriptionModel>> m_subscriptions = new List<KeyValuePair<ushort, OcpSubscriptionModel>>();
        /// <summary>
        /// Maps a locked ONo to the session holding its lock. Every other session gets Locked for
        /// any method on that object.
        /// </summary>
        private readonly Dictionary<uint, ushort> m_locks = new Dictionary<uint, ushort>();
        private Thread m_runThread;
        private volatile bool m_running;
        private volatile OcpDeviceState m_state = OcpDeviceState.Active;

        public ulong SerialNumber { get; set; }
        public uint ModelID { get; set; }
        public byte[] MacAddress { get; set; } = new byte[6];
        public string IPAddress { get; set; } = string.Empty;
        public string NodeName { get; set; } = string.Empty;
        public string Role { get; set; } = string.Empty;
        public string UserInventoryCode { get; set; } = string.Empty;

        /// <summary>Pulls a file from a TFTP server (endpoint, file name); returns its data, null when it fails.</summary>
        public Func<IPEndPoint, string, byte[]> FetchFile { get; set; }

        /// <summary>Applies a fetched CAP module image (file name, data); false puts the device in Error. Null: nothing to apply.</summary>
        public Func<string, byte[], bool> ApplyImage { get; set; }

        public OcpDeviceState State
        {
            get { return m_state; }
        }

        public OcpDevice()
        {
            m_engine.CommandHandler = Execute;
            m_engine.ConnectionLost += OnConnectionLost;
        }

        public void AddComponentVersion(OcpComponent component, uint major, uint minor, uint build)
        {
            lock (m_versions)
                m_versions.Add(new OcpVersionModel { Component = (ushort)component, Major = major, Minor = minor, Build = build });
        }

        /// <summary>Accepts controllers on address:port (0 = any free port); pskLookup gives the key of a TLS identity. Returns the bound port.</summary>
        public ushort Listen(IPAddress address, ushort port, bool secure, Func<string, byte[]> pskLookup)
        {
            m_engine.PskLookup = pskLookup;
            // The run thread is started only once. Later calls just add a listener and replace
            // PskLookup.
            if (!m_running)
            {
                m_running = true;
                // Each pass calls Run(200) and then rechecks m_running, so the thread ends after
                // the pass in which Dispose clears the flag.
                m_runThread = new Thread(() => { while (m_running) m_engine.Run(200); }) { IsBackground = true, Name = "OcpDeviceRunThread" };
                m_runThread.Start();
            }
            return m_engine.ListenTcp(address, port, secure);
        }

        public void Dispose()
        {
            m_running = false;
            m_engine.Shutdown();
            // Waits at most a second. The thread is a background thread, so it won't keep the
            // process alive if it is still running.
            m_runThread?.Join(1000);
        }

        private void OnConnectionLost(ushort sessionID)
        {
            lock (m_subscriptions)
            {
                m_subscriptions.RemoveAll(s => s.Key == sessionID);
                // Keys are copied first because removing from m_locks while enumerating it would
                // throw.
                foreach (uint ono in new List<uint>(m_locks.Keys))
                    if (m_locks[ono] == sessionID)
                        m_locks.Remove(ono);
            }
        }

        private byte Execute(ushort sessionID, uint targetONo, ushort level, ushort index, byte paramCount, byte[] parameters, out byte resultCount, out byte[] result)
        {
            var d = new List<byte>();
            OcpStatus status = Execute(sessionID, targetONo, level, index, parameters ?? new byte[0], d);
            // Each handler writes at most one value, so the count is 1 when anything was written.
            // GetSerialNumber's 8 bytes give 1; Lock's empty result gives 0.
            resultCount = (byte)(d.Count > 0 ? 1 : 0);
            result = d.ToArray();
            return (byte)status;
        }

        private OcpStatus Execute(ushort sessionID, uint ono, ushort level, ushort index, byte[] p, List<byte> d)
        {
            if (ono != OcpIds.DeviceManagerONo && ono != OcpIds.FirmwareManagerONo && ono != OcpIds.SubscriptionManagerONo)
                return OcpStatus.BadONo;
            lock (m_subscriptions)
            {
                ushort owner;
                // This check covers every method, Unlock included, so only the holding session can
                // release a lock.
                if (m_locks.TryGetValue(ono, out owner) && owner != sessionID)
                    return OcpStatus.Locked;
                // A repeated Lock by the holder just rewrites its own entry. Unlock on an unlocked
                // object removes nothing and still returns OK below.
                if (level == OcpIds.Lock.Level && index == OcpIds.Lock.Index)
                    m_locks[ono] = sessionID;
                else if (level == OcpIds.Unlock.Level && index == OcpIds.Unlock.Index)
                    m_locks.Remove(ono);
                if (level == 1)
                    return index == OcpIds.Lock.Index || index == OcpIds.Unlock.Index ? OcpStatus.OK : OcpStatus.BadMethod;
            }
            // All manager methods are at level 3, so any level other than 1 and 3 ends here.
            if (level != 3)
                return OcpStatus.BadMethod;
            if (ono == OcpIds.DeviceManagerONo)
                return DeviceManager(index, d);
            if (ono == OcpIds.FirmwareManagerONo)
                return FirmwareManager(index, p, d);
            return SubscriptionManager(sessionID, index, p);
        }

        private OcpStatus DeviceManager(ushort index, List<byte> d)
        {
            if (index == OcpIds.GetState.Index)
                Ocp1Codec.WriteUint8(d, (byte)m_state);
            else if (index == OcpIds.GetSerialNumber.Index)
                Ocp1Codec.WriteUint64(d, SerialNumber);
            else if (index == OcpIds.GetModelID.Index)
                Ocp1Codec.WriteUint32(d, ModelID);
            else if (index == OcpIds.GetMACAddress.Index)
                Ocp1Codec.WriteBlob(d, MacAddress);
            else if (index == OcpIds.GetNetworkConfigurationEx.Index)
                Ocp1Codec.WriteString(d, IPAddress);
            else if (index == OcpIds.GetNodeName.Index)
                Ocp1Codec.WriteString(d, NodeName);
            else if (index == OcpIds.GetRole.Index)
                Ocp1Codec.WriteString(d, Role);
            else if (index == OcpIds.GetUserInventoryCode.Index)
                Ocp1Codec.WriteString(d, UserInventoryCode);
            else
                return OcpStatus.BadMethod;
            return OcpStatus.OK;
        }

        private OcpStatus FirmwareManager(ushort index, byte[] p, List<byte> d)
        {
            if (index == OcpIds.GetComponentVersions.Index)
            {
                lock (m_versions)
                    Ocp1Codec.WriteList(d, m_versions, OcpWire.WriteVersion);
                return OcpStatus.OK;
            }
            // Indices 0 to 4 (the host processor image methods) give NotImplemented. Index 6 is
            // handled above, 5 below, and 7 or more give BadMethod.
            if (index != OcpIds.BeginCAPModuleUpdate.Index)
                return index <= OcpIds.EndHostProcessorImageUpdate.Index ? OcpStatus.NotImplemented : OcpStatus.BadMethod;
            int pos = 0;
            string address, fileName;
            ushort port;
            IPAddress ip;
            // Address string, port and file name, in the order
            // OcpFirmwareManagerProxy.BeginCAPModuleUpdate writes them. An address that doesn't
            // parse as an IP address gives BadFormat.
            if (!Ocp1Codec.ReadString(p, ref pos, out address) || !Ocp1Codec.ReadUint16(p, ref pos, out port) || !Ocp1Codec.ReadString(p, ref pos, out fileName)
                || !System.Net.IPAddress.TryParse(address, out ip))
                return OcpStatus.BadFormat;
            if (m_state == OcpDeviceState.Updating)
                return OcpStatus.InvalidRequest;
            // The state is switched, and subscribers notified, before the worker starts. OK
            // therefore means the update was accepted; its outcome arrives later as Active or
            // Error.
            SetState(OcpDeviceState.Updating);
            var server = new IPEndPoint(ip, port);
            new Thread(() => Update(server, fileName)) { IsBackground = true, Name = "OcpDeviceUpdate" }.Start();
            return OcpStatus.OK;
        }

        private void Update(IPEndPoint server, string fileName)
        {
            bool ok;
            try
            {
                // A missing FetchFile gives null and ends in Error, just like a failed fetch. A
                // missing ApplyImage counts as success once an image was fetched.
                byte[] image = FetchFile?.Invoke(server, fileName);
                ok = image != null && (ApplyImage == null || ApplyImage(fileName, image));
            }
            catch (Exception)
            {
                // An exception from either callback becomes Error, so this thread always moves the
                // state out of Updating.
                ok = false;
            }
            SetState(ok ? OcpDeviceState.Active : OcpDeviceState.Error);
        }

        private OcpStatus SubscriptionManager(ushort sessionID, ushort index, byte[] p)
        {
            int pos = 0;
            OcpSubscriptionModel s;
            if (index != OcpIds.AddSubscription.Index && index != OcpIds.RemoveSubscription.Index)
                return OcpStatus.BadMethod;
            if (!OcpWire.ReadSubscription(p, ref pos, out s))
                return OcpStatus.BadFormat;
            lock (m_subscriptions)
            {
                // Any entry of this session with the same subscriber ONo and event is dropped
                // first. A repeated Add therefore replaces rather than duplicates, and takes its
                // method from the new request. Remove of an absent entry still returns OK.
                m_subscriptions.RemoveAll(k => k.Key == sessionID && k.Value.SubscriberONo == s.SubscriberONo && k.Value.Event.EmitterONo == s.Event.EmitterONo
                                               && k.Value.Event.Level == s.Event.Level && k.Value.Event.Index == s.Event.Index);
                if (index == OcpIds.AddSubscription.Index)
                    m_subscriptions.Add(new KeyValuePair<ushort, OcpSubscriptionModel>(sessionID, s));
            }
            return OcpStatus.OK;
        }

        /// <summary>Sets the state and sends PropertyChanged (State, new value, CurrentChanged) to the device manager's subscribers.</summary>
        private void SetState(OcpDeviceState state)
        {
            m_state = state;
            var e = new List<byte>();
            // Payload: property ID 3.1 as two uint16, the new state byte, then change type 1.
            // These 6 bytes are what OcpDeviceManagerProxy.OnEvent parses.
            Ocp1Codec.WriteUint16(e, OcpIds.StatePropertyLevel);
            Ocp1Codec.WriteUint16(e, OcpIds.StatePropertyIndex);
            Ocp1Codec.WriteUint8(e, (byte)state);
            Ocp1Codec.WriteUint8(e, 1);
            List<KeyValuePair<ushort, OcpSubscriptionModel>> subscribers;
            // Matching subscribers are copied under the lock and notified outside it, so sending
            // never holds the lock command handling needs.
            lock (m_subscriptions)
                subscribers = m_subscriptions.FindAll(k => k.Value.Event.EmitterONo == OcpIds.DeviceManagerONo && k.Value.Event.Level == 1
                                                           && k.Value.Event.Index == OcpIds.PropertyChangedEventIndex);
            // Each notification goes to the stored session and subscriber method, as event 1.1
            // emitted by the device manager.
            foreach (KeyValuePair<ushort, OcpSubscriptionModel> k in subscribers)
                m_engine.SendNotification(k.Key, k.Value.SubscriberONo, k.Value.MethodLevel, k.Value.MethodIndex, OcpIds.Notify.ParamCount, null,
                                          OcpIds.DeviceManagerONo, 1, OcpIds.PropertyChangedEventIndex, e.ToArray());
        }
    }
}
