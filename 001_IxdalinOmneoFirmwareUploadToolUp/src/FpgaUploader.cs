using System;
using Ixdalin.CAP.OCP.Data;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload.FpgaMicroBlaze {

    /// <summary>
    /// This class uploads a FPGA image to an Omneo device.
    /// </summary>
    public class FpgaUploader : FpgaMicroBlazeUploader {

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public FpgaUploader()
            : base(BASE_IMAGE_FILE_NAME) {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get the type of OCP component that should be used for the firmware update.
        /// </summary>
        public override OcpComponent ComponentType {
            // The disposed check comes before the return, so the component type can no longer be
            // read once the uploader has been disposed.
            get {
                if (Disposed)
                    throw new ObjectDisposedException(OBJECT_NAME);

                return OcpComponent.FPGA;
            }
        }

        #endregion

        #region CONSTANTS

        /// <summary>
        /// This name is passed to ObjectDisposedException to identify this uploader in the error.
        /// </summary>
        private const string OBJECT_NAME = "FpgaUploader";
        /// <summary>
        /// Passed to the base constructor as the base name of the FPGA image file.
        /// </summary>
        private const string BASE_IMAGE_FILE_NAME = "FPGA";

        #endregion

    }

}
