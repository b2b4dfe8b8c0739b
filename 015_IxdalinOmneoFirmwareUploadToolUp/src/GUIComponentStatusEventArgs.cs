using System;
using System.Collections.Generic;
using Ixdalin.Omneo.DataTypes;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary> 
    /// This class provides data for <see cref="FirmwareUploadStatusProvider.ComponentsUploadStatusChanged"/> and
    /// <see cref="FirmwareUploadManagerBase.AllUploadsOrComponentWritesComplete"/> events intended to be received by the GUI.
    /// </summary>
    public class GUIComponentStatusEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the status of the relevant upload of component.
        /// </summary>
        public Dictionary<ulong, Dictionary<OmneoComponent, FirmwareUploadStatus>> Status
        {
            get;
        }

        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.GUIComponentStatusEventArgs class.
        /// </summary>
        /// <param name="physicalDeviceId">
        /// The relevant device ID.
        /// </param>
        /// <param name="component">
        /// The component name.
        /// </param>
        /// <param name="status">
        /// The status of the relevant upload or a <see cref="FirmwareUploadStatus.Instance.AllUploadsOrComponentWritesComplete"/>
        /// object for an <see cref="FirmwareUploadManagerBase.AllUploadsOrComponentWritesComplete"/> event.
        /// </param>
        public GUIComponentStatusEventArgs(ulong physicalDeviceId, OmneoComponent component, FirmwareUploadStatus status)
        {
            // A single device and component status is wrapped in the same nested shape as the bulk
            // form so handlers need one path.
            Status = new Dictionary<ulong, Dictionary<OmneoComponent, FirmwareUploadStatus>>();
            var inner = new Dictionary<OmneoComponent, FirmwareUploadStatus> { [component] = status };
            Status.Add(physicalDeviceId, inner);
        }

        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.GUIComponentStatusEventArgs class.
        /// </summary>
        /// <param name="status">
        /// All of the FirmwareUploadManagerBase status text
        /// </param>
        public GUIComponentStatusEventArgs(Dictionary<ulong, Dictionary<OmneoComponent, FirmwareUploadStatus>> status)
        {
            // Unlike the other bulk event data types, this stores the caller's dictionary itself
            // without copying, so later changes by the caller are visible to handlers.
            Status = status;
        }
    }
}
