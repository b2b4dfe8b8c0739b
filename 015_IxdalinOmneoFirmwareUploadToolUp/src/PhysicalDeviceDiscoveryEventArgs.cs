using System;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// Provides data for physical device discovered/removed events.
    /// </summary>
    public class PhysicalDeviceDiscoveryEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.PhysicalDeviceDiscoveryEventArgs
        /// class.
        /// </summary>
        /// <param name="bAdded">
        /// True if the event is the added event, false if it is the removed event.
        /// </param>
        /// <param name="discoveredDevice">
        /// The discovered device.
        /// </param>
        public PhysicalDeviceDiscoveryEventArgs(bool bAdded, PhysicalDevice discoveredDevice)
        {
            // False marks a removal; the device record is still passed so handlers can identify
            // it.
            Added = bAdded;
            DiscoveredDevice = discoveredDevice;
        }

        /// <summary>
        /// Gets a value indicating if this event is the added event (and not the removed event).
        /// </summary>
        public bool Added { get; }

        /// <summary>
        /// Gets details of the discovered device.
        /// </summary>
        public PhysicalDevice DiscoveredDevice { get; }
    }
}
