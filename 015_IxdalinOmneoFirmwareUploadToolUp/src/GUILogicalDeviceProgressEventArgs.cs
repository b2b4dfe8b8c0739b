using System;
using System.Collections.Generic;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// This class provides data for bulk progress events intended to be received by the GUI.
    /// </summary>
    public class GUILogicalDeviceProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the progress for each LogicalDeviceId.
        /// </summary>
        public Dictionary<ulong, double> Progress { get; }

        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.GUILogicalDeviceProgressEventArgs class.
        /// </summary>
        /// <param name="progress">
        /// The bulk percentage progress for a list of logcal device ids.
        /// </param>
        public GUILogicalDeviceProgressEventArgs(Dictionary<ulong, double> progress)
        {
            // This is a shallow copy, so later changes to the caller's dictionary do not affect
            // the event. A null argument throws.
            Progress = new Dictionary<ulong, double>(progress);
        }

        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.GUILogicalDeviceProgressEventArgs class.
        /// </summary>
        /// <param name="logicalDeviceId">
        /// The LogicalDeviceId.
        /// </param>
        /// <param name="progress">
        /// The single percentage progress for a single LogicalDeviceId.
        /// </param>
        public GUILogicalDeviceProgressEventArgs(ulong logicalDeviceId, double progress)
        {
            // A single logical device is wrapped as a one-entry dictionary to match the bulk form.
            Progress = new Dictionary<ulong, double> { [logicalDeviceId] = progress };
        }
    }
}
