using System;
using Ixdalin.CAP.OCP.Data;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload.FpgaMicroBlaze {

    /// <summary>
    /// This class uploads a MicroBlaze image to an Omneo device.
    /// </summary>
    public class MicroBlazeUploader : FpgaMicroBlazeUploader {

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MicroBlazeUploader()
            : base(BASE_IMAGE_FILE_NAME) {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get the type of OCP component that should be used for the firmware update.
        /// </summary>
        public override OcpComponent ComponentType {
            // As in the FPGA uploader, reading this after disposal throws instead of returning the
            // component.
            get {
                if (Disposed)
                    throw new ObjectDisposedException(OBJECT_NAME);

                return OcpComponent.MicroBlaze;
            }
        }

        #endregion

        #region CONSTANTS

        /// <summary>
        /// This name identifies the uploader in the ObjectDisposedException.
        /// </summary>
        private const string OBJECT_NAME = "MicroBlazeUploader";
        /// <summary>
        /// Base name of the MicroBlaze image file, handed to the base constructor.
        /// </summary>
        private const string BASE_IMAGE_FILE_NAME = "MB";

        #endregion

    }

}
