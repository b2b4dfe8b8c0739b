using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// The OCP.1 command handler controller: opens sessions to devices, sends commands and matches
/// their responses by handle, and keeps idle sessions alive on HeartbeatMilliseconds.
/// </summary>
internal sealed class Ocp1ControllerEngine : Ocp1Engine
{
    /// <summary>Raised (on a pool thread) when the response to a Begin call arrives or fails.</summary>
    internal event Ocp1ResponseFunc ResponseReceived;
    /// <summary>Keep-alive period of the sessions opened from now on; 0 = no keep-alives.</summary>
    internal uint HeartbeatMilliseconds = 10000;
    /// <summary>How long a call waits for its response.</summary>
    internal int ResponseTimeoutMilliseconds = 10000;

    private readonly Dictionary<uint, Pending> m_pending = new Dictionary<uint, Pending>();
    private uint m_lastHandle;

    private sealed class Pending
    {
        internal ushort SessionID;
        internal bool Async;
        internal bool Done;
        internal byte Status;
        internal byte ParamCount;
        internal byte[] Parameters;
        internal Ocp1ResponseFunc Callback;
    }

    /// <summary>Opens a session over TCP, UDP, or TLS-PSK (secure, TCP only); returns its ID, 0 when it fails.</summary>
    internal ushort Connect(string hostOrAddress, ushort port, bool udp, bool secure, string pskIdentity, byte[] psk)
    {
        IPAddress address;
        if (!IPAddress.TryParse(hostOrAddress, out address))
        {
            try { address = Array.Find(Dns.GetHostAddresses(hostOrAddress), a => a.AddressFamily == AddressFamily.InterNetwork); }
            catch (SocketException) { address = null; }
            if (address == null && (address = Mdns.MdnsBrowser.ResolveHost(hostOrAddress)) == null)
                return 0;
        }
        Socket socket = new Socket(address.AddressFamily, udp ? SocketType.Dgram : SocketType.Stream, udp ? ProtocolType.Udp : ProtocolType.Tcp);
        Ocp1Transport transport;
        bool handshake = false;
        try
        {
            socket.Connect(new IPEndPoint(address, port));
            handshake = secure && !udp;
            if (udp)
                transport = new Ocp1UdpTransport(socket);
            else if (secure)
                transport = Ocp1StreamTransport.TlsPskClient(socket, pskIdentity, psk);
            else
                transport = Ocp1StreamTransport.Tcp(socket);
        }
        catch (Exception e)
        {
            // A device that refuses the handshake (it knows no such identity, or its key differs) is told apart from one that is not there.
            if (handshake)
                Oca.HostInterface.Interfaces.OcfHostInterface.LogWarning("TLS-PSK handshake with {0}:{1} as identity '{2}' failed: {3}", hostOrAddress, port, pskIdentity, e.Message);
            socket.Close();
            return 0;
        }
        uint hb = HeartbeatMilliseconds;
        ushort id = AddSession(transport, true, hb);
        if (hb != 0 || udp)
            GetSession(id)?.Send(Ocp1Pdu.KeepAlive(hb));
        return id;
    }

    /// <summary>Sends a command and waits for its response; returns its status (Timeout when none came).</summary>
    internal byte SendCommand(ushort sessionID, uint targetONo, ushort methodLevel, ushort methodIndex, byte paramCount, byte[] parameters,
                              out byte resultCount, out byte[] result)
    {
        return End(Send(sessionID, targetONo, methodLevel, methodIndex, paramCount, parameters, false, null), out resultCount, out result);
    }

    /// <summary>
    /// Sends a command and returns its handle at once; callback (if any) and ResponseReceived tell when its
    /// response is in, End(handle) gives it.
    /// </summary>
    internal uint Begin(ushort sessionID, uint targetONo, ushort methodLevel, ushort methodIndex, byte paramCount, byte[] parameters,
                        Ocp1ResponseFunc callback = null)
    {
        return Send(sessionID, targetONo, methodLevel, methodIndex, paramCount, parameters, true, callback);
    }

    /// <summary>Waits (up to the response timeout) for the response to handle; returns its status.</summary>
    internal byte End(uint handle, out byte resultCount, out byte[] result)
    {
        resultCount = 0;
        result = null;
        Pending p;
        lock (m_pending)
        {
            if (!m_pending.TryGetValue(handle, out p))
                return Ocp1Status.InvalidRequest;
            long deadline = Now + ResponseTimeoutMilliseconds;
            while (!p.Done && deadline > Now)
                Monitor.Wait(m_pending, (int)(deadline - Now));
            m_pending.Remove(handle);
            if (!p.Done)
                return Ocp1Status.Timeout;
        }
        resultCount = p.ParamCount;
        result = p.Parameters;
        return p.Status;
    }

    private uint Send(ushort sessionID, uint targetONo, ushort methodLevel, ushort methodIndex, byte paramCount, byte[] parameters, bool async,
                      Ocp1ResponseFunc callback)
    {
        uint handle;
        var p = new Pending { SessionID = sessionID, Async = async, Callback = callback };
        lock (m_pending)
        {
            do
            {
                handle = ++m_lastHandle;
            } while (handle == 0 || m_pending.ContainsKey(handle));
            m_pending.Add(handle, p);
        }
        Ocp1Session s = GetSession(sessionID);
        if (s == null || !s.Send(Ocp1Pdu.Command(true, handle, targetONo, methodLevel, methodIndex, paramCount, parameters)))
            Complete(handle, Ocp1Status.Timeout, 0, null);
        return handle;
    }

    protected override void OnResponse(ushort sessionID, Ocp1Message m)
    {
        Complete(m.Handle, m.Status, m.ParamCount, m.Parameters);
    }

    protected override void OnClosed(ushort sessionID)
    {
        List<uint> handles = new List<uint>();
        lock (m_pending)
        {
            foreach (KeyValuePair<uint, Pending> kv in m_pending)
                if (kv.Value.SessionID == sessionID && !kv.Value.Done)
                    handles.Add(kv.Key);
        }
        foreach (uint h in handles)
            Complete(h, Ocp1Status.Timeout, 0, null);
    }

    private void Complete(uint handle, byte status, byte paramCount, byte[] parameters)
    {
        Pending p;
        lock (m_pending)
        {
            if (!m_pending.TryGetValue(handle, out p) || p.Done)
                return;
            p.Status = status;
            p.ParamCount = paramCount;
            p.Parameters = parameters;
            p.Done = true;
            Monitor.PulseAll(m_pending);
        }
        if (p.Async)
        {
            // Off the reader thread, so a callback may send further commands on the session.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                p.Callback?.Invoke(p.SessionID, handle, status, paramCount, parameters);
                ResponseReceived?.Invoke(p.SessionID, handle, status, paramCount, parameters);
            });
        }
    }
}
