using System;
using System.Collections.ObjectModel;
using Ixdalin.CAP.OCP.Data;
using Ixdalin.Omneo.DataTypes;
using Ixdalin.Omneo.FirmwareImageHandling;

using Oca.HostInterface.Interfaces;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// Lifecycle of an upload as reported to the UI.
    /// </summary>
    public enum FirmwareUploadStatus
    {
        Idle,
        Wait,
        Uploading,
        Finished,
        Failed,
    }

    /// <summary>
    /// Reasons a device connection is not in a normal state; Connected means no problem.
    /// Ordered from good to bad: a logical device takes the worst state of its physical devices.
    /// </summary>
    public enum FirmwareUploadConnectionStatus
    {
        Connected,
        Failsafe,
        FirstUpdate,
        PartiallyConnected,
        FailedToRetrieveInfo,
        Failed,
        MarkedForDeletion,
        Lost,
    }

    public interface IFirmwareUploadController
    {
        #region Events
        event EventHandler<GUIUploadEventArgs> UploadStatus;

        event EventHandler<GUIProgressEventArgs> UploadProgress;
        #endregion

        #region Properties
        /// <summary>
        /// An array containing the possible components to upload.
        /// </summary>
        ReadOnlyCollection<OmneoComponent> SupportedComponents { get; }

        /// <summary>
        /// The maximum number of upload to perform concurrently.
        /// </summary>
        int MaxConcurrentUploads { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Returns whether the upload was scheduled. The images, the component order and the
        /// current versions keyed by uint are supplied by the caller.
        /// </summary>
        bool ScheduleUpload(bool secure, Collection<FirmwareImageData> images, ReadOnlyCollection<OmneoComponent> uploadOrder, ReadOnlyDictionary<uint, ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaVersion>> currentVersion);

        /// <summary>
        /// Gives the controller the manager it sends uploads through.
        /// </summary>
        void SetFirmwareUploadManager(IFirmwareUploadManager firmwareUploadManager);

        #endregion
    }
}
