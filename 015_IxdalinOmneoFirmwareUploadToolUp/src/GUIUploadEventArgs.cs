using Ixdalin.CAP.OCP.Data;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary> 
    /// This class provides data for <see cref="FirmwareUploadManagerBase.UploadStatusChanged"/> and
    /// <see cref="FirmwareUploadManagerBase.AllUploadsOrComponentWritesComplete"/> events intended to be received by the GUI.
    /// </summary>
    /// <remarks>
    /// In the case that an <see cref="FirmwareUploadManagerBase.AllUploadsOrComponentWritesComplete"/> event, the value of the
    /// <see cref="Status"/> property is <see cref="FirmwareUploadStatus.Instance.AllUploadsOrComponentWritesComplete"/> and
    /// the values of the <see cref="UploadEventArgs.Component"/>, <see cref="UploadEventArgs.HostOrIpAddress"/> and <see cref="UploadEventArgs.Port"/>
    /// properties are undefined.
    /// </remarks>
    public class GUIUploadEventArgs : UploadEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.GUIUploadEventArgs class.
        /// </summary>
        /// <param name="component">
        /// The relevant component.
        /// </param>
        /// <param name="hostOrIPAddress">
        /// The relevant host address.
        /// </param>
        /// <param name="port">
        /// The relevant port number.
        /// </param>
        /// <param name="status">
        /// The status of the relevant upload or a <see cref="FirmwareUploadStatus.Instance.AllUploadsOrComponentWritesComplete"/>
        /// object for an <see cref="FirmwareUploadManagerBase.AllUploadsOrComponentWritesComplete"/> event.
        /// </param>
        /// <param name="physicalDeviceId">
        /// The relevant device ID.
        /// </param>
        public GUIUploadEventArgs(OcpComponent component, string hostOrIPAddress, int port, FirmwareUploadStatus status, ulong physicalDeviceId) :
            base(component, hostOrIPAddress, port, status)
        {
            // The device ID lets the GUI route the status to a device row even when the base host,
            // component and port are undefined for the all-complete event.
            PhysicalDeviceId = physicalDeviceId;
        }

        /// <summary>
        /// Gets the Physical Device ID.
        /// </summary>
        public ulong PhysicalDeviceId
        {
            get;
        }
    }
}
