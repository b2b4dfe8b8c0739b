using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Threading;
using System.Linq;
using Ixdalin.CAP.OCP;
using Ixdalin.CAP.OCP.IBonjourServices;
using Oca.Occ;
using Oca.Occ.ControlClasses.Workers.BlockMatrix;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.BlockMatrix;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Management;
using Oca.Occ.DataTypes.Network;
using Oca.Occ.Proxies;
using Oca.Occ.Proxies.Agents;
using Oca.Occ.Proxies.Managers;
using Oca.Occ.Proxies.Workers.BlockMatrix;
using Oca.Ocf.Interfaces;
using Oca.HostInterface.Interfaces;
using Ixdalin.CAP.OCP.Data;
using Ixdalin.CAP.OCP.Proxies;
using Ixdalin.Omneo.Helpers;
using Ixdalin.Omneo.HostInterface.Interfaces;
using Ixdalin.Omneo.DataTypes;
using Ocp1 = Oca.HostInterface.Interfaces;

using OmneoHostInterface = Ixdalin.Omneo.HostInterface.Interfaces.OmneoHostInterface;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// Forward the discovery to the host interface and provide device specific information
    /// </summary>
    public class DeviceInformation : BaseClass
    {
        /// <summary>
        /// This is the upper bound on devices queried at the same time. Each worker can block for
        /// several 5 second retry waits.
        /// </summary>
        private const int MAXCONNECTIONTHREADS = 50;
        private ManagedThreadPool m_threadPool;
        /// <summary>
        /// This is the base attempt count. ConnectToOcpDevice doubles it when the default PSK
        /// identity is used.
        /// </summary>
        private const int MAXGETDEVICEINFORETRYCOUNT = 3;
        private readonly IFirmwareUploadManager m_firmwareUploadManager;
        private bool m_bTerminating = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceInformation"/> class.
        /// </summary>
        /// <param name="firmwareUploadManager">The firmware upload manager. Must not be null.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when argument is null</exception>
        public DeviceInformation(IFirmwareUploadManager firmwareUploadManager)
        {
            // The manager is required because every connect, proxy and service browser lookup goes
            // through it.
            if (null == firmwareUploadManager)
            {
                throw new ArgumentNullException("firmwareUploadManager");
            }
            m_firmwareUploadManager = firmwareUploadManager;
        }

        /// <summary>
        /// Event fired when device information is received
        /// </summary>
        public event EventHandler<PhysicalDeviceDiscoveryEventArgs> DeviceInformationReceived = null;

        /// <summary>
        /// Initialize the device information
        /// </summary>
        public void Initialize()
        {
            // Clear any terminating flag
            m_bTerminating = false;

            // Initialize the threadpool
            m_threadPool = new ManagedThreadPool(MAXCONNECTIONTHREADS, 0);
        }

        /// <summary>
        /// Teardown the device information
        /// </summary>
        public void Teardown()
        {
            // Set the terminating flag
            m_bTerminating = true;
           
            // Terminate the connection threads
            if (null != m_threadPool)
            {
                // The terminating flag is set before the pool stops. Running workers then leave
                // their retry loops at the next check and skip their 5 second waits, instead of
                // starting new connects.
                m_threadPool.Terminate();
                m_threadPool.Dispose();
                m_threadPool = null;
            }
        }

        /// <summary> Requests the device information for a given device. </summary>
        /// <param name="deviceSpecific">A token to identify the device specific information.</param>
        /// <param name="deviceName">name of the Physical device in Ixlato Service "_safe._udp" Type</param>
        /// <param name="hostName">Name of the host.</param>
        /// <param name="hostIPAddress">The IP address of the device.</param>
        /// <param name="port">The port number the device is running on.</param>
        /// <param name="registrationType">Type of the registration.</param>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="useSecureConnection">Flag to indicate that a secure connection needs to be used for remote communication.</param>
        /// <param name="pskIdentity">IdT parameter to use when using secure communication with PSK security.</param>
        /// <param name="modelId">The model ID of the device.</param>
        /// <param name="serialNumber">The serial number of the device.</param>
        public void RequestDeviceInfo(string deviceSpecific, string deviceName, string hostName, string hostIPAddress, ushort port,
            string registrationType, string domainName, bool useSecureConnection, string pskIdentity, uint modelId, string serialNumber)
        {
            // Requests made before Initialize or after Teardown are dropped without any notice,
            // because the pool is null then.
            if (!m_bTerminating)
            {
                // The order of this array is a contract with GetDeviceInformation, which reads it
                // by index. The unboxing casts there need exactly ushort, bool and uint in slots
                // 4, 7 and 9, or they throw InvalidCastException on the pool thread.
                m_threadPool?.Execute(this.GetDeviceInformation, new object[] { deviceSpecific, deviceName, hostName, hostIPAddress, port, registrationType, domainName, useSecureConnection, pskIdentity, modelId, serialNumber });
            }
        }

        /// <summary>
        /// Start or end a firmware update process
        /// </summary>
        /// <param name="isStart">Is this a Start or End message</param>
        /// <param name="deviceSpecific">A token to identify the device specific information.</param>
        /// <param name="hostName">The host name</param>
        /// <param name="port">The port the device is listening on</param>
        /// <param name="registrationType">The registration type</param>
        /// <param name="domainName">The domain name</param>
        /// <param name="useSecureConnection">Is the connection secure</param>
        /// <param name="pskIdentity">The PSK identity to use if a secure connection</param>
        public bool SendOcaUpdateProcess(bool isStart, string deviceSpecific, string hostName, ushort port, string registrationType, string domainName, bool useSecureConnection, string pskIdentity)
        {
            // Empty counts as missing, so an empty host or registration type throws
            // ArgumentNullException rather than ArgumentException.
            if (string.IsNullOrEmpty(hostName))
                throw new ArgumentNullException("hostName");

            if (string.IsNullOrEmpty(registrationType))
                throw new ArgumentNullException("registrationType");

            OcaStatus status = OcaStatus.Failed;

            if (!m_bTerminating)
            {
                // Nothing is sent while tearing down, so the method then returns false without
                // ever opening a session.
                OcfHostInterface.LogInfo("[{0}] Send {1}UpdateProcess to {2} registrationType={3}", deviceSpecific, isStart ? "Start" : "End", hostName, registrationType);

                // Connect to the device
                OcaSessionID sid = ConnectToOcaDevice(deviceSpecific, hostName, port, useSecureConnection, registrationType, domainName, pskIdentity, MAXGETDEVICEINFORETRYCOUNT);

                // An invalid session means every connect retry failed. Status then stays Failed
                // and the caller gets false.
                if (OcaSessionID.Invalid != sid)
                {
                    using (OcaFirmwareManagerProxy firmwareManagerProxy = new OcaFirmwareManagerProxy(m_firmwareUploadManager.CommandHandlerController, sid))
                    {
                        if (isStart)
                        {
                            status = firmwareManagerProxy.StartUpdateProcess();
                        }
                        else
                        {
                            status = firmwareManagerProxy.EndUpdateProcess();
                        }
                        // The session is closed inside the using block, after the start or end
                        // status has been read, so the proxy is still alive while the session goes
                        // away.
                        m_firmwareUploadManager.CommandHandlerController?.Disconnect(sid);
                    }
                }
            }
            // Only an OK reply counts as success. Any other OCA status, a failed connect or a
            // terminating instance all give false.
            return status == OcaStatus.OK;
        }

        /// <summary> Gets the detailed physical device information for a given physical device. </summary>
        /// <param name="info">The call back contents in an array of objects.</param>
        private void GetDeviceInformation(object[] info)
        {
            if (!m_bTerminating)
            {
                string deviceSpecific = info[0] as string;
                string deviceName = info[1] as string;
                string hostName = info[2] as string;
                string ipAddress = info[3] as string;
                // Unboxing needs the exact boxed type, which RequestDeviceInfo supplies. Putting
                // an int in this slot would throw here.
                ushort port = (ushort)info[4];
                string registrationType = info[5] as string;
                string domainName = info[6] as string;
                bool useSecureConnection = (bool)info[7];
                string pskIdentity = info[8] as string;
                uint modelId = (uint)info[9];
                string serialNumber = info[10] as string;

                bool bIsIxdalinDeviceFound = true;
                PhysicalDevice pd = null;

                // Secure with OCA (OCA & OCA-SEC),
                if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(registrationType, StringComparison.OrdinalIgnoreCase) ||
                    FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(registrationType, StringComparison.OrdinalIgnoreCase))
                {
                    OcfHostInterface.LogInfo("[{0}] Get OCA device information for {1} {2} on {3} {4}", deviceSpecific, hostName, registrationType, ipAddress, port);

                    OcaSessionID sid = ConnectToOcaDevice(deviceSpecific, hostName, port, useSecureConnection, registrationType, domainName, pskIdentity, MAXGETDEVICEINFORETRYCOUNT);

                    if (OcaSessionID.Invalid != sid)
                    {
                        pd = GetOcaDeviceInformation(sid, deviceSpecific, hostName, port, registrationType, domainName, ipAddress, out bIsIxdalinDeviceFound);
                        m_firmwareUploadManager.CommandHandlerController?.Disconnect(sid);
                    }
                }
                // Secure with OCP
                else if ("_ocp._tcp.".Equals(registrationType, StringComparison.OrdinalIgnoreCase) ||
                    "_ocp-updt._tcp.".Equals(registrationType, StringComparison.OrdinalIgnoreCase))
                {
                    OcfHostInterface.LogInfo("[{0}] Get OCP device information for {1} {2} on {3} {4}", deviceSpecific, hostName, registrationType, ipAddress, port);

                    Ixdalin.CAP.OCP.Data.SessionID sid = ConnectToOcpDevice(deviceSpecific, hostName, port, useSecureConnection, registrationType, domainName, pskIdentity, MAXGETDEVICEINFORETRYCOUNT);

                    if (Ixdalin.CAP.OCP.Data.SessionID.INVALID != sid)
                    {
                       
                        // OCP port logic in bootloader mode 
                        // ----------+--------+---------+-----------+-----------+-------+-----------
                        // Name      | Proto  | Service | Stage     | Use       | Port  | New Port 
                        // ----------+--------+---------+-----------+-----------+-------+-----------
                        // OMNEO     | OCP    | OCPs    | Main App  | CAPProto  | 9470  |   
                        // OMNEO     | OCP    | OCPs    | Booloader | CAPProto  | 9470  |          
                        // OMNEO     | OCP    | OCPs    | Main App  | sCAPProto | 9470  |   
                        // OMNEO     | OCP    | OCPs    | Booloader | sCAPProto | 9470  | -> 9471
                        // OMNEO     | OCP    | OCPe    | Main App  | CAPProto  | 9471  | -> 9470
                        // OMNEO     | OCP    | OCPe    | Booloader | CAPProto  | 9471  | -> 9470   
                        // OMNEO     | OCP    | OCPe    | Main App  | sCAPProto | 9471  |  
                        // OMNEO     | OCP    | OCPe    | Booloader | sCAPProto | 9471  |   
                        // OMNEO     | OMNEO  | OMNEO   | Booloader | Omneo     | 9471  |   
                        // ----------+--------+---------+-----------+---------+-----------+-------+-----------
                        //
                        if (useSecureConnection == true)
                        {
                            // if with bonjour port, change to cap port from port discovered.
                            if (OcpConstants.INSECURE_CONNECTION_PORT == port || OcpConstants.SECURE_CONNECTION_PORT != port)
                            {
                                port++; // e.g. RMX-240 with 9470 to 9471
                            }
                        }
                        pd = GetOcpDeviceInformation(sid, deviceSpecific, hostName, port, registrationType, domainName);
                        OcpCommandHandlerController.Instance.Disconnect(sid);
                        OcfHostInterface.LogInfo("[{0}] Disconnect OCP device {1} {2} on {3} {4}", deviceSpecific, hostName, registrationType, ipAddress, port);
                    }
                }
                // Secure with Ixlato
                else if ("_ixlato-safe._udp.".Equals(registrationType, StringComparison.OrdinalIgnoreCase))
                {
                    // Ixlato devices are not contacted. The record is built from discovery data
                    // alone and is marked as Failed.
                    pd = GetPhysicalDeviceInformation(deviceSpecific, deviceName, hostName, ipAddress, modelId, port, registrationType, domainName, serialNumber, FirmwareUploadConnectionStatus.Failed);
                }
                // OMNEO proprietary update stack, no secure connection
                else if (FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT.Equals(registrationType, StringComparison.OrdinalIgnoreCase))
                {
                    OcfHostInterface.LogInfo("[{0}] Get CAP7 OMNEO device information for {1} {2} on {3} {4}", deviceSpecific, hostName, registrationType, ipAddress, port);
                    // This path also builds the record from discovery data without a session, but
                    // marks it as Connected. The helper then labels the firmware "Bootloader" for
                    // this registration type.
                    pd = GetPhysicalDeviceInformation(deviceSpecific, deviceName, hostName, ipAddress, modelId, port, registrationType, domainName, serialNumber, FirmwareUploadConnectionStatus.Connected);
                }
                else
                {
                    OcfHostInterface.LogWarning("[{0}] Unknown or unexpected registration type {1}", deviceSpecific, registrationType);
                }

                // Only a complete record raises the event. Failed connects, failed reads and
                // skipped devices stay silent toward listeners.
                if (null != pd)
                {
                    // Notify any subscriber that device information was received
                    DeviceInformationReceived?.Invoke(this, new PhysicalDeviceDiscoveryEventArgs(true, pd));
                }
            }
        }

        /// <summary> Connects to an OCP device with retries. </summary>
        /// <param name="deviceSpecific">A token to identify the device specific information.</param>
        /// <param name="hostName">Name of the host.</param>
        /// <param name="port">The port number that the device is running.</param>
        /// <param name="bSecure">Flag to indicate that a secure connection needs to be used for remote communication.</param>
        /// <param name="registrationType">Type of the registration to service browser.</param>
        /// <param name="domainName">Name of the domain to service browser.</param>
        /// <param name="pskIdentity">IdT parameter to use when using secure communication with PSK security.</param>
        /// <param name="retries">The number of times to check for device.</param>
        /// <returns>The session between caller and device.</returns>
        private Ixdalin.CAP.OCP.Data.SessionID ConnectToOcpDevice(string deviceSpecific, string hostName, ushort port, bool bSecure, string registrationType, string domainName, string pskIdentity, int retries)
        {
            Ixdalin.CAP.OCP.Data.SessionID sid = Ixdalin.CAP.OCP.Data.SessionID.INVALID;

            if (!m_bTerminating)
            {
                // This comparison throws if pskIdentity is null, so callers must always pass an
                // identity, even for clear connections.
                if (pskIdentity.Equals(OmneoHostInterface.DefaultPskIdentity, StringComparison.OrdinalIgnoreCase))
                {
                    // The device can have two PSK entries when in bootloader mode so repeat the normal amount of retries.
                    retries *= 2;
                }

                IServiceBrowser sb = null;

                if (null != m_firmwareUploadManager)
                {
                    sb = m_firmwareUploadManager.GetServiceBrowser(registrationType, domainName) as IServiceBrowser;
                }

                while ((Ixdalin.CAP.OCP.Data.SessionID.INVALID == sid) && (retries > 0) && !m_bTerminating)
                {
                    ushort usePort;
                    // The two known CAP ports are treated as one pair. Whichever of them was
                    // discovered, the secure flag alone picks the port to dial.
                    if ((OcpConstants.SECURE_CONNECTION_PORT == port) || (OcpConstants.INSECURE_CONNECTION_PORT == port))
                    {
                        usePort = bSecure ? OcpConstants.SECURE_CONNECTION_PORT : OcpConstants.INSECURE_CONNECTION_PORT;
                    }
                    else
                    {
                        // Any other port is taken as the clear port, with the secure port directly
                        // above it. A discovered port of 9470 is dialed as 9471 when secure and as
                        // 9470 when clear.
                        usePort = bSecure ? (ushort)(port + 1) : port; // e.g. CSA-30 share this same capPort of 9471 for both Clear and Secure
                    }

                    // With the default PSK identity the attempts alternate. An odd retry count
                    // uses "CAP-PSK" and an even one uses the default identity. For example, 3
                    // retries become 6: the attempt at 6 uses the default identity, the one at 5
                    // uses "CAP-PSK", the one at 4 the default again, and so on.
                    sid = OcpCommandHandlerController.Instance.Connect(hostName, usePort, bSecure,
                        (pskIdentity.Equals(OmneoHostInterface.DefaultPskIdentity, StringComparison.OrdinalIgnoreCase)) && ((retries % 2) == 1) ?
                            "CAP-PSK" : pskIdentity,
                        (0 == retries) ? sb : null);

                    if (Ixdalin.CAP.OCP.Data.SessionID.INVALID == sid)
                    {
                        retries--;

                        if (0 == retries)
                        {
                            OcfHostInterface.LogWarning("[{0}] Unable to connect to {1}, {2} retries left.", deviceSpecific, hostName, retries);
                        }
                        else
                        {
                            OcfHostInterface.LogInfo("[{0}] Unable to connect to {1}, {2} retries left.", deviceSpecific, hostName, retries);
                        }

                        if (retries > 0 && !m_bTerminating)
                        {
                            // If no PSK available, no reconnect attempt is done so no need to wait.
                            if (OmneoHostInterface.DefaultPskIdentity != pskIdentity || ((retries % 2) == 0))
                            {
                                Thread.Sleep(5000);
                            }
                        }
                    }
                }
            }

            return sid;
        }

        /// <summary> Gets the detailed OCP physical device information for a given physical device. </summary>
        /// <param name="sessionID">The OCP session ID.</param>
        /// <param name="deviceSpecific">A token to identify the device specific information.</param>
        /// <param name="hostName">Name of the host.</param>
        /// <param name="port">The port number the device is running on.</param>
        /// <param name="registrationType">Type of the registration.</param>
        /// <param name="domainName">Name of the domain.</param>
        /// <returns>And OmneoPhysicalDevice object if information is available. null elsewise.</returns>
        private PhysicalDevice GetOcpDeviceInformation(Ixdalin.CAP.OCP.Data.SessionID sessionID, string deviceSpecific, string hostName, ushort port, string registrationType, string domainName)
        {
            PhysicalDevice pd = null;

            if (!m_bTerminating)
            {
                if (Ixdalin.CAP.OCP.Data.SessionID.INVALID != sessionID)
                {
                    using (OcpDeviceManagerProxy deviceManagerProxy = new OcpDeviceManagerProxy(sessionID, false))
                    {
                        using (OcpFirmwareManagerProxy firmwareManagerProxy = new OcpFirmwareManagerProxy(sessionID, false))
                        {
                            OcpStatus rc = OcpStatus.Failed;
                            uint deviceModelID = 0;
                            UInt64 macAddress = 0;
                            string deviceName = null;
                            string userInventoryCode = null;
                            string roleName = null;
                            string ipAddress = null;
                            string serialNumber = string.Empty;
                            ReadOnlyCollection<OcpVersion> versions = null;
                            List<OcaVersion> items = null;
                            ulong ocpSerialNo;

                            rc = deviceManagerProxy.GetSerialNumber(out ocpSerialNo);
                            // The serial number is the first read. If it fails, every later step
                            // is skipped and the device is reported as failed.
                            if (rc == OcpStatus.OK)
                            {
                                // The 64-bit serial is shown as 16 upper-case hex digits with
                                // leading zeros. For example, 0x1C4488A2D1 becomes
                                // "0000001C4488A2D1".
                                serialNumber = string.Format(CultureInfo.InvariantCulture, "{0:X16}", ocpSerialNo);
                            }

                            if (rc == OcpStatus.OK)
                            {
                                rc = deviceManagerProxy.GetNodeName(out deviceName);
                            }

                            if (rc == OcpStatus.OK)
                            {
                                rc = deviceManagerProxy.GetUserInventoryCode(out userInventoryCode);
                            }

                            if (rc == OcpStatus.OK)
                            {
                                rc = deviceManagerProxy.GetRole(out roleName);
                            }

                            if (rc == OcpStatus.OK)
                            {
                                rc = deviceManagerProxy.GetModelID(out deviceModelID);
                            }

                            if (rc == OcpStatus.OK)
                            {
                                PhysicalAddress physicalAddress = PhysicalAddress.None;
                                rc = deviceManagerProxy.GetMACAddress(out physicalAddress);
                                macAddress = UploadHelpers.MACAddressByteArrayToUInt64(physicalAddress.GetAddressBytes());
                                // A failed MAC read does not stop the chain. The record then holds
                                // whatever value the conversion of the returned address gave.
                                if (rc != OcpStatus.OK)
                                {
                                    // We wont be able to distinguish between multiple Ixdalin devices of the same model, so just log this failure an move on with a bad MAC address
                                    OcfHostInterface.LogInfo("[{0}] DeviceInformation: Could not retrieve the MAC address of device {1}", deviceSpecific, hostName);
                                    rc = OcpStatus.OK;
                                }
                            }

                            if (rc == OcpStatus.OK)
                            {
                                Ixdalin.CAP.OCP.Data.OcpNetworkConfigurationEx ocpNetworkConfigurationEx;

                                rc = deviceManagerProxy.GetNetworkConfigurationEx(out ocpNetworkConfigurationEx);
                                ipAddress = ocpNetworkConfigurationEx.IPAddress;
                                // A failed network read is tolerated in the same way. The IP
                                // address then comes from the returned structure, which may be
                                // empty.
                                if (rc != OcpStatus.OK)
                                {
                                    OcfHostInterface.LogInfo("Could not retrieve the IP address of device {0}", hostName);
                                    rc = OcpStatus.OK;
                                }
                            }

                            if (rc == OcpStatus.OK)
                            {
                                // This is the last read that can fail the whole record. Component
                                // versions are required to build the device.
                                rc = firmwareManagerProxy.GetComponentVersions(out versions);
                            }

                            if (rc == OcpStatus.OK)
                            {
                                items = new List<OcaVersion>();

                                foreach (Ixdalin.CAP.OCP.Data.OcpVersion cmpVersion in versions)
                                {
                                    // The OCP component code is narrowed to 16 bits before it is
                                    // used as an OCA component. Codes above 65535 would be cut
                                    // off.
                                    OcaComponent cmp = (OcaComponent)(UInt16)(int)(cmpVersion.Component);
                                    OcaVersion version = new OcaVersion((OcaUint32)cmpVersion.Major, (OcaUint32)cmpVersion.Minor, (OcaUint32)cmpVersion.Build, cmp);
                                    items.Add(version);
                                }
                            }

                            if (rc == OcpStatus.OK)
                            {
                                OcfHostInterface.LogInfo("Successfully retrieved info for {0}{1}{2}:{3}", hostName, deviceName, registrationType, port);
                                pd = new PhysicalDevice(macAddress, deviceSpecific, hostName, port, deviceName, deviceModelID, serialNumber,
                                    string.Empty, ocpSerialNo, userInventoryCode, roleName, ipAddress, macAddress, registrationType,
                                    domainName, new ReadOnlyCollection<OcaVersion>(items), string.Empty, FirmwareUploadConnectionStatus.Connected);
                            }
                            else
                            {
                                OcfHostInterface.LogInfo("Failed to get items for {0}:{1} rc={2}", hostName, port, rc);

                                // A failed read asks the browser to reconfirm the service, so
                                // stale advertisements for this host can be dropped.
                                if (null != m_firmwareUploadManager)
                                {
                                    IServiceBrowser sb = m_firmwareUploadManager.GetServiceBrowser(registrationType, domainName) as IServiceBrowser;
                                    sb?.ReconfirmService(hostName, 0, domainName);
                                }
                            }
                        }
                    }
                }
            }
            return pd;
        }

        /// <summary> Connects to an OCA device with retries. </summary>
        /// <param name="deviceSpecific">A token to identify the device specific information.</param>
        /// <param name="hostName">Name of the host.</param>
        /// <param name="port">The port number that the device is running.</param>
        /// <param name="bSecure">Flag to indicate that a secure connection needs to be used for remote communication.</param>
        /// <param name="registrationType">Type of the registration from service browser.</param>
        /// <param name="domainName">Name of the domain from service browser.</param>
        /// <param name="pskIdentity">IdT parameter to use when using secure communication with PSK security.</param>
        /// <param name="retries">The number of times to check for device.</param>
        /// <returns>The session between caller and device.</returns>
        private OcaSessionID ConnectToOcaDevice(string deviceSpecific, string hostName, ushort port,
                                                bool bSecure, string registrationType, string domainName, string pskIdentity, int retries)
        {
            OcaSessionID sid = OcaSessionID.Invalid;

            if (!m_bTerminating)
            {
                if (null != m_firmwareUploadManager)
                {
                    Ocp1.Ocp1ServiceBrowser sb = m_firmwareUploadManager.GetServiceBrowser(registrationType, domainName) as Ocp1.Ocp1ServiceBrowser;
                    ushort usePort = port;

                    while ((OcaSessionID.Invalid == sid) && (retries > 0) && !m_bTerminating)
                    {
                        // Only the first label of a dotted host name goes to the connection, so
                        // "dev-1.local." is passed as "dev-1". A name without a dot is passed
                        // unchanged.
                        sid = m_firmwareUploadManager.Connect(hostName, usePort,
                                                              Ocp1.SocketNetworkProtocolType.Tcp,
                                                              sb,
                                                              hostName.Contains('.') ? hostName.Split('.')[0] : hostName, bSecure, pskIdentity);

                        if (OcaSessionID.Invalid == sid)
                        {
                            // Check for a port change (ie, in bootloader mode)
                            ushort detectedPort = m_firmwareUploadManager.GetDevicePort(hostName);
                            // A device that restarts in bootloader mode can advertise a new port.
                            // Every later retry uses the port the browser last reported, and a
                            // port of 0 means nothing is known.
                            if (0 != detectedPort && usePort != detectedPort)
                            {
                                OcfHostInterface.LogInfo("[{0}] Port change detected for device {1}:{2} to port {3}.", deviceSpecific, hostName, port, detectedPort);
                                usePort = detectedPort;
                            }

                            // Check also for a registration type change
                            string detectedRegType = m_firmwareUploadManager.GetDeviceRegistrationType(hostName);
                            // A changed registration type is only logged. The retry keeps the
                            // original type and its service browser.
                            if (!string.IsNullOrEmpty(detectedRegType))
                            {
                                if (!registrationType.Equals(detectedRegType, StringComparison.OrdinalIgnoreCase))
                                {
                                    OcfHostInterface.LogInfo("[{0}] Registration type change detected for device {1}:{2} from {3} to {4}. Continue anyway", deviceSpecific, hostName, usePort, registrationType, detectedRegType);
                                }
                            }

                            retries--;

                            OcfHostInterface.LogWarning("[{0}] Unable to connect to {1}:{2}, {3} retries left.", deviceSpecific, hostName, usePort, retries);

                            // There is no wait after the last failed attempt, so a call with 3
                            // retries blocks for at most about 10 seconds of sleep plus the
                            // connect times.
                            if (retries > 0 && !m_bTerminating)
                            {
                                Thread.Sleep(5000);
                            }
                        }
                    }
                }
                else
                {
                    // Without an upload manager no attempt is made and the invalid session is
                    // returned at once.
                    OcfHostInterface.LogError("[{0}] Unable to connect to {1}:{2}, no upload manager available", deviceSpecific, hostName, port);
                }
            }
            return sid;
        }

        /// <summary> Gets the detailed Physical device information for a given physical device.
        /// For use with Ixlato or Omneo</summary>
        /// <param name="deviceSpecific">A token to identify the device specific information.</param>
        /// <param name="deviceName">Name of the device.</param>
        /// <param name="hostName">Name of the host.</param>
        /// <param name="ipAddress">The IP address of the device.</param>
        /// <param name="modelID">decimal value, e.g. for RMX240: 179 = 0xB3</param>
        /// <param name="port">The port number the device is running on.</param>
        /// <param name="registrationType">Type of the registration.</param>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="serialNumber">hex value string, e.g. for RMX240: "001C44B356DD"</param>
        /// <param name="status">The connection status.</param>
        /// <returns>And Pkysical Device object if information is available. null elsewise.</returns>
        static private PhysicalDevice GetPhysicalDeviceInformation(string deviceSpecific, string deviceName, string hostName, string ipAddress, uint modelID, ushort port,
            string registrationType, string domainName, string serialNumber, FirmwareUploadConnectionStatus status)
        {
            // These two prefixes are the first three MAC bytes that get joined to the three bytes
            // from the host name.
            const string kIxlatoOui = "001C44";
            const string kIxlatoCaOui = "001DC1";
            string strMacPrefix = kIxlatoOui; // "001C44". For CAP2, will change to "001DC1".
            byte[] byteMacAddr = { 0x00, 0x1C, 0x44, 0x00, 0x00, 0x00 }; // for Mic/Spk, = S/N + 0x001C44000000 // AUD-MIC-C3
            string strSerialNumber = string.Empty; // Mic/Spk does not have serial number info in multicast response. So, need find from Host Name. e.g. "AUD-MIC-C3-88A2D1"

            UInt64 u64MacAddr, u64SerialNo;
            List<OcaVersion> listCompoVersion;
            OcaVersion fixedVersion;

            if (!string.IsNullOrEmpty(hostName))
            {
                string strDeviceName = UploadHelpers.GetDeviceNameFromHostName(hostName);
                if (!string.IsNullOrEmpty(strDeviceName) && strDeviceName.Contains("-"))
                {
                    // Devices named starting with "CAP2" use the second prefix for both the MAC
                    // and the serial string.
                    if (strDeviceName.StartsWith("CAP2", StringComparison.OrdinalIgnoreCase))
                    {
                        byteMacAddr = new byte[6] { 0x00, 0x1D, 0xC1, 0x00, 0x00, 0x00 };
                        strMacPrefix = kIxlatoCaOui; // "001DC1"
                    }
                    // The serial number is the text after the first dash of the device name. For
                    // example, "AUD-88A2D1" gives "88A2D1".
                    strSerialNumber = strDeviceName.Split('-')[1];
                    // Only a six-character part becomes the low three MAC bytes and the full
                    // serial. With "88A2D1" the MAC becomes 0x001C4488A2D1 and the serial
                    // "001C4488A2D1". Any other length keeps the raw part as the serial and leaves
                    // the MAC as the prefix with zeros.
                    if (6 == strSerialNumber.Length)
                    {
                        byte[] arrayBytes = UploadHelpers.HexStringToByteArray(strSerialNumber);
                        // If the hex text does not parse to three bytes, the MAC keeps zero low
                        // bytes, but the serial still gets the prefix.
                        if (null != arrayBytes && arrayBytes.Length == 3)
                        {
                            for (int i = 0 ; i < arrayBytes.Length ; i++)
                            {
                                byteMacAddr[i + 3] = arrayBytes[i];
                            }
                        }

                        strSerialNumber = strMacPrefix + strSerialNumber;
                    }
                }
            }

            u64MacAddr = UploadHelpers.MACAddressByteArrayToUInt64(byteMacAddr);

            // Ixlato: Mic/Spk does not have serial number info in multicast response. So, need find from Host Name. e.g. "AUD-MIC-C3-88A2D1"
            serialNumber = string.IsNullOrEmpty(serialNumber) ? strSerialNumber : serialNumber;
            u64SerialNo = UploadHelpers.GetLegacySerialNumberFromSerialNumber(serialNumber);

            listCompoVersion = new List<OcaVersion>();
            // No version is read from these devices. Every record gets the fixed version 9.99.9999
            // for component 0.
            fixedVersion = new OcaVersion((OcaUint32)9u, (OcaUint32)99u, (OcaUint32)9999u, 0);
            listCompoVersion.Add(fixedVersion);

            var firmwarelabel = string.Empty;
            // Exact, case-sensitive match here, unlike the case-insensitive dispatch in
            // GetDeviceInformation. A differently cased type gets no "Bootloader" label.
            if (registrationType == FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT)
            {
                firmwarelabel = "Bootloader";
            }

            // Construct a device information record
            return new PhysicalDevice(u64MacAddr, deviceSpecific, hostName, port, deviceName, modelID, serialNumber,
                string.Empty, u64SerialNo, string.Empty, firmwarelabel, ipAddress, u64MacAddr, registrationType,
                domainName, new ReadOnlyCollection<OcaVersion>(listCompoVersion), string.Empty, status);
        }

        /// <summary> Gets the detailed OCA physical device information for a given physical device. </summary>
        /// <param name="sessionID">The OCA session ID.</param>
        /// <param name="deviceSpecific">A token to identify the device specific information.</param>
        /// <param name="hostName">Name of the host.</param>
        /// <param name="port">The port number the device is running on.</param>
        /// <param name="registrationType">Type of the registration.</param>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="ipAddress">The IP address of the device.</param>
        /// <param name="bIxdalinDeviceDetected">Flag to indicate if the contacted device is a ixdalin device.</param>
        /// <returns>And OmneoPhysicalDevice object if information is available. null elsewise.</returns>
        private PhysicalDevice GetOcaDeviceInformation(OcaSessionID sessionID, string deviceSpecific, string hostName, ushort port, string registrationType, string domainName, string ipAddress, out bool bIxdalinDeviceDetected)
        {
            bIxdalinDeviceDetected = true;
            PhysicalDevice pd = null;
            // rc starts as Failed and only becomes OK through successful reads. This makes the
            // final check at the end return null whenever any required read failed.
            OcaStatus rc = OcaStatus.Failed;

            if (!m_bTerminating)
            {
                using (OcaDeviceManagerProxy deviceManagerProxy = new OcaDeviceManagerProxy(m_firmwareUploadManager.CommandHandlerController, sessionID))
                {
                    using (OcaNetworkManagerProxy networkManagerProxy = new OcaNetworkManagerProxy(m_firmwareUploadManager.CommandHandlerController, sessionID))
                    {
                        using (OcaFirmwareManagerProxy firmwareManagerProxy = new OcaFirmwareManagerProxy(m_firmwareUploadManager.CommandHandlerController, sessionID))
                        {
                            UInt64 macAddress = 0;
                            UInt32 deviceModelID = 0;
                            UInt64 serialNumber = 0;
                            OcaString retDeviceName = null;
                            OcaString retSerialNumber = null;
                            OcaString soundplaneSerialNumber = new OcaString(string.Empty);
                            OcaString retUserInventoryCode = null;
                            OcaString retUserRoleName = null;
                            ReadOnlyCollection<OcaONo> networkObjects = null;
                            ReadOnlyCollection<OcaVersion> versions = null;
                            OcaModelDescription retModelDesc = null;
                            string firmwareLabel = string.Empty;

                            OcaModelGUID modelGUID;
                            rc = deviceManagerProxy.GetModelGUID(out modelGUID);
                            if (rc == OcaStatus.OK)
                            {
                                // Check whether this device is a Ixdalin device
                                if (modelGUID.MfrCodeAsUInt32 == OmneoModel.OmneoManufacturerCode)
                                {
                                    deviceModelID = modelGUID.ModelCodeAsUInt32;
                                }
                                else
                                {
                                    // A device from another manufacturer fails the chain here. The
                                    // out flag tells the caller it was not a Ixdalin device.
                                    rc = OcaStatus.Failed;
                                    bIxdalinDeviceDetected = false;
                                    OcfHostInterface.LogWarning("[{0}] Device information could not be loaded, OCA device {1} does not match the Ixdalin manufacturer ID", deviceSpecific, hostName);
                                }
                            }

                            // Do not get name/serial/network etc for our own tool/browser/docent
                            if (!OmneoModel.CreateOmneoModelGUID(OmneoModel.FirmwareUploadToolModelId).Equals(modelGUID)
                                && !OmneoModel.CreateOmneoModelGUID(OmneoModel.OmneoBrowserModelId).Equals(modelGUID)
                                && !OmneoModel.CreateOmneoModelGUID(OmneoModel.DocentToolModelId).Equals(modelGUID))
                            {
                                if (rc == OcaStatus.OK)
                                {
                                    rc = deviceManagerProxy.GetDeviceName(out retDeviceName);
                                }

                                if (rc == OcaStatus.OK)
                                {
                                    rc = deviceManagerProxy.GetSerialNumber(out retSerialNumber);
                                    // This read throws if the device returned OK with no serial
                                    // string. The legacy 64-bit serial is derived from the text
                                    // form.
                                    serialNumber = UploadHelpers.GetLegacySerialNumberFromSerialNumber(retSerialNumber.Value);
                                }

                                if (rc == OcaStatus.OK)
                                {
                                    rc = deviceManagerProxy.GetUserInventoryCode(out retUserInventoryCode);
                                }

                                if (rc == OcaStatus.OK)
                                {
                                    rc = deviceManagerProxy.GetDeviceRole(out retUserRoleName);
                                }

                                if (rc == OcaStatus.OK)
                                {
                                    rc = networkManagerProxy.GetNetworks(out networkObjects);
                                }

                                if (rc == OcaStatus.OK)
                                {
                                    foreach (OcaONo oNo in networkObjects)
                                    {
                                        using (OcaNetworkProxy networkProxy = new OcaNetworkProxy(m_firmwareUploadManager.CommandHandlerController, sessionID, oNo))
                                        {
                                            OcaNetworkControlProtocol protocol;
                                            // The status of this call is not checked. A failed
                                            // read leaves protocol at its default value, and the
                                            // network is then passed over.
                                            networkProxy.GetControlProtocol(out protocol);
                                            if (OcaNetworkControlProtocol.Ocp == protocol)
                                            {
                                                ReadOnlyCollection<OcaNetworkSystemInterfaceID> ocpNetworks;

                                                rc = networkProxy.GetSystemInterfaces(out ocpNetworks);
                                                if (rc == OcaStatus.OK)
                                                {
                                                    foreach (OcaNetworkSystemInterfaceID si in ocpNetworks)
                                                    {
                                                        Oca.Ocp1.Ocp1NetworkSystemInterfaceID sId = Oca.Ocp1.Ocp1NetworkSystemInterfaceID.CreateFromBase(si);
                                                        if (string.Equals(sId.IpAddress.ToString(), ipAddress, StringComparison.Ordinal))
                                                        {
                                                            OcaUint8[] addr = sId.MacAddress.GetValue();
                                                            // An address that is not six bytes long is skipped,
                                                            // and the search goes on with the next interface.
                                                            if (6 != addr.Length)
                                                            {
                                                                continue;
                                                            }

                                                            // The six bytes are packed big-endian. For example,
                                                            // 00-1C-44-88-A2-D1 becomes 0x001C4488A2D1, because
                                                            // the shift is skipped after the last byte so it is
                                                            // not moved out of place.
                                                            macAddress = 0;
                                                            for (int ai = 0; ai < addr.Length; ++ai)
                                                            {
                                                                macAddress += ((byte)(addr[ai]));
                                                                if (ai < addr.Length - 1)
                                                                {
                                                                    macAddress <<= 8;
                                                                }
                                                            }
                                                            break; // done, break to exit 'foreach (OcaNetworkSystemInterfaceID si in ocpNetworks)'
                                                        }
                                                        else if (string.Equals(sId.IpAddress.ToString(), "0.0.0.0", StringComparison.Ordinal))
                                                        {
                                                            OcfHostInterface.LogWarning("[{0}] {1} IP address of interface {2} 0.0.0.0 detected, reconfirm service", deviceSpecific, hostName, si);
                                                        }
                                                    }

                                                    // A MAC of zero means no interface matched. The
                                                    // record is rejected and the service is reconfirmed,
                                                    // because it is the key that tells devices of one
                                                    // model apart.
                                                    if (macAddress == 0)
                                                    {
                                                        rc = OcaStatus.ValueInvalidated;
                                                        OcfHostInterface.LogError("[{0}] Invalid MAC address 0 for device {1}, reconfirm service", deviceSpecific, hostName);
                                                        if (null != m_firmwareUploadManager)
                                                        {
                                                            (m_firmwareUploadManager.GetServiceBrowser(registrationType, domainName) as IServiceBrowser)?.ReconfirmService(hostName, 0, domainName);
                                                        }
                                                    }
                                                }
                                                // Only the first OCP network is examined. Any later
                                                // networks are never queried.
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (rc == OcaStatus.OK)
                                {
                                    rc = firmwareManagerProxy.GetComponentVersions(out versions);
                                }

                                if (rc == OcaStatus.OK)
                                {
                                    // The model description is optional. If it fails, rc is kept
                                    // and the firmware label stays empty.
                                    if (deviceManagerProxy.GetModelDescription(out retModelDesc) == OcaStatus.OK)
                                    {
                                        firmwareLabel = retModelDesc.Version.Value;
                                    }
                                }

                                if (rc == OcaStatus.OK)
                                {
                                    OcaONo serialNumberAgentOno = OcaONo.Invalid;

                                    using (OcaBlockProxy rootBlockProxy = new OcaBlockProxy(m_firmwareUploadManager.CommandHandlerController, sessionID, OcaBlock.RootBlockObjectNumber))
                                    {
                                        ReadOnlyCollection<OcaBlockMember> members;

                                        // The recursive listing is tried first. If several serial
                                        // number agents are found, the last one wins.
                                        if (rootBlockProxy.GetMembersRecursive(out members) == OcaStatus.OK)
                                        {
                                            foreach (OcaBlockMember member in members)
                                            {
                                                if (member.MemberObjectIdentification.ClassIdentification.ClassID.StartsWith(OmneoSerialNumberAgent.ClassID))
                                                {
                                                    serialNumberAgentOno = member.MemberObjectIdentification.ONo;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            ReadOnlyCollection<OcaObjectIdentification> newObjects;
                                            if (rootBlockProxy.GetMembers(out newObjects) == OcaStatus.OK)
                                            {
                                                // If the device cannot list recursively, the tree is
                                                // walked one block at a time, and the first agent
                                                // found depth-first is used.
                                                serialNumberAgentOno = FindSerialNumberAgentRecursive(newObjects, rootBlockProxy.SessionID);
                                            }
                                        }
                                    }

                                    if (serialNumberAgentOno != OcaONo.Invalid)
                                    {
                                        using (OmneoSerialNumberAgentProxy serialNumberProxy = new OmneoSerialNumberAgentProxy(m_firmwareUploadManager.CommandHandlerController, sessionID, serialNumberAgentOno))
                                        {
                                            // A device without the agent, or one whose agent read
                                            // fails, still gets a record, with an empty second
                                            // serial number.
                                            if (serialNumberProxy.GetSerialNumber(out soundplaneSerialNumber) != OcaStatus.OK)
                                            {
                                                soundplaneSerialNumber = new OcaString(string.Empty);
                                            }
                                        }
                                    }
                                    OcfHostInterface.LogInfo("[{0}] Successfully retrieved info for {1}:{2}", deviceSpecific, hostName, port);

                                    pd = new PhysicalDevice(macAddress, deviceSpecific, hostName, port, retDeviceName.ToString(), deviceModelID, retSerialNumber.Value,
                                                            soundplaneSerialNumber.Value, serialNumber, retUserInventoryCode.ToString(),
                                                            retUserRoleName.ToString(), ipAddress, macAddress, registrationType, domainName, versions, firmwareLabel, FirmwareUploadConnectionStatus.Connected);
                                }
                                else
                                {
                                    // ObjectNotPresent is not logged, so devices that lack one of
                                    // the queried objects do not fill the log.
                                    if (OcaStatus.ObjectNotPresent != rc)
                                    {
                                        OcfHostInterface.LogInfo("[{0}] Failed to get items for {1}:{2} rc={3}", deviceSpecific, hostName, port, rc);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Any status other than OK yields null, even if a partial record had been built.
            return rc != OcaStatus.OK ? null : pd;
        }


        private OcaONo FindSerialNumberAgentRecursive(ReadOnlyCollection<OcaObjectIdentification> newObjects, OcaSessionID sessionId)
        {
            OcaONo foundSerialNbAgent = OcaONo.Invalid;
            foreach (OcaObjectIdentification objectId in newObjects)
            {                
                // Nested blocks are searched before later siblings. The first agent found stops
                // the whole walk.
                if (objectId.ClassIdentification.ClassID.StartsWith(OcaBlock.ClassID))
                {
                    using (OcaBlockProxy blockProxy = new OcaBlockProxy(m_firmwareUploadManager.CommandHandlerController, sessionId, objectId.ONo))
                    {
                        OcaStatus rc;
                        ReadOnlyCollection<OcaObjectIdentification> childObjects;
                        rc = blockProxy.GetMembers(out childObjects);
                        // A block whose members cannot be read is skipped, and the search goes on
                        // with its siblings.
                        if (rc == OcaStatus.OK)
                        {
                            foundSerialNbAgent = FindSerialNumberAgentRecursive(childObjects, sessionId);
                            if (foundSerialNbAgent != OcaONo.Invalid)
                            {
                                break;
                            }
                        }
                    }
                }
                else if (objectId.ClassIdentification.ClassID.StartsWith(OmneoSerialNumberAgent.ClassID))
                {
                    foundSerialNbAgent = objectId.ONo;
                    break;
                }
            }
            return foundSerialNbAgent;
        }
    }
}
