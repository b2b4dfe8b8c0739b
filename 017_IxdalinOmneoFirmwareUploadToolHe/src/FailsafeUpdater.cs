using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Ixdalin.Omneo.Helpers.Bootp;
using Ixdalin.Omneo.Helpers.Tftp;
using Ixdalin.Omneo.Interfaces;
using Ixdalin.Windows.Native;
using Oca.HostInterface.Interfaces;

namespace Ixdalin.Omneo.FirmwareUploadTool.Helpers
{
    /// <summary>
    /// Serves devices in fail-safe mode: a BOOTP server on the first address of the free subnet
    /// leases them an address and names the boot file, a TFTP server on the same address hands
    /// out the *.img files of the fail-safe directories (by their path below the directory).
    /// The updater puts that address on the chosen interface while it serves and takes it off
    /// in Shutdown; the devices it leases addresses in the subnet reach the tool through it.
    /// </summary>
    public class FailsafeUpdater : IFailsafeUpdater
    {
        private const int LEASE_TIME = 600;   // seconds
        private const int TFTP_HANDLERS = 4;

        private readonly IPAddress m_serverAddress;
        private readonly IPAddress m_mask;
        /// <summary>The interface the server address was put on, and its IP helper context; -1 while it is on none.</summary>
        private int m_interfaceIndex = -1;
        private uint m_addressContext;
        private readonly HashSet<string> m_devices = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private BootpServer m_bootpServer;
        private TftpServer m_tftpServer;

        public FailsafeUpdater(IPAddress subnet, IPAddress mask)
        {
            byte[] address = subnet.GetAddressBytes();
            byte[] maskBytes = mask.GetAddressBytes();
            for (int i = 0; i < address.Length; i++)
            {
                address[i] &= maskBytes[i];
            }
            address[3] |= 1;
            m_serverAddress = new IPAddress(address);
            m_mask = mask;
        }

        public bool Initialize(int networkInterfaceIndex, ICollection<string> failsafeDirectories, bool flag)
        {
            Shutdown();
            try
            {
                IPRoutingTableHelper.AddIPAddress(m_serverAddress, m_mask, networkInterfaceIndex, out m_addressContext);
                m_interfaceIndex = networkInterfaceIndex;
                m_tftpServer = new TftpServer(m_serverAddress);
                foreach (string directory in failsafeDirectories ?? new string[0])
                {
                    if (!Directory.Exists(directory))
                    {
                        continue;
                    }
                    string root = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    foreach (string file in Directory.GetFiles(directory, "*.img", SearchOption.AllDirectories))
                    {
                        m_tftpServer.AddData(Path.GetFullPath(file).Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/'), File.ReadAllBytes(file));
                    }
                }
                m_tftpServer.Initialize(TFTP_HANDLERS);
                m_bootpServer = new BootpServer(LEASE_TIME, m_serverAddress);
                m_bootpServer.BootRequest += (s, e) => OcfHostInterface.LogInfo("Fail-safe boot request from {0}: {1}", e.PhysicalAddress, e.AssignedAddress);
                m_bootpServer.Initialize();
                OcfHostInterface.LogInfo("Fail-safe service on {0} (interface {1})", m_serverAddress, networkInterfaceIndex);
                return true;
            }
            catch (Exception ex) when (ex is SocketException || ex is IOException || ex is UnauthorizedAccessException || ex is Win32Exception)
            {
                OcfHostInterface.LogWarning("Fail-safe service on {0} not started: {1}", m_serverAddress, ex.Message);
                Shutdown();
                return false;
            }
        }

        public void AddFailsafeDevice(string hostName)
        {
            lock (m_devices)
            {
                if (m_devices.Add(hostName))
                {
                    OcfHostInterface.LogInfo("Fail-safe device {0}", hostName);
                }
            }
        }

        public void Shutdown()
        {
            m_bootpServer?.Dispose();
            m_bootpServer = null;
            m_tftpServer?.Dispose();
            m_tftpServer = null;
            if (m_interfaceIndex >= 0)
            {
                try
                {
                    IPRoutingTableHelper.DeleteIPAddress(m_serverAddress, m_mask, m_interfaceIndex, m_addressContext);
                }
                catch (Exception ex) when (ex is IOException || ex is Win32Exception)
                {
                    OcfHostInterface.LogWarning("Fail-safe address {0} not removed: {1}", m_serverAddress, ex.Message);
                }
                m_interfaceIndex = -1;
            }
        }
    }
}
