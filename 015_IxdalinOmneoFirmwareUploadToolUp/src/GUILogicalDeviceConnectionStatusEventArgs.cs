using System;
using System.Collections.Generic;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary> 
    /// This class provides data for <see cref="FirmwareUploadStatusProvider.UploadConnectionStatusChanged"/> events 
    /// intended to be received by the GUI.
    /// </summary>
    public class GUILogicalDeviceConnectionStatusEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the status of the connection for logical devices with ID as key.
        /// </summary>
        public Dictionary<ulong, FirmwareUploadConnectionStatus> Status { get; }

        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.GUILogicalDeviceConnectionStatusEventArgs class.
        /// </summary>
        /// <param name="logicalDeviceId">
        /// The logical device ID.
        /// </param>
        /// <param name="status">
        /// The status of the connection for this logical device.
        /// </param>
        public GUILogicalDeviceConnectionStatusEventArgs(ulong logicalDeviceId, FirmwareUploadConnectionStatus status)
        {
            // A single logical device is wrapped as a one-entry dictionary to match the bulk form.
            Status = new Dictionary<ulong, FirmwareUploadConnectionStatus> { [logicalDeviceId] = status };
        }

        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.GUILogicalDeviceConnectionStatusEventArgs class.
        /// </summary>
        /// <param name="status">
        /// All of the logical devices connection status text
        /// </param>
        public GUILogicalDeviceConnectionStatusEventArgs(Dictionary<ulong, FirmwareUploadConnectionStatus> status)
        {
            // This is a shallow copy, so later changes by the caller do not change the event. A
            // null argument throws.
            Status = new Dictionary<ulong, FirmwareUploadConnectionStatus>(status);
        }
    }
}
