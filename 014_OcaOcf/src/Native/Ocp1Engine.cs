/*
 * Runs OCP.1 sessions over transports. AddSession registers each session and starts a reader
 * thread for it, plus one shared keep-alive timer thread. Readers decode PDUs, answer keep-alives
 * inline, pass responses to OnResponse, and queue commands and notifications on a work queue that
 * only Run drains, so local objects execute on the thread calling Run. Close removes a session
 * once, closes its transport, calls OnClosed and, when the loss was not requested, raises
 * ConnectionLost. Shutdown closes listeners and sessions and makes AddSession refuse new ones
 * until Initialize clears the flag.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>Executes one method of a local object: returns the status, with the result parameters.</summary>
internal delegate byte Ocp1CommandFunc(ushort sessionID, uint targetONo, ushort methodLevel, ushort methodIndex,
                                       byte paramCount, byte[] parameters, out byte resultCount, out byte[] result);

/// <summary>Raised when the response to a Begin call arrives (or the call timed out / its session went away).</summary>
internal delegate void Ocp1ResponseFunc(ushort sessionID, uint handle, byte status, byte paramCount, byte[] parameters);

/// <summary>One OCP.1 session (one peer) of an engine.</summary>
internal sealed class Ocp1Session
{
    internal readonly ushort ID;
    internal readonly Ocp1Transport Transport;
    /// <summary>Keep-alive period in milliseconds; 0 = none.</summary>
    internal uint HeartbeatMilliseconds;
    /// <summary>True on the side that opened the session: it sends the keep-alives, the other side answers them.</summary>
    internal readonly bool Initiator;
    /// <summary>
    /// These are in Now's milliseconds. The timer closes the session after three heartbeat periods
    /// with nothing received, and the initiator sends a keep-alive after one period without
    /// sending.
    /// </summary>
    internal long LastReceived;
    internal long LastSent;
    /// <summary>
    /// Volatile so Send sees a Close made on another thread; it is set only under the engine's
    /// m_sessions lock.
    /// </summary>
    internal volatile bool Closed;
    /// <summary>
    /// Keeps whole PDUs from interleaving when the reader, the timer, Run and pool callbacks send
    /// at once.
    /// </summary>
    private readonly object m_sendLock = new object();

    internal Ocp1Session(ushort id, Ocp1Transport transport, bool initiator, uint heartbeatMilliseconds)
    {
        ID = id;
        Transport = transport;
        Initiator = initiator;
        HeartbeatMilliseconds = heartbeatMilliseconds;
        // Both start at creation so a fresh session is not judged idle at once.
        LastReceived = LastSent = Ocp1Engine.Now;
    }

    internal bool Send(byte[] pdu)
    {
        if (Closed)
            return false;
        try
        {
            lock (m_sendLock)
                Transport.Send(pdu);
            // Any successful send, commands included, resets the timer's keep-alive countdown for
            // this session.
            LastSent = Ocp1Engine.Now;
            return true;
        }
        catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
        {
            // Transport failures become false without closing the session; the reader closes it
            // when Receive returns null.
            return false;
        }
    }
}

/// <summary>
/// The OCP.1 command handler: owns sessions, reads their PDUs, answers keep-alives, hands incoming
/// commands and notifications to Run (the command handler's run thread), and hosts the device-side listeners.
/// </summary>
internal class Ocp1Engine
{
    /// <summary>
    /// One process-wide monotonic clock: Now is milliseconds since the type was first used,
    /// unaffected by wall-clock changes.
    /// </summary>
    private static readonly Stopwatch s_clock = Stopwatch.StartNew();
    internal static long Now { get { return s_clock.ElapsedMilliseconds; } }

    /// <summary>Executes incoming commands (the director's local objects).</summary>
    internal Ocp1CommandFunc CommandHandler;
    /// <summary>Receives incoming notifications.</summary>
    internal Action<ushort, Ocp1Message> NotificationReceived;
    /// <summary>
    /// ConnectionEstablished runs on the thread calling AddSession, ConnectionLost on a reader or
    /// the timer thread, KeepAliveReceived on the session's reader.
    /// </summary>
    internal event Action<ushort> ConnectionEstablished;
    internal event Action<ushort> ConnectionLost;
    internal event Action<ushort> KeepAliveReceived;
    /// <summary>Looks up the pre-shared key for a TLS identity on the secure listener.</summary>
    internal Func<string, byte[]> PskLookup;

    /// <summary>
    /// Locked on itself; m_shutdown is also set under this lock so AddSession cannot slip a session
    /// in after Shutdown takes its snapshot.
    /// </summary>
    private readonly Dictionary<ushort, Ocp1Session> m_sessions = new Dictionary<ushort, Ocp1Session>();
    /// <summary>
    /// Unbounded; reader threads add, and the items wait until Run takes them.
    /// </summary>
    private readonly BlockingCollection<Action> m_work = new BlockingCollection<Action>();
    private readonly List<Socket> m_listeners = new List<Socket>();
    private Thread m_timer;
    /// <summary>
    /// IDs are pre-incremented from 1 and wrap from 65535 back to 2, so 0 stays the failure value
    /// and 1 is never handed out.
    /// </summary>
    private ushort m_lastSessionID = 1;
    private volatile bool m_shutdown;
    /// <summary>Largest PDU a session accepts (the command handler's local buffer).</summary>
    internal uint MaxPduSize = 0x1000000;

    /// <summary>(Re)opens the engine after Shutdown; maxPduSize 0 keeps the current limit.</summary>
    internal void Initialize(uint maxPduSize)
    {
        if (maxPduSize != 0)
            MaxPduSize = maxPduSize;
        // Only clears the flag; listeners closed by Shutdown stay closed.
        m_shutdown = false;
    }

    internal bool IsSessionIDValid(ushort sessionID)
    {
        lock (m_sessions)
            return m_sessions.ContainsKey(sessionID);
    }

    internal Ocp1Session GetSession(ushort sessionID)
    {
        Ocp1Session s;
        lock (m_sessions)
            m_sessions.TryGetValue(sessionID, out s);
        return s;
    }

    /// <summary>Closes a session without raising ConnectionLost.</summary>
    internal bool Disconnect(ushort sessionID)
    {
        Ocp1Session s = GetSession(sessionID);
        // Close with lost=false still calls OnClosed, so the controller's pending commands
        // complete, but ConnectionLost is not raised. Returns false for an unknown or already
        // closed session.
        return s != null && Close(s, false);
    }

    internal void Shutdown()
    {
        // Any AddSession either finishes first and is in the snapshot below, or sees the flag and
        // closes its transport.
        lock (m_sessions)
            m_shutdown = true;
        lock (m_listeners)
        {
            // Closing a listening socket makes its blocked Accept or ReceiveFrom throw, which ends
            // that listener thread.
            foreach (Socket l in m_listeners)
                l.Close();
            m_listeners.Clear();
        }
        List<Ocp1Session> all;
        // Snapshot so Close, which takes the same lock, runs outside it.
        lock (m_sessions)
            all = new List<Ocp1Session>(m_sessions.Values);
        foreach (Ocp1Session s in all)
            Close(s, false);
    }

    /// <summary>Executes queued incoming commands and notifications for up to timeoutMilliseconds; false when none came.</summary>
    internal bool Run(int timeoutMilliseconds)
    {
        Action work;
        bool any = false;
        long end = Now + timeoutMilliseconds;
        // Waits only for the time left, and Math.Max keeps it at 0 rather than negative, since -1
        // would wait forever. Run(100) with work arriving at 30 ms runs it, then waits up to 70 ms
        // more.
        while (m_work.TryTake(out work, (int)Math.Max(0, end - Now)))
        {
            // Runs on the caller's thread: notification items swallow their own exceptions, and
            // Execute catches handler exceptions.
            work();
            any = true;
        }
        return any;
    }

    internal bool SendNotification(ushort sessionID, uint targetONo, ushort methodLevel, ushort methodIndex, byte paramCount,
                                   byte[] context, uint emitterONo, ushort eventLevel, ushort eventIndex, byte[] eventParameters)
    {
        Ocp1Session s = GetSession(sessionID);
        // No handle and no reply; false for an unknown or closed session or a failed send.
        return s != null && s.Send(Ocp1Pdu.Notification(targetONo, methodLevel, methodIndex, paramCount, context,
                                                         emitterONo, eventLevel, eventIndex, eventParameters));
    }

    /// <summary>Device side: accepts OCP.1 over TCP (TLS-PSK when secure) on address:port; returns the bound port.</summary>
    internal ushort ListenTcp(IPAddress address, ushort port, bool secure)
    {
        var l = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
        l.Bind(new IPEndPoint(address, port));
        l.Listen(16);
        AddListener(l);
        // The accept loop runs on its own background thread and returns once Accept throws after
        // Shutdown closes the socket.
        Start("Ocp1TcpListener", () =>
        {
            while (!m_shutdown)
            {
                Socket c;
                try { c = l.Accept(); }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { return; }
                // One thread per accepted socket, so a slow TLS handshake does not hold up further
                // accepts.
                Start("Ocp1Accept", () =>
                {
                    Ocp1Transport t;
                    // A failed handshake closes only that socket.
                    try { t = secure ? Ocp1StreamTransport.TlsPskServer(c, PskLookup) : Ocp1StreamTransport.Tcp(c); }
                    catch (Exception) { c.Close(); return; }
                    // Device-side sessions start with heartbeat 0; the peer's first keep-alive
                    // sets the period.
                    AddSession(t, false, 0);
                });
            }
        });
        // Reading the bound port makes port 0 usable for a system-chosen port.
        return (ushort)((IPEndPoint)l.LocalEndPoint).Port;
    }

    /// <summary>Device side: accepts OCP.1 over UDP on address:port, one session per peer; returns the bound port.</summary>
    internal ushort ListenUdp(IPAddress address, ushort port)
    {
        var l = new Socket(address.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
        l.Bind(new IPEndPoint(address, port));
        AddListener(l);
        // One transport per remote endpoint, all sharing the listener socket; the lambda passed to
        // each transport removes its entry.
        var peers = new Dictionary<EndPoint, Ocp1UdpTransport>();
        Start("Ocp1UdpListener", () =>
        {
            // 64 KiB holds any UDP datagram.
            byte[] buffer = new byte[65536];
            while (!m_shutdown)
            {
                // A fresh endpoint object on each receive, because it may become a dictionary key
                // below.
                EndPoint from = new IPEndPoint(address.AddressFamily == AddressFamily.InterNetwork ? IPAddress.Any : IPAddress.IPv6Any, 0);
                int n;
                // ConnectionReset is skipped and receiving goes on; other socket errors or
                // disposal end the loop.
                try { n = l.ReceiveFrom(buffer, ref from); }
                catch (SocketException e) when (e.SocketErrorCode == SocketError.ConnectionReset) { continue; }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { return; }
                // Copied out because the receive buffer is reused for the next datagram.
                byte[] pdu = new byte[n];
                Buffer.BlockCopy(buffer, 0, pdu, 0, n);
                Ocp1UdpTransport t;
                bool isNew = false;
                lock (peers)
                {
                    if (!peers.TryGetValue(from, out t))
                    {
                        EndPoint key = from;
                        t = new Ocp1UdpTransport(l, key, () => { lock (peers) peers.Remove(key); });
                        peers[key] = t;
                        isNew = true;
                    }
                }
                t.Deliver(pdu);
                if (isNew)
                    AddSession(t, false, 0);
            }
        });
        return (ushort)((IPEndPoint)l.LocalEndPoint).Port;
    }

    private void AddListener(Socket l)
    {
        lock (m_listeners)
            m_listeners.Add(l);
    }

    /// <summary>Registers a session, starts its reader thread and raises ConnectionEstablished.</summary>
    internal ushort AddSession(Ocp1Transport transport, bool initiator, uint heartbeatMilliseconds)
    {
        Ocp1Session s;
        lock (m_sessions)
        {
            // After Shutdown the transport is closed and 0 returned, matching Connect's failure
            // value.
            if (m_shutdown)
            {
                transport.Close();
                return 0;
            }
            do
            {
                // After 65535 comes 2, and IDs still in use are skipped.
                m_lastSessionID = (ushort)(m_lastSessionID == ushort.MaxValue ? 2 : m_lastSessionID + 1);
            } while (m_sessions.ContainsKey(m_lastSessionID));
            s = new Ocp1Session(m_lastSessionID, transport, initiator, heartbeatMilliseconds);
            m_sessions.Add(s.ID, s);
            // The timer starts lazily, and again if it exited after m_shutdown was set, so
            // sessions added after Initialize get it back.
            if (m_timer == null || !m_timer.IsAlive)
            {
                m_timer = new Thread(TimerLoop) { IsBackground = true, Name = "Ocp1KeepAlive" };
                m_timer.Start();
            }
        }
        // The reader starts before ConnectionEstablished is raised, so messages may be handled
        // before subscribers run.
        Start("Ocp1Session" + s.ID, () => ReadLoop(s));
        ConnectionEstablished?.Invoke(s.ID);
        return s.ID;
    }

    private void ReadLoop(Ocp1Session s)
    {
        byte[] pdu;
        // Receive returning null ends the loop, and the session is closed as lost.
        while ((pdu = s.Transport.Receive(MaxPduSize)) != null)
        {
            s.LastReceived = Now;
            List<Ocp1Message> messages;
            // Length - 1 is compared, so one byte beyond the limit still decodes: with 0x1000000,
            // a 0x1000001-byte PDU passes. Longer ones are dropped, and undecodable ones skipped,
            // without closing the session.
            try { messages = pdu.Length - 1 <= MaxPduSize ? Ocp1Pdu.Decode(pdu) : new List<Ocp1Message>(); }
            catch (InvalidDataException) { continue; }
            foreach (Ocp1Message m in messages)
                Handle(s, m);
        }
        Close(s, true);
    }

    private void Handle(Ocp1Session s, Ocp1Message m)
    {
        switch (m.Type)
        {
            case Ocp1MessageType.KeepAlive:
                // Only the passive side adopts the peer's period and echoes it, which also enables
                // the timer check for this session; on the initiator, receipt has already updated
                // LastReceived.
                if (!s.Initiator)
                {
                    s.HeartbeatMilliseconds = m.HeartbeatMilliseconds;
                    s.Send(Ocp1Pdu.KeepAlive(m.HeartbeatMilliseconds));
                }
                KeepAliveReceived?.Invoke(s.ID);
                break;
            case Ocp1MessageType.Response:
                // Responses skip the work queue and go to OnResponse on the reader thread, so a
                // command waiting inside Run is not stuck behind its own reply.
                OnResponse(s.ID, m);
                break;
            case Ocp1MessageType.Notification:
                m_work.Add(() =>
                {
                    try { NotificationReceived?.Invoke(s.ID, m); }
                    catch (Exception) { }
                });
                break;
            default:
                // Commands, with or without a required response, are queued for Run.
                m_work.Add(() => Execute(s, m));
                break;
        }
    }

    private void Execute(Ocp1Session s, Ocp1Message m)
    {
        byte count = 0;
        byte[] result = null;
        byte status;
        // Read once so a concurrent reassignment cannot change the handler mid-call.
        Ocp1CommandFunc handler = CommandHandler;
        if (handler == null)
            status = Ocp1Status.BadONo;
        else
        {
            try { status = handler(s.ID, m.TargetONo, m.MethodLevel, m.MethodIndex, m.ParamCount, m.Parameters, out count, out result); }
            catch (Exception) { status = Ocp1Status.ProcessingFailed; count = 0; result = null; }
        }
        // Only CommandResponseRequired gets a reply, and results go out only with OK; any other
        // status sends 0 parameters.
        if (m.Type == Ocp1MessageType.CommandResponseRequired)
            s.Send(Ocp1Pdu.Response(m.Handle, status, status == Ocp1Status.OK ? count : (byte)0, status == Ocp1Status.OK ? result : null));
    }

    /// <summary>A response arrived on a session (the controller matches it to its command).</summary>
    protected virtual void OnResponse(ushort sessionID, Ocp1Message m)
    {
    }

    /// <summary>A session went away (the controller fails its outstanding commands).</summary>
    protected virtual void OnClosed(ushort sessionID)
    {
    }

    private bool Close(Ocp1Session s, bool lost)
    {
        lock (m_sessions)
        {
            // The check and removal under the lock make Close act once per session, whether the
            // reader, timer, Disconnect or Shutdown gets there first; later calls return false.
            if (s.Closed)
                return false;
            s.Closed = true;
            m_sessions.Remove(s.ID);
        }
        s.Transport.Close();
        OnClosed(s.ID);
        if (lost)
            ConnectionLost?.Invoke(s.ID);
        return true;
    }

    private void TimerLoop()
    {
        while (!m_shutdown)
        {
            // The 50 ms tick bounds how late a keep-alive or idle check fires.
            Thread.Sleep(50);
            List<Ocp1Session> all;
            lock (m_sessions)
                all = new List<Ocp1Session>(m_sessions.Values);
            long now = Now;
            foreach (Ocp1Session s in all)
            {
                uint hb = s.HeartbeatMilliseconds;
                // Heartbeat 0 turns off both keep-alives and the idle timeout.
                if (hb == 0)
                    continue;
                // Three silent periods count as lost: with hb 10000, 30 s without any received PDU
                // closes the session and raises ConnectionLost.
                if (now - s.LastReceived >= 3L * hb)
                    Close(s, true);
                else if (s.Initiator && now - s.LastSent >= hb)
                    s.Send(Ocp1Pdu.KeepAlive(hb));
            }
        }
    }

    private static void Start(string name, ThreadStart body)
    {
        // Background threads do not keep the process alive.
        new Thread(body) { IsBackground = true, Name = name }.Start();
    }
}
