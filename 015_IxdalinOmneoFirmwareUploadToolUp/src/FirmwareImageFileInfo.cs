using System.Collections.ObjectModel;

using Ixdalin.Omneo.FirmwareImageHandling;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// Container of detailed information and headers for a specified firmware version file.
    /// </summary>
    public class FirmwareImageFileInfo
    {
        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.FirmwareImageFileInfo class.
        /// </summary>
        /// <param name="fileName">
        /// The full name and path of the firmware version file.
        /// </param>
        /// <param name="version">
        /// The version number of the firmware version file.
        /// </param>
        /// <param name="headers">
        /// The list of headers from the firmware version file.
        /// </param>
        /// <param name="modelName">
        /// The model name as given in the metadata.
        /// </param>
        /// <param name="modelVersion">
        /// The model version as given in the metadata.
        /// </param>
        /// <param name="modelDescription">
        /// The model description as given in the metadata.
        /// </param>
        /// <param name="leadingModelId">
        /// The product leading model ID as given in the metadata.
        /// 
        /// For devices loaded before Feb 2021, this will default to 0.
        /// </param>
        public FirmwareImageFileInfo(
            string fileName,
            short version,
            System.Collections.Generic.IList<FirmwareImageHeader> headers,
            string modelName,
            string modelVersion,
            string modelDescription,
            ulong leadingModelId)
        {
            // Values are stored without validation; a null file name or empty model strings pass
            // through.
            FileName = fileName;
            Version = version;
            // This wraps the caller's list rather than copying it, so later changes to that list
            // show through Headers. A null list throws ArgumentNullException.
            Headers = new ReadOnlyCollection<FirmwareImageHeader>(headers);
            ModelName = modelName;
            ModelVersion = modelVersion;
            ModelDescription = modelDescription;
            // Zero is the value taken when the metadata carries no leading model ID, so zero must
            // be treated as "not specified" rather than a real model.
            LeadingModelId = leadingModelId;
        }

        /// <summary>
        /// Gets the full name and path of the firmware version file.
        /// </summary>
        public string FileName { get; }

        /// <summary>
        /// Gets the version number of the firmware version file.
        /// </summary>
        public short Version { get; }

        /// <summary>
        /// Gets the list of headers from the firmware version file.
        /// </summary>
        public ReadOnlyCollection<FirmwareImageHeader> Headers { get; }

        /// <summary>
        /// Gets the model name as given in the meta data.
        /// </summary>
        public string ModelName { get; }

        /// <summary>
        /// Gets the model version as given in the meta data.
        /// </summary>
        public string ModelVersion { get; }

        /// <summary>
        /// Gets the model description as given in the meta data.
        /// </summary>
        public string ModelDescription { get; }

        /// <summary>
        /// Gets the product leading model ID as given in the meta data.
        /// 
        /// For devices loaded before Feb 2021, this will default to 0.
        /// </summary>
        public ulong LeadingModelId { get; }
    }
}
