using System.Net;
using System.Net.NetworkInformation;
using Ixdalin.Omneo.Interfaces;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    ///<summary>
    /// This interface defines the methods that create and destroy the objects used for firmware upload and that notify the user about the state of the network interfaces.
    ///</summary>
    public interface IFirmwareUploadFactory
    {
        /// <summary>
        /// Returns the chosen interface index from the settings and outputs its name, DNS suffix
        /// and unicast addresses.
        /// </summary>
        int GetNetworkInterfaceIndex(IFirmwareUploadToolSettings userSettings, out string selectedIndexName, out string dnsSuffix, out UnicastIPAddressInformationCollection unicastAddresses);
        /// <summary>
        /// Returns whether creating the updater for the local address and interface succeeded; the
        /// updater comes back through the out parameter.
        /// </summary>
        bool CreateFailsafeUpdater(IPAddress localAddress, string interfaceName, out IFailsafeUpdater updater);

        IFirmwareUploadManager CreateFirmwareUploadManager(IFirmwareUploadToolSettings userSettings, IPAddress localAddress, IFailsafeUpdater failsafeUpdater, string dnsSuffix);
        /// <summary>
        /// Pairs with CreateFirmwareUploadManager; managers this factory creates are handed back
        /// here.
        /// </summary>
        void DestroyFirmwareUploadManager(IFirmwareUploadManager manager);
        /// <summary>
        /// These notify the user only; they do not change the interface selection.
        /// </summary>
        void UserNotifyNetworkInterfaceNotOperational(string interfaceName);
        void UserNotifyNoNetworkInterfaceOperational(string interfaceName);
    }
}
