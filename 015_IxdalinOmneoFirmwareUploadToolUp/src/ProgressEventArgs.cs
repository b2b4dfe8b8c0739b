using Ixdalin.CAP.OCP.Data;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// This class provides data for progress events.
    /// </summary>
    public class ProgressEventArgs : BaseUploadEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.ProgressEventArgs class. 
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
        public ProgressEventArgs(OcpComponent component, string hostOrIPAddress, int port, double progress) :
            base(component, hostOrIPAddress, port)
        {
            // Progress is stored as given; this class does not clamp it to the 0 to 100 range.
            Progress = progress;
        }

        /// <summary>
        /// Gets the percentage progress of the relevant component upload.
        /// </summary>
        public double Progress
        {
            get;
        }
    }
}
