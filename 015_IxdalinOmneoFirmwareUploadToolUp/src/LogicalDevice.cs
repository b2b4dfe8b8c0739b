using System.Collections.Generic;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// Represents a logical device as seen by FWUT.
    /// </summary>
    public class LogicalDevice
    {
        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.LogicalDevice class.
        /// </summary>
        /// <param name="logicalDeviceId">
        /// The logical device ID.
        /// </param>
        /// <param name="serialNumber">
        /// The serial number.
        /// </param>
        /// <param name="modelName">
        /// The model name.
        /// </param>
        /// <param name="leadingModelId">
        /// The leading model ID (that an upload service is running on).
        /// </param>
        /// <param name="physicalDevices">
        /// Dictionary of physical devices belonging to this logical device.
        /// The key is the physicalDeviceId of the physical device.
        /// </param>
        /// <param name="isPartiallyDiscovered">
        /// A value indicating if the logical device is only partially discovered
        /// (ie. the logical device's leadingModelId device has not yet been discovered).
        /// </param>
        public LogicalDevice(ulong logicalDeviceId, string serialNumber, string modelName, ulong leadingModelId, 
            Dictionary<ulong, PhysicalDevice> physicalDevices, bool isPartiallyDiscovered)
        {
            // Identity values are stored unchecked, so an ID of zero or a null serial number is
            // accepted here.
            LogicalDeviceId = logicalDeviceId;
            SerialNumber = serialNumber;
            ModelName = modelName;
            LeadingModelId = leadingModelId;
            // This flag is the only mutable member; the manager flips it once the leading model
            // device turns up after this entry exists.
            IsPartiallyDiscovered = isPartiallyDiscovered;
            // The dictionary is copied so later adds or removes on the caller's map do not change
            // this device, but the PhysicalDevice values are shared. A null argument makes this
            // constructor throw ArgumentNullException.
            PhysicalDevices = new Dictionary<ulong, PhysicalDevice>(physicalDevices);
        }

        /// <summary>
        /// Gets the logical device ID.
        /// </summary>
        public ulong LogicalDeviceId { get; }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        public string SerialNumber { get; }

        /// <summary>
        /// Gets the model name.
        /// </summary>
        public string ModelName { get; }

        /// <summary>
        /// Gets the leading model ID (that an upload service is running on).
        /// </summary>
        public ulong LeadingModelId { get; }

        /// <summary>
        /// Gets or sets a value indicating if the logical device is only partially discovered (ie. the logical
        /// device's leadingModelId device has not yet been discovered).
        /// </summary>
        /// <remark>
        /// This is a mutable value, as an existing logical device entry's discovery status needs to be changed when
        /// its leadingModelId device is discovered, and the discovery of the leadingModelId device might not occur
        /// when the device isAddedorChanged event is raised by the logical device manager, depending on the 
        /// order of device discovery.
        /// </remark>
        public bool IsPartiallyDiscovered { get; set; }

        /// <summary>
        /// Gets a dictionary of physical devices belonging to this logical device.
        /// </summary>
        public Dictionary<ulong, PhysicalDevice> PhysicalDevices { get; }
    }
}
