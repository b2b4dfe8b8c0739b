using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Ixdalin.Windows.Native
{
    /// <summary>
    /// Finds IPv4 subnets that no local interface or route uses (the routes reachable through
    /// .NET are the interfaces' own networks and their gateways), and puts an address on an
    /// interface and takes it off again.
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

        /// <summary>
        /// Puts the address with its mask on the interface with that index (IP helper API
        /// AddIPAddress); context identifies it for DeleteIPAddress.
        /// </summary>
        /// <exception cref="Win32Exception">The IP helper API refused the address</exception>
        /// <exception cref="IOException">The ip command refused the address</exception>
        public static void AddIPAddress(IPAddress address, IPAddress mask, int interfaceIndex, out uint context)
        {
            context = 0;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                int error = AddIPAddress(BitConverter.ToUInt32(address.GetAddressBytes(), 0), BitConverter.ToUInt32(mask.GetAddressBytes(), 0), interfaceIndex, out context, out _);
                if (error != 0)
                {
                    throw new Win32Exception(error);
                }
            }
            else
            {
                Ip("add", address, mask, interfaceIndex);
            }
        }

        /// <summary>
        /// Takes an address that AddIPAddress put on the interface off it again.
        /// </summary>
        public static void DeleteIPAddress(IPAddress address, IPAddress mask, int interfaceIndex, uint context)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                DeleteIPAddress(context);
            }
            else
            {
                Ip("del", address, mask, interfaceIndex);
            }
        }

        [DllImport("iphlpapi.dll", EntryPoint = "AddIPAddress"), DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int AddIPAddress(uint address, uint mask, int interfaceIndex, out uint context, out uint instance);

        [DllImport("iphlpapi.dll", EntryPoint = "DeleteIPAddress"), DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int DeleteIPAddress(uint context);

        /// <summary>
        /// Where the IP helper API is absent (Mono on Linux): ip address add/del ADDRESS/PREFIX dev NAME.
        /// </summary>
        private static void Ip(string command, IPAddress address, IPAddress mask, int interfaceIndex)
        {
            string name = null;
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.Supports(NetworkInterfaceComponent.IPv4) && nic.GetIPProperties().GetIPv4Properties().Index == interfaceIndex)
                {
                    name = nic.Name;
                }
            }
            var start = new ProcessStartInfo("ip", string.Format("address {0} {1}/{2} dev {3}", command, address, PrefixLength(mask), name ?? interfaceIndex.ToString()))
                { UseShellExecute = false, RedirectStandardError = true };
            using (Process ip = Process.Start(start))
            {
                string error = ip.StandardError.ReadToEnd();
                ip.WaitForExit();
                if (ip.ExitCode != 0)
                {
                    throw new IOException(error.Trim());
                }
            }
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
