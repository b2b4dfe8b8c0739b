using System.Collections.Generic;

namespace Ixdalin.Praesensa.NetworkConfigurator.Library
{
    /// <summary>
    /// Controller for Omneo functionality required by Network Configurator.
    /// </summary>
    public interface IOmneoDeviceController
    {
        /// <summary>
        /// Initializes the device controller, using a folder in which Omneo can persist state
        /// across process lifetimes, e.g. to recognise previously detected nodes.
        /// </summary>
        /// <param name="appDataFolder">A folder into which to persist state.</param>
        void Initialize(string appDataFolder);

        /// <summary>
        /// Deinitializes the device controller. It's a bad idea to continue using this object thereafter.
        /// </summary>
        void Shutdown();

        /// <summary>
        /// Commences unauthenticated device discovery.
        /// Discovery continues until <see cref="StopScan" /> is called.
        /// </summary>
        /// <param name="networkInterfaceToUse">The network interface to scan.</param>
        /// <param name="dnsSuffix">The DNS suffix to use with DNS-SD queries.</param>
        void StartScanUnsecure(uint? networkInterfaceToUse, string dnsSuffix);

        /// <summary>
        /// Commences authenticated device discovery using default security credentials for Omneo.
        /// Discovery continues until <see cref="StopScan" /> is called.
        /// </summary>
        /// <param name="networkInterfaceToUse">The network interface to scan.</param>
        /// <param name="dnsSuffix">The DNS suffix to use with DNS-SD queries.</param>
        void StartScanSecureDefault(uint? networkInterfaceToUse, string dnsSuffix);

        /// <summary>
        /// Commences authenticated device discovery using specified security credentials.
        /// Discovery continues until <see cref="StopScan" /> is called.
        /// </summary>
        /// <param name="networkInterfaceToUse">The network interface to scan.</param>
        /// <param name="dnsSuffix">The DNS suffix to use with DNS-SD queries.</param>
        /// <param name="secureIdentity">The identity to use for device authentication.</param>
        /// <param name="passPhrase">The identity's passphrase to use.</param>
        void StartScanSecure(uint? networkInterfaceToUse, string dnsSuffix, string secureIdentity, string passPhrase);

        /// <summary>
        /// Stops device discovery.
        /// </summary>
        void StopScan();

        /// <summary>
        /// Sets the specified parameters on a device.
        /// </summary>
        /// <param name="connectInfo">Information on the device to be updated.</param>
        /// <param name="networkInterfaces">Interface configuration data to be set.</param>
        /// <returns>Result of the operation.</returns>
        DeviceUpdateEnum SetDeviceParameters(ConnectInfo connectInfo, List<NetworkInterface> networkInterfaces);
    }

    /// <summary>
    /// Result of a device update operation.
    /// </summary>
    public enum DeviceUpdateEnum
    {
        /// <summary>The operation succeeded.</summary>
        Ok,

        /// <summary>The device is not in a state in which updates can be applied.</summary>
        ConnectionFailure,

        /// <summary>The parameters sent to the device were not in a valid state.</summary>
        InvalidParameter,

        /// <summary>The device could not be restarted.</summary>
        ResetFailure
    }

    /// <summary>
    /// IP address allocation mode.
    /// </summary>
    public enum NetworkMode
    {
        /// <summary>Mode is not recognised.</summary>
        Unknown,

        /// <summary>IP address to be allocated in the 169.254.x.x range.</summary>
        LinkLocal,

        /// <summary>IP address and subnet mask to be detected from site DHCP server.</summary>
        Dhcp,

        /// <summary>IP address and subnet mask to be statically provided.</summary>
        Static
    }
}
