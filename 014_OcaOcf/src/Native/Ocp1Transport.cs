using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tls;
using Org.BouncyCastle.Tls.Crypto.Impl.BC;

/// <summary>Carries whole OCP.1 PDUs for one session: a TCP or TLS stream, or UDP datagrams.</summary>
internal abstract class Ocp1Transport
{
    /// <summary>Blocks for the next PDU; null once the transport is closed.</summary>
    internal abstract byte[] Receive(uint maxPduSize);
    internal abstract void Send(byte[] pdu);
    internal abstract void Close();
    /// <summary>The peer's address (null when the socket is gone).</summary>
    internal abstract IPEndPoint RemoteEndPoint { get; }

    protected static IPEndPoint RemoteOf(Socket socket)
    {
        try { return socket.RemoteEndPoint as IPEndPoint; }
        catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { return null; }
    }
}

internal sealed class Ocp1StreamTransport : Ocp1Transport
{
    private readonly Socket m_socket;
    private readonly Stream m_stream;

    internal Ocp1StreamTransport(Socket socket, Stream stream)
    {
        m_socket = socket;
        m_stream = stream;
    }

    internal static Ocp1StreamTransport Tcp(Socket socket)
    {
        socket.NoDelay = true;
        return new Ocp1StreamTransport(socket, new NetworkStream(socket, false));
    }

    /// <summary>TLS with a pre-shared key as the client.</summary>
    internal static Ocp1StreamTransport TlsPskClient(Socket socket, string identity, byte[] psk)
    {
        var protocol = new TlsClientProtocol(new NetworkStream(socket, false));
        // A peer that does not answer the handshake (no TLS on that port) fails the connect instead of holding it.
        socket.ReceiveTimeout = 10000;
        protocol.Connect(new PskTlsClient(new BcTlsCrypto(new SecureRandom()), new BasicTlsPskIdentity(identity, psk)));
        socket.ReceiveTimeout = 0;
        return new Ocp1StreamTransport(socket, protocol.Stream);
    }

    /// <summary>TLS with a pre-shared key as the server; the key comes from lookup(identity).</summary>
    internal static Ocp1StreamTransport TlsPskServer(Socket socket, Func<string, byte[]> lookup)
    {
        var protocol = new TlsServerProtocol(new NetworkStream(socket, false));
        protocol.Accept(new PskTlsServer(new BcTlsCrypto(new SecureRandom()), new PskLookup(lookup)));
        return new Ocp1StreamTransport(socket, protocol.Stream);
    }

    internal override byte[] Receive(uint maxPduSize)
    {
        try
        {
            return Ocp1Pdu.ReadPdu(m_stream, maxPduSize);
        }
        catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is TlsException || e is InvalidDataException)
        {
            return null;
        }
    }

    internal override void Send(byte[] pdu)
    {
        m_stream.Write(pdu, 0, pdu.Length);
        m_stream.Flush();
    }

    internal override IPEndPoint RemoteEndPoint
    {
        get { return RemoteOf(m_socket); }
    }

    internal override void Close()
    {
        try { m_socket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
        try { m_stream.Dispose(); } catch (Exception) { }
        m_socket.Close();
    }

    private sealed class PskLookup : TlsPskIdentityManager
    {
        private readonly Func<string, byte[]> m_lookup;

        internal PskLookup(Func<string, byte[]> lookup)
        {
            m_lookup = lookup;
        }

        public byte[] GetHint()
        {
            return null;
        }

        /// <summary>A copy of the looked-up key: the handshake wipes the array it gets, and the lookup hands out its stored key.</summary>
        public byte[] GetPsk(byte[] identity)
        {
            return (byte[])m_lookup(Encoding.UTF8.GetString(identity))?.Clone();
        }
    }
}

/// <summary>One UDP peer: a connected client socket, or a peer of a listening socket fed by the listener.</summary>
internal sealed class Ocp1UdpTransport : Ocp1Transport
{
    private readonly Socket m_socket;
    private readonly EndPoint m_remote;
    private readonly BlockingCollection<byte[]> m_inbox;
    private readonly Action m_onClose;

    /// <summary>Client side: owns a socket connected to the device.</summary>
    internal Ocp1UdpTransport(Socket connected)
    {
        m_socket = connected;
    }

    /// <summary>Device side: shares the listening socket; Deliver hands it the peer's datagrams.</summary>
    internal Ocp1UdpTransport(Socket shared, EndPoint remote, Action onClose)
    {
        m_socket = shared;
        m_remote = remote;
        m_inbox = new BlockingCollection<byte[]>();
        m_onClose = onClose;
    }

    internal void Deliver(byte[] pdu)
    {
        try { m_inbox.Add(pdu); } catch (InvalidOperationException) { }
    }

    internal override byte[] Receive(uint maxPduSize)
    {
        if (m_inbox != null)
        {
            byte[] pdu;
            return m_inbox.TryTake(out pdu, -1) ? pdu : null;
        }
        byte[] buffer = new byte[65536];
        while (true)
        {
            try
            {
                int n = m_socket.Receive(buffer);
                byte[] pdu = new byte[n];
                Buffer.BlockCopy(buffer, 0, pdu, 0, n);
                return pdu;
            }
            catch (SocketException e) when (e.SocketErrorCode == SocketError.ConnectionReset)
            {
                // An ICMP port-unreachable from an earlier send; the keep-alive decides about the session.
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                return null;
            }
        }
    }

    internal override void Send(byte[] pdu)
    {
        if (m_remote != null)
            m_socket.SendTo(pdu, m_remote);
        else
            m_socket.Send(pdu);
    }

    internal override IPEndPoint RemoteEndPoint
    {
        get { return (m_remote as IPEndPoint) ?? RemoteOf(m_socket); }
    }

    internal override void Close()
    {
        if (m_inbox != null)
        {
            m_inbox.CompleteAdding();
            m_onClose?.Invoke();
        }
        else
        {
            m_socket.Close();
        }
    }
}
