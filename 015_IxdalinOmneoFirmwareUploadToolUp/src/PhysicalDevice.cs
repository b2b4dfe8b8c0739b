using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Oca.Occ.DataTypes.Framework;
using Ixdalin.Omneo.DataTypes;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// Represents all device specific metadata available for a physical device.
    /// </summary>
    /// <remarks>
    /// See OMNEO_Express_Uploading_Software_Revisions.pdf
    /// </remarks>
    public class PhysicalDevice
    {
        #region Documentation hidden within property getters

        /// <summary>
        /// Gets the unique device ID.
        /// </summary>
        public ulong PhysicalDeviceId { get; }

        /// <summary>
        /// Gets the as-discovered device specific data (from the zeroconf 
        /// key/value pairs).
        /// </summary>
        public string DeviceSpecific { get; }

        /// <summary>
        /// Gets the hostname (or IP address) of the device.
        /// </summary>
        public string Hostname { get; }

        /// <summary>
        /// Gets the port number of the device.
        /// </summary>
        public ushort Port { get; }

        /// <summary>
        /// Gets the device friendly name
        /// </summary>
        public string DeviceName { get; }

        /// <summary>
        /// Gets the modelID of the device
        /// </summary>
        public uint ModelId { get; }

        /// <summary>
        /// Gets the serial number of the device.
        /// </summary>
        public string SerialNumber { get; }

        /// <summary>
        /// Gets the additional serial number of the device.
        /// </summary>
        public string AdditionalSerialNumber { get; }

        /// <summary>
        /// Gets the legacy serial number of the device.
        /// </summary>
        public ulong LegacySerialNumber { get; }

        /// <summary>
        /// Gets the asset inventory code of the device.
        /// </summary>
        public string UserInventoryCode { get; }

        /// <summary>
        /// Gets the software role of that device.
        /// </summary>
        public string Role { get; }

        /// <summary>
        /// Gets the IP4 address of the device.
        /// </summary>
        public string IPAddress { get; }

        /// <summary>
        /// Gets the MAC Address of the device
        /// </summary>
        public ulong MACaddress { get; }

        /// <summary>
        /// Gets the software versions of the device (determined during discovery).
        /// </summary>
        public ReadOnlyCollection<OcaVersion> Versions { get; }

        /// <summary>
        /// Gets the hardware revision ID of the device if the revision is known;
        /// otherwise an empty string.
        /// </summary>
        public string DeviceRevisionId { get; }
        
        /// <summary>
        /// Gets a value indicating whether the device is in bootloader.
        /// </summary>
        public bool IsInBootloader { get; }

        /// <summary>
        /// Gets registration type of the device.
        /// </summary>
        public string RegistrationType { get; }

        /// <summary>
        /// Gets the domain of the device.
        /// </summary>
        public string DomainName { get; }

        /// <summary>
        /// Gets the REMOTE_STOP control value of the device.
        /// </summary>
        public FirmwareUploadConnectionStatus DeviceConnectionStatus { get; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the PhysicalDevice class.
        /// </summary>
        /// <param name="physicalDeviceId">
        /// The unique device ID.
        /// </param>
        /// <param name="deviceSpecific">
        /// The as-discovered device specific data.
        /// </param>
        /// <param name="hostname">
        /// The hostname (or IP address) of the device.
        /// </param>
        /// <param name="port">
        /// The port number of the device.
        /// </param>
        /// <param name="deviceName">
        /// The device friendly name.
        /// </param>
        /// <param name="modelId">
        /// The model id of the device.
        /// </param>
        /// <param name="serialNumber">
        /// The serial number of the device.
        /// </param>
        /// <param name="additionalSerialNumber">
        /// The additional serial number of the device.
        /// </param>
        /// <param name="legacySerialNumber">
        /// The legacy serial number of the device.
        /// </param>
        /// <param name="userInventoryCode">
        /// The asset inventory code of the device.
        /// </param>
        /// <param name="role">
        /// The software role of that device.
        /// </param>
        /// <param name="ipAddress">
        /// The IP4 address of the device.
        /// </param>
        /// <param name="macAddress">
        /// The MAC Address of the device.
        /// </param>
        /// <param name="versions">
        /// The Omneo software versions of the device (determined during discovery).
        /// </param>
        /// <param name="deviceRevisionId">
        /// The revision ID of the hardware of the device or an empty string when the revision ID is unknown.
        /// </param>
        /// <param name="registrationType">
        /// The registration type of the device.
        /// </param>
        /// <param name="domainName">
        /// The domain of the device.
        /// </param>
        public PhysicalDevice(
            UInt64 physicalDeviceId,
            string deviceSpecific,
            string hostname,
            UInt16 port,
            string deviceName,
            UInt32 modelId,
            string serialNumber,
            string additionalSerialNumber,
            UInt64 legacySerialNumber,
            string userInventoryCode,
            string role,
            string ipAddress,
            UInt64 macAddress,
            string registrationType,
            string domainName,
            ReadOnlyCollection<OcaVersion> versions,
            string deviceRevisionId,
            FirmwareUploadConnectionStatus deviceConnectionStatus)
        {
            // Equality and hashing rely only on this ID, so two records with the same ID are
            // treated as one device in sets and dictionaries.
            PhysicalDeviceId = physicalDeviceId;
            DeviceSpecific = deviceSpecific;
            Hostname = hostname;
            Port = port;
            DeviceName = deviceName;
            ModelId = modelId;
            SerialNumber = serialNumber;
            AdditionalSerialNumber = additionalSerialNumber;
            LegacySerialNumber = legacySerialNumber;
            UserInventoryCode = userInventoryCode;
            Role = role;
            IPAddress = ipAddress;
            MACaddress = macAddress;
            // The versions collection is kept by reference, not copied; Copy() passes the same
            // instance on.
            Versions = versions;
            DeviceRevisionId = deviceRevisionId;

            // Gather the component of each reported version so the bootloader test below can check
            // for presence by component.
            var componentsList = new List<OmneoComponent>();
            // A null versions collection counts as no components, which on its own never marks the
            // device as in bootloader.
            if (Versions != null)
            {
                foreach (var version in Versions)
                {
                    componentsList.Add((OmneoComponent)version.Component);
                }
            }
            
            // A device is in the bootloader if it has an OMNEO_BOOTLOADER component or its registration type is OCP 
            // updater. Note that the registration type may also imply a device is in a "boot failsafe". An "OCP updater 
            // device" is always a bootloader, but a "boot failsafe device" can either be a bootloader or a running
            // device (depending on how the fast recovery is being handled). Therefore boot status of the devices
            // registered with "_ixlato-safe._udp." is solely determined on the AdditionalFunctionality and Versions.
            IsInBootloader = !componentsList.Contains(OmneoComponent.Ptp) &&
                componentsList.Contains(OmneoComponent.OmneoBootLoader) ||
                FirmwareUploadManagerHelpers.REG_TYPE_OCP_UPDT.Equals(registrationType, StringComparison.OrdinalIgnoreCase) ||
                FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT.Equals(registrationType, StringComparison.OrdinalIgnoreCase);

            // Registration type is assigned after IsInBootloader is computed, which is why that
            // test reads the parameter rather than the property.
            RegistrationType = registrationType;
            DomainName = domainName;
            // Connection status is captured once at construction; a status change needs a new
            // instance.
            DeviceConnectionStatus = deviceConnectionStatus;
        }

        /// <summary>
        /// Initializes a deep copy copy of another object.
        /// </summary>
        /// <returns>
        /// The newly instance of this class.
        /// </returns>
        public PhysicalDevice Copy()
        {
            // Only the fields are copied; Versions and the strings are shared with the source, and
            // IsInBootloader is recalculated from the same inputs, so it comes out the same.
            return new PhysicalDevice(PhysicalDeviceId, DeviceSpecific, Hostname, Port, DeviceName, ModelId, SerialNumber, 
                AdditionalSerialNumber, LegacySerialNumber, UserInventoryCode, Role, IPAddress, MACaddress,
                RegistrationType, DomainName, Versions,
                DeviceRevisionId, DeviceConnectionStatus);
        }

        /// <summary>
        /// The PhysicalDeviceId is a unique Id so will be unique in any hashing.
        /// </summary>
        /// <returns>
        /// The HashCode.
        /// </returns>
        public override int GetHashCode()
        {
            // This is as good as any unique hash index and reads quickly.
            return (int)PhysicalDeviceId;
        }

        /// <summary>
        /// The equals is based on deviceId being the same.
        /// </summary>
        /// <param name="obj">
        /// The compare object.
        /// </param>
        /// <returns>
        /// If the two objects are the same based on deviceId value.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Any non-PhysicalDevice argument, null included, compares unequal.
            var result = false;
            PhysicalDevice deviceObj = obj as PhysicalDevice;
            if (deviceObj != null)
            {
                // Only the ID is compared, so records that differ in host, port or status still
                // count as equal.
                result = deviceObj.PhysicalDeviceId == this.PhysicalDeviceId;
            }
            // This matches GetHashCode, which also uses only PhysicalDeviceId, so equal objects
            // always get equal hashes.
            return result;
        }
    }
}
