using Ixdalin.CAP.OCP.Data;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary> 
    /// This class provides data for <see cref="FirmwareUploadManagerBase.UploadStatusChanged"/> and
    /// <see cref="FirmwareUploadManagerBase.AllUploadsOrComponentWritesComplete"/> events.
    /// </summary>
    /// <remarks>
    /// In the case that an <see cref="FirmwareUploadManagerBase.AllUploadsOrComponentWritesComplete"/> event, the value of the
    /// <see cref="Status"/> property is <see cref="FirmwareUploadStatus.Instance.AllUploadsOrComponentWritesComplete"/> and
    /// the values of the <see cref="BaseUploadEventArgs.Component"/>, <see cref="BaseUploadEventArgs.HostOrIpAddress"/> and <see cref="BaseUploadEventArgs.Port"/>
    /// properties are undefined.
    /// </remarks>
    public class UploadEventArgs : BaseUploadEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.UploadEventArgs class.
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
        public UploadEventArgs(OcpComponent component, string hostOrIPAddress, int port, FirmwareUploadStatus status) :
            base(component, hostOrIPAddress, port)
        {
            // For the all-complete event, only Status is meaningful; the base values may then be
            // the "<unknown>" host or any port.
            Status = status;
        }

        /// <summary>
        /// Gets the status of the relevant upload of component.
        /// </summary>
        public FirmwareUploadStatus Status
        {
            get;
        }
    }
}
