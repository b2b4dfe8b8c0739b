using System;
using System.Collections.Generic;

using Ixdalin.Omneo.DataTypes;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// This class provides data for bulk progress events intended to be received by the GUI.
    /// </summary>
    public class GUIComponentProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the progress for each PhysicalDeviceId and OmneoComponent.
        /// </summary>
        public Dictionary<ulong, Dictionary<OmneoComponent, double>> Progress { get; }

        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.GUIComponentProgressEventArgs class.
        /// </summary>
        /// <param name="progress">
        /// The bulk percentage progress for a list of physical device ids and their omneo components.
        /// </param>
        public GUIComponentProgressEventArgs(Dictionary<ulong, Dictionary<OmneoComponent, double>> progress)
        {
            // Only the outer dictionary is copied; the inner per-component dictionaries are shared
            // with the caller, so changes to them show up here.
            Progress = new Dictionary<ulong, Dictionary<OmneoComponent, double>>(progress);
        }

        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.GUIComponentProgressEventArgs class.
        /// </summary>
        /// <param name="physicalDeviceId">
        /// The relevant device id.
        /// </param>
        /// <param name="component">
        /// The omneo component name.
        /// </param>
        /// <param name="progress">
        /// The single percentage progress for a single omneo component.
        /// </param>
        public GUIComponentProgressEventArgs(ulong physicalDeviceId, OmneoComponent component, double progress)
        {
            // Wrap a single device and component value in the same nested shape the bulk
            // constructor uses, so handlers need only one code path.
            Progress = new Dictionary<ulong, Dictionary<OmneoComponent, double>>();
            var inner = new Dictionary<OmneoComponent, double> { { component, progress } };
            Progress.Add(physicalDeviceId, inner);
        }
    }
}
