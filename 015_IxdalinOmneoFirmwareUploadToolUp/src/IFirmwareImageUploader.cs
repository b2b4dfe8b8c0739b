/*
 * Declares a disposable firmware uploader: callers set the target host or IP address, port, IPv6
 * and secure flags and local address, pass the image bytes and CRC to SetData, and run
 * ExecuteUploadStep, with status and progress reported through two events.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using Ixdalin.CAP.OCP.Data;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    public interface IFirmwareImageUploader : IDisposable
    {
        #region Events
        event EventHandler<UploadEventArgs> UploadStatus;

        event EventHandler<ProgressEventArgs> UploadProgress;
        #endregion

        #region Properties
        OcpComponent ComponentType { get; }

        int MaximumConcurrentUploads { get; }

        bool UseIpV6 { get; set; }

        string HostOrIpAddress { get; set; }

        int Port { get; set; }

        bool Secure { get; set; }

        IPAddress LocalIPAddress { get; set; }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "byte")]
        void SetData(byte[] data, int crc);

        bool ExecuteUploadStep();
        #endregion
    }
}
