// Stand-in device: the reset message (AES70-3: a UDP datagram holding the reset key set with
// OcaDeviceManager.SetResetKey) after which the device restarts.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Oca.Occ.DataTypes.Management;

namespace OcaDevice
{
    internal sealed partial class Device
    {
        internal void StartResetListener()
        {
            var socket = new UdpClient(new IPEndPoint(m_o.Address, m_o.ResetPort));
            Print("reset messages on udp {0}:{1}", m_o.Address, m_o.ResetPort);
            new Thread(() =>
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] message = socket.Receive(ref from);
                    byte[] key;
                    lock (m_lock)
                        key = (byte[])Stack.Get(m_deviceManager, "ResetKey");
                    if (key == null || !key.SequenceEqual(message))
                    {
                        Print("reset message from {0} ignored: {1}", from, key == null ? "no reset key set" : "wrong key");
                        continue;
                    }
                    Print("reset message from {0}: restarting", from);
                    Restart((byte)OcaResetCause.ExternalRequest, 2000);
                }
            }) { IsBackground = true, Name = "ResetListener" }.Start();
        }
    }
}
