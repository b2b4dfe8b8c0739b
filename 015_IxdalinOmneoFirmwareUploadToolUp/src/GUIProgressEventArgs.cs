using Ixdalin.CAP.OCP.Data;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// This class provides data for progress events intended to be received by the GUI.
    /// </summary>
    public class GUIProgressEventArgs : ProgressEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.GUIProgressEventArgs class.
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
        /// <param name="progress">
        /// The percentage progress.
        /// </param>
        /// <param name="physicalDeviceId">
        /// The relevant device ID.
        /// </param>
        public GUIProgressEventArgs(OcpComponent component, string hostOrIPAddress, int port, double progress, ulong physicalDeviceId) :
            base(component, hostOrIPAddress, port, progress)
        {
            // Adds the device ID so the GUI can match progress to a device row; host and port
            // alone may be "<unknown>".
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
