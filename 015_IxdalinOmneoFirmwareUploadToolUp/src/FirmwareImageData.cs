using Ixdalin.Omneo.DataTypes;
using Ixdalin.Omneo.FirmwareImageHandling;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// Container of firmware image and information associated with it.
    /// </summary>
    public class FirmwareImageData
    {
        /// <summary>
        /// The actual firmware image data.
        /// </summary>
        private byte[] m_data;

        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.FirmwareImageData class.
        /// </summary>
        /// <param name="physicalDeviceId">
        /// The ID of the target device.
        /// </param>
        /// <param name="bUseIPv6">
        /// True if IPv6 should be used to upload to the target device, false if IPv4 should.
        /// </param>
        /// <param name="hostOrIPAddress">
        /// The host name of the target device.
        /// </param>
        /// <param name="port">
        /// The port number of the target device.
        /// </param>
        /// <param name="component">
        /// The target component.
        /// </param>
        /// <param name="data">
        /// The actual firmware image data.
        /// </param>
        /// <param name="crc">
        /// The CRC of the component firmware image data piece.
        /// </param>
        /// <param name="header">
        /// The header information from the firmware opened version file that the image
        /// is being loaded from.
        /// </param>
        /// <param name="componentHeader">
        /// A component firmware image header for the component that firmware is being loaded for.
        /// </param>
        public FirmwareImageData(
            ulong physicalDeviceId, 
            bool bUseIPv6, 
            string hostOrIPAddress,
            int port,
            OmneoComponent component,
            byte[] data, 
            int crc, 
            FirmwareImageFileHeader header, 
            FirmwareImageHeader componentHeader)
        {
            // The array is kept by reference, not copied, and GetData returns the same instance,
            // so a change by any holder is seen by every upload that shares this object.
            m_data = data;
            PhysicalDeviceId = physicalDeviceId;
            // Chooses the address family used to reach HostOrIPAddress; the host string itself is
            // not checked against it.
            UseIPv6 = bUseIPv6;
            HostOrIPAddress = hostOrIPAddress;
            // Port here is an int, while PhysicalDevice uses ushort; values are carried over
            // without range checks.
            Port = port;
            Component = component;
            // The CRC is stored as given and is not computed from or checked against the data
            // here.
            Crc = crc;
            Header = header;
            ComponentHeader = componentHeader;
        }

        /// <summary>
        /// Gets the target device physical ID.
        /// </summary>
        public ulong PhysicalDeviceId { get; }

        /// <summary>
        /// Gets a value indicating whether or not to use IPv6 on the target device host.
        /// </summary>
        public bool UseIPv6 { get; }

        /// <summary>
        /// Gets the target device host IP address or the host name.
        /// </summary>
        public string HostOrIPAddress { get; }

        /// <summary>
        /// Gets the port number of the target host.
        /// </summary>
        public int Port { get; }

        /// <summary>
        /// Gets the target device component.
        /// </summary>
        public OmneoComponent Component { get; }

        /// <summary>
        /// Gets the CRC of the firmware image data component.
        /// </summary>
        public int Crc { get; }

        /// <summary>
        /// Gets the header from the firmware version file the image is being loaded from.
        /// </summary>
        public FirmwareImageFileHeader Header { get; }

        /// <summary>
        /// Gets a component firmware image header for the component that firmware is being loaded for.
        /// </summary>
        public FirmwareImageHeader ComponentHeader { get; }

        /// <summary>
        /// Gets the firmware image data.
        /// </summary>
        /// <returns>
        /// A byte array of the component firmware image data.
        /// </returns>
        public byte[] GetData()
        {
            // This returns the internal array itself, not a copy, so callers must not modify it
            // while an upload may still be reading it.
            return m_data;
        }
    }
}
