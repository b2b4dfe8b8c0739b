using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Ixdalin.Windows.Native
{
    /// <summary>
    /// Finds IPv4 subnets that no local interface or route uses (the routes reachable through
    /// .NET are the interfaces' own networks and their gateways).
    /// </summary>
    public static class IPRoutingTableHelper
    {
        /// <summary>
        /// Picks the first /24 of 192.168/16, then 172.16/12, then 10/8 that overlaps none of the
        /// local networks, the gateways or the local address.
        /// </summary>
        /// <returns>False when every candidate is in use</returns>
        public static bool GetFreeIPv4PrivateSubnet(IPAddress localAddress, out IPAddress subnet, out IPAddress mask)
        {
            // Each used network as (address, prefix length).
            var used = new List<KeyValuePair<uint, int>> { new KeyValuePair<uint, int>(ToUInt32(localAddress), 32) };
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                IPInterfaceProperties properties = nic.GetIPProperties();
                foreach (UnicastIPAddressInformation unicast in properties.UnicastAddresses)
                {
                    if (unicast.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        used.Add(new KeyValuePair<uint, int>(ToUInt32(unicast.Address), PrefixLength(unicast.IPv4Mask)));
                    }
                }
                foreach (GatewayIPAddressInformation gateway in properties.GatewayAddresses)
                {
                    if (gateway.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        used.Add(new KeyValuePair<uint, int>(ToUInt32(gateway.Address), 32));
                    }
                }
            }

            var candidates = new List<uint>();
            for (uint i = 0; i < 256; i++) candidates.Add(0xC0A80000u | (i << 8));
            for (uint i = 0; i < 16 * 256; i++) candidates.Add(0xAC100000u | (i << 8));
            for (uint i = 0; i < 256 * 256; i++) candidates.Add(0x0A000000u | (i << 8));

            foreach (uint candidate in candidates)
            {
                bool free = true;
                foreach (var network in used)
                {
                    int prefix = network.Value < 24 ? network.Value : 24;
                    uint prefixMask = prefix == 0 ? 0 : 0xFFFFFFFFu << (32 - prefix);
                    if ((network.Key & prefixMask) == (candidate & prefixMask))
                    {
                        free = false;
                        break;
                    }
                }
                if (free)
                {
                    subnet = FromUInt32(candidate);
                    mask = FromUInt32(0xFFFFFF00u);
                    return true;
                }
            }

            subnet = null;
            mask = null;
            return false;
        }

        private static uint ToUInt32(IPAddress address)
        {
            byte[] b = address.GetAddressBytes();
            return (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]);
        }

        private static IPAddress FromUInt32(uint value)
        {
            return new IPAddress(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
        }

        private static int PrefixLength(IPAddress mask)
        {
            int length = 0;
            for (uint m = mask == null ? 0xFFFFFFFFu : ToUInt32(mask); (m & 0x80000000u) != 0; m <<= 1)
            {
                length++;
            }
            return length;
        }
    }
}
