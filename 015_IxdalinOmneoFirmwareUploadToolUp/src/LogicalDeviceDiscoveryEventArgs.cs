using System;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// Event data for a logical device being added or removed; both values are fixed at
    /// construction.
    /// </summary>
    public class LogicalDeviceDiscoveryEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.LogicalDeviceDiscoveryEventArgs
        /// class.
        /// </summary>
        /// <param name="bAdded">
        /// true if the device has been added, false if it has been removed.
        /// </param>
        /// <param name="discoveredDevice">
        /// The discovered device.
        /// </param>
        public LogicalDeviceDiscoveryEventArgs(bool bAdded, LogicalDevice discoveredDevice)
        {
            // A false value means removal, but DiscoveredDevice is still supplied so handlers know
            // which entry to drop.
            Added = bAdded;
            DiscoveredDevice = discoveredDevice;
        }

        /// <summary>
        /// Gets a value indicating if this device is being added (otherwise it has been removed).
        /// </summary>
        public bool Added { get; }

        /// <summary>
        /// Gets the discovered device.
        /// </summary>
        public LogicalDevice DiscoveredDevice { get; }
    }
}
