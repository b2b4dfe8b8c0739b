using System;
using System.Collections.Generic;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary> 
    /// This class provides data for <see cref="FirmwareUploadManagerBase.UploadStatusChanged"/> and
    /// <see cref="FirmwareUploadManagerBase.AllUploadsOrComponentWritesComplete"/> events intended to be received by the GUI.
    /// </summary>
    public class GUILogicalDeviceStatusEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the status of the upload for the logical device with ID as key.
        /// </summary>
        public Dictionary<ulong, FirmwareUploadStatus> Status { get; }

        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.GUILogicalDeviceStatusEventArgs class.
        /// </summary>
        /// <param name="logicalDeviceId">
        /// The logical device ID.
        /// </param>
        /// <param name="status">
        /// The status of the upload for this logical device.
        /// </param>
        public GUILogicalDeviceStatusEventArgs(ulong logicalDeviceId, FirmwareUploadStatus status)
        {
            // A single logical device is wrapped as a one-entry dictionary to match the bulk form.
            Status = new Dictionary<ulong, FirmwareUploadStatus> { [logicalDeviceId] = status };
        }

        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.GUILogicalDeviceStatusEventArgs class.
        /// </summary>
        /// <param name="status">
        /// All of the FirmwareUploadManagerBase status text
        /// </param>
        public GUILogicalDeviceStatusEventArgs(Dictionary<ulong, FirmwareUploadStatus> status)
        {
            // This is a shallow copy, so the event holds a snapshot of which keys and statuses
            // were present. A null argument throws.
            Status = new Dictionary<ulong, FirmwareUploadStatus>(status);
        }
    }
}
