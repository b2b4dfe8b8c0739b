// Stand-in device: an OMNEO device hosted with the stack's own device-side classes (director, root block,
// device/firmware/network managers, network, serial-number agent), announced as _oca._tcp over mDNS
// (_ocasec._tcp with --psk, when it speaks TLS-PSK only).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Oca.Occ.DataTypes.Framework;

namespace OcaDevice
{
    internal sealed partial class Device
    {
        private const ushort Operational = 1, Updating = 0x10;
        private readonly Options m_o;
        private readonly Mdns.MdnsResponder m_mdns = new Mdns.MdnsResponder();
        private readonly object m_lock = new object();
        private Mdns.MdnsRegistration m_registration;
        private object m_director, m_engine, m_deviceManager, m_firmwareManager;
        private ushort m_port;
        private byte m_resetCause;
        private volatile bool m_running;

        internal Device(Options options)
        {
            m_o = options;
            m_port = options.Port;
        }

        private static void Print(string format, params object[] args)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + string.Format(format, args));
        }

        /// <summary>Builds the device's objects, listens for OCP.1 on TCP and registers _oca._tcp.</summary>
        internal void Start()
        {
            lock (m_lock)
            {
                m_director = Stack.New("OcaDirectorModel");
                m_engine = Stack.Get(m_director, "CommandHandlerController");
                object device = Stack.Call(Stack.T("OcaDeviceObjects"), "Of", m_director);
                object rootBlock = Stack.Get(device, "RootBlock");

                ulong guid = (ulong)m_o.ManufacturerCode << 32 | m_o.ModelId;
                m_deviceManager = Stack.New("OcaDeviceManagerModel", guid, m_o.Name);
                Property(m_deviceManager, "SerialNumber", Enc.Str(m_o.Serial));
                Property(m_deviceManager, "ModelDescription", Enc.Str(m_o.Manufacturer).Concat(Enc.Str(m_o.Model)).Concat(Enc.Str(m_o.Label ?? FirmwareLabel())).ToArray());
                Property(m_deviceManager, "ResetCause", new[] { m_resetCause });
                Property(m_deviceManager, "DeviceRole", Enc.Str(m_o.Role));
                Property(m_deviceManager, "UserInventoryCode", Enc.Str(m_o.Inventory));
                Host(rootBlock, m_deviceManager);

                Stack.Call(Stack.T("OmneoMethodIDs"), "Ensure");
                m_firmwareManager = Stack.New("OcaFirmwareManagerModel");
                Stack.Set(m_firmwareManager, "Lockable", true);
                Stack.Set(m_firmwareManager, "ClassID", ((ushort[])Stack.Get(Stack.T("OmneoMethodIDs"), "FirmwareManagerClassID")).Clone());
                Stack.Set(m_firmwareManager, "VerifyImage", (Func<ushort, byte[], byte[], byte>)VerifyImage);
                Stack.Set(m_firmwareManager, "PassiveUpdate", (Func<ushort, byte[], string, byte>)PassiveUpdate);
                Stack.Set(m_firmwareManager, "UpdateProcess", (Func<bool, byte>)UpdateProcess);
                // While it takes an active image the device is Updating; after it, Operational again (as after a passive one).
                Stack.Set(m_firmwareManager, "ActiveUpdate", (Action<bool>)(begun => SetState(begun ? (ushort)(Operational | Updating) : Operational)));
                Host(rootBlock, m_firmwareManager);
                PublishVersions();
                // The OMNEO firmware manager adds GetOperatingSystemComponentVersion to OcaFirmwareManager.
                object objects = Stack.Get(m_director, "Objects");
                Stack.Call(objects, "Remove", 3u);
                Stack.Call(objects, "Add", 3u, Stack.Bind("Ocp1CommandFunc", this, "OmneoFirmwareManager"));

                object serialAgent = Stack.New("OmneoSerialNumberAgentModel");
                Stack.Set(serialAgent, "ONo", Stack.Call(device, "NewObjectNumber"));
                Stack.Set(serialAgent, "Role", "SerialNumberAgent");
                Stack.Call(serialAgent, "SetProperty", (ushort)3, (ushort)1, Enc.Str(m_o.Serial));
                Host(rootBlock, serialAgent);

                Host(rootBlock, Network((uint)Stack.Call(device, "NewObjectNumber")));

                Stack.Call(m_engine, "Initialize", 0u);
                Stack.On(m_engine, "ConnectionEstablished", (Action<ushort>)(s => Print("session {0} opened", s)));
                Stack.On(m_engine, "ConnectionLost", (Action<ushort>)(s => Print("session {0} closed", s)));
                Stack.Set(m_engine, "PskLookup", m_o.PskLookup);
                m_port = (ushort)Stack.Call(m_engine, "ListenTcp", m_o.Address, m_port, m_o.PskLookup != null);
                if (m_o.PskLookup == null)
                    Stack.Call(m_engine, "ListenUdp", m_o.Address, m_port);
                m_running = true;
                object engine = m_engine;
                new Thread(() => { while (m_running && engine == m_engine) Stack.Call(engine, "Run", 50); }) { IsBackground = true, Name = "DeviceRun" }.Start();
                string type = m_o.PskLookup != null ? Oca.Ocp1.Ocp1Network.SecureRegistrationType : Oca.Ocp1.Ocp1Network.InsecureRegistrationType;
                m_registration = m_mdns.Register(m_o.InterfaceIndex, m_o.Name, type, m_port, null, null, m_o.Name);
                Print("{0} up: OCA on {1}:{2}, {3} ({4} on interface {5})", m_o.Name, m_o.Address, m_port, m_o.PskLookup != null ? "tcp with TLS-PSK" : "tcp and udp", type, m_o.Interface);
            }
        }

        /// <summary>A device in fail-safe mode: no OCA, it announces itself as _ixlato-safe._udp and asks for its boot image (Failsafe.cs).</summary>
        internal void StartFailsafe()
        {
            m_registration = m_mdns.Register(m_o.InterfaceIndex, m_o.Name, "_ixlato-safe._udp", m_o.Port, null, null, m_o.Name);
            Print("{0} up: fail-safe mode (_ixlato-safe._udp on interface {1})", m_o.Name, m_o.Interface);
            StartBoot();
        }

        /// <summary>Drops every session and withdraws the registration.</summary>
        internal void Stop()
        {
            lock (m_lock)
            {
                m_running = false;
                m_registration?.Dispose();
                m_registration = null;
                if (m_engine != null)
                    Stack.Call(m_engine, "Shutdown");
                m_capRegistration?.Dispose();
                m_cap?.Dispose();
                StopBoot();
                Print("{0} down", m_o.Name);
            }
        }

        /// <summary>A restart: down, some time away, up again with the given reset cause.</summary>
        internal void Restart(byte resetCause, int awayMilliseconds, Action whileAway = null)
        {
            Stop();
            m_resetCause = resetCause;
            Thread.Sleep(awayMilliseconds);
            whileAway?.Invoke();
            Start();
        }

        private void Host(object rootBlock, object model)
        {
            if (!(bool)Stack.Call(Stack.T("OcaDeviceObjects"), "Register", m_director, model))
                throw new InvalidOperationException("ONo " + Stack.Get(model, "ONo") + " taken");
            Stack.Call(rootBlock, "AddMember", model);
        }

        private static void Property(object model, string name, byte[] value)
        {
            Stack.Call(model, "SetProperty", name, value);
        }

        private void SetState(ushort state)
        {
            Stack.Call(m_deviceManager, "SetState", false, state);
        }

        /// <summary>The OCP network (OcaNetwork) whose system interface carries the device's IP and MAC address.</summary>
        private object Network(uint oNo)
        {
            object fields = Stack.New("Ocp1NetworkSystemInterfaceIDModel");
            Stack.Set(fields, "InterfaceIndex", (uint)m_o.InterfaceIndex);
            Stack.Set(fields, "LinkUp", true);
            Stack.Set(fields, "IpAddress", m_o.Address.ToString());
            Stack.Set(fields, "MacAddress", m_o.Mac);
            object address = Stack.New("Ocp1NetworkAddressModel");
            Stack.Set(address, "DestHostOrIPAddress", m_o.Address.ToString());
            object networkAddress = Stack.New("OcaNetworkAddressModel");
            Stack.Set(networkAddress, "Value", Stack.Call(address, "Encode"));
            object systemInterface = Stack.New("OcaNetworkSystemInterfaceIDModel");
            Stack.Set(systemInterface, "SystemInterfaceHandle", Stack.Call(fields, "Encode"));
            Stack.Set(systemInterface, "MyNetworkAddress", networkAddress);
            Array interfaces = Array.CreateInstance(systemInterface.GetType(), 1);
            interfaces.SetValue(systemInterface, 0);
            object network = Stack.New("OcaNetworkModel", (byte)1, null, (byte)1, (byte)0, interfaces);
            Stack.Set(network, "ONo", oNo);
            Stack.Set(network, "Role", "OcpNetwork");
            return network;
        }

        /// <summary>Without --label the model description's version is the firmware's current version.</summary>
        private string FirmwareLabel()
        {
            uint[] v;
            lock (m_o.Versions)
                return m_o.Versions.TryGetValue(1, out v) ? string.Join(".", v) : string.Empty;
        }

        private void PublishVersions()
        {
            var d = new List<byte>();
            lock (m_o.Versions)
            {
                d.AddRange(Enc.U16((ushort)m_o.Versions.Count));
                foreach (KeyValuePair<ushort, uint[]> v in m_o.Versions)
                    d.AddRange(Enc.U32(v.Value[0]).Concat(Enc.U32(v.Value[1])).Concat(Enc.U32(v.Value[2])).Concat(Enc.U16(v.Key)));
            }
            Property(m_firmwareManager, "ComponentVersions", d.ToArray());
        }

        /// <summary>ONo 3: the stack's firmware manager, plus the OMNEO method GetOperatingSystemComponentVersion(name) -> version.</summary>
        private byte OmneoFirmwareManager(ushort session, uint oNo, ushort level, ushort index, byte count, byte[] parameters, out byte resultCount, out byte[] result)
        {
            object[] id = { "OmneoFirmwareManager", "GetOperatingSystemComponentVersion", (ushort)0, (ushort)0 };
            Stack.Call(Stack.T("OcaMethodIDs"), "Get", id);
            if (level == (ushort)id[2] && index == (ushort)id[3])
            {
                int p = 0;
                string package = Enc.ReadStr(parameters, ref p);
                string version;
                lock (m_o.Packages)
                    m_o.Packages.TryGetValue(package, out version);
                Print("GetOperatingSystemComponentVersion({0}) = '{1}'", package, version ?? string.Empty);
                resultCount = 1;
                result = Enc.Str(version ?? string.Empty);
                return (byte)OcaStatus.OK;
            }
            object[] call = { session, oNo, level, index, count, parameters, (byte)0, null };
            byte status = (byte)Stack.Call(m_firmwareManager, "Execute", call);
            resultCount = (byte)call[6];
            result = (byte[])call[7];
            return status;
        }

        private byte UpdateProcess(bool start)
        {
            Print(start ? "update process started" : "update process ended");
            SetState(start ? (ushort)(Operational | Updating) : Operational);
            return (byte)OcaStatus.OK;
        }

        /// <summary>An active image is complete: its CRC-32 must match the verify data; then it is taken.</summary>
        private byte VerifyImage(ushort component, byte[] image, byte[] verifyData)
        {
            int p = 0;
            uint expected = verifyData.Length >= 4 ? Enc.ReadU32(verifyData, ref p) : 0;
            uint crc = Crc32(image);
            if (crc != expected)
            {
                Print("image for component {0}: {1} bytes, CRC {2:X8} does not match {3:X8}", component, image.Length, crc, expected);
                return (byte)OcaStatus.ProcessingFailed;
            }
            Print("image for component {0}: {1} bytes, CRC {2:X8} ok", component, image.Length, crc);
            Take(component, image);
            return (byte)OcaStatus.OK;
        }

        /// <summary>An image lands: an RPM package sets its package version; else the component takes its --after version.</summary>
        private void Take(ushort component, byte[] image)
        {
            string rpm = RpmNameVersion(image);
            if (rpm != null)
            {
                string[] parts = rpm.Split('-');
                int i = Array.FindIndex(parts, s => s.Length > 0 && char.IsDigit(s[0]));
                if (i > 0)
                {
                    string name = string.Join("-", parts.Take(i)), version = string.Join("-", parts.Skip(i));
                    lock (m_o.Packages)
                        m_o.Packages[name] = version;
                    Print("package {0} now at version {1}", name, version);
                }
                return;
            }
            uint[] after;
            if (m_o.After.TryGetValue(component, out after))
            {
                lock (m_o.Versions)
                    m_o.Versions[component] = after;
                if (m_firmwareManager != null)
                    PublishVersions();
                Print("component {0} now at version {1}", component, string.Join(".", after));
            }
        }

        /// <summary>The name-version-release field of an RPM lead (magic ED AB EE DB, name at 10, 66 bytes), else null.</summary>
        private static string RpmNameVersion(byte[] data)
        {
            if (data.Length <= 96 || data[0] != 0xED || data[1] != 0xAB || data[2] != 0xEE || data[3] != 0xDB)
                return null;
            return Encoding.UTF8.GetString(data, 10, 66).TrimEnd('\0');
        }

        internal static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }
    }
}
