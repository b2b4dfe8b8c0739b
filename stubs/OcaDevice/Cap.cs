// Stand-in device: the CAP OCP side of a device started with --cap, hosted by the stack's own
// Ixdalin.CAP.OCP.OcpDevice and announced as _ocp._tcp; CAP module images are pulled over TFTP.
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Ixdalin.CAP.OCP;
using Ixdalin.CAP.OCP.Data;

namespace OcaDevice
{
    internal sealed partial class Device
    {
        private OcpDevice m_cap;
        private Mdns.MdnsRegistration m_capRegistration;

        /// <summary>A CAP device: device, firmware and subscription manager of CAP OCP instead of OCA.</summary>
        internal void StartCap()
        {
            ulong serial;
            m_cap = new OcpDevice
            {
                SerialNumber = ulong.TryParse(m_o.Serial, out serial) ? serial : 0,
                ModelID = m_o.ModelId,
                MacAddress = m_o.Mac,
                IPAddress = m_o.Address.ToString(),
                NodeName = m_o.Name,
                Role = m_o.Role,
                UserInventoryCode = m_o.Inventory,
                FetchFile = (server, file) =>
                {
                    Print("CAP module update: pulling {0} from {1}", file, server);
                    try { return Tftp.Get(server, file, null); }
                    catch (Exception e) when (e is IOException || e is SocketException)
                    {
                        Print("CAP module update failed: {0}", e.Message);
                        return null;
                    }
                },
                ApplyImage = (file, image) =>
                {
                    // The tool names the images after their module: FPGA... and MB... (MicroBlaze).
                    ushort component = (ushort)(file.StartsWith("MB", StringComparison.OrdinalIgnoreCase) ? OcpComponent.MicroBlaze : OcpComponent.FPGA);
                    Print("CAP module update: {0}: {1} bytes, CRC {2:X8}", file, image.Length, Crc32(image));
                    // Programming takes a while, as in the OCA passive update; the tool polls the Updating state every half second.
                    System.Threading.Thread.Sleep(1000);
                    Take(component, image);
                    AddCapVersions();
                    return true;
                }
            };
            AddCapVersions();
            // With --psk only TLS-PSK, on the port above the announced one: there the tool makes a secure CAP connection.
            ushort port = m_o.PskLookup == null ? m_cap.Listen(m_o.Address, m_o.Port, false, null)
                                                : (ushort)(m_cap.Listen(m_o.Address, m_o.Port == 0 ? (ushort)0 : (ushort)(m_o.Port + 1), true, m_o.PskLookup) - 1);
            m_capRegistration = m_mdns.Register(m_o.InterfaceIndex, m_o.Name, "_ocp._tcp", port, null, null, m_o.Name);
            Print("{0} up: CAP OCP on {1}:{2}{3} (_ocp._tcp)", m_o.Name, m_o.Address, port, m_o.PskLookup != null ? " announced, TLS-PSK on " + (port + 1) : string.Empty);
        }

        /// <summary>The CAP firmware manager reports the CAP components (16 and up) of the device's versions.</summary>
        private void AddCapVersions()
        {
            var versions = (System.Collections.IList)Stack.Get(m_cap, "m_versions");
            lock (versions)
                versions.Clear();
            lock (m_o.Versions)
                foreach (var v in m_o.Versions.Where(v => Enum.IsDefined(typeof(OcpComponent), v.Key)))
                    m_cap.AddComponentVersion((OcpComponent)v.Key, v.Value[0], v.Value[1], v.Value[2]);
        }
    }
}
