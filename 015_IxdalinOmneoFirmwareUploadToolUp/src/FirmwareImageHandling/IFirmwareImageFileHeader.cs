using System.Collections.ObjectModel;
using Ixdalin.Omneo.DataTypes;

namespace Ixdalin.Omneo.FirmwareImageHandling
{
    /// <summary>
    /// The header of a .capfw firmware file.
    /// </summary>
    public interface IFirmwareImageFileHeader
    {
        string FileName { get; }
        short Version { get; }
        string ModelName { get; }
        string ModelVersion { get; }
        string ModelDescription { get; }
        ulong LeadingModelId { get; }
        ReadOnlyCollection<OmneoComponent> UploadOrder { get; }
        int NumberOfImages { get; }
    }

    /// <summary>
    /// The header of one image in a .capfw firmware file.
    /// </summary>
    public interface IFirmwareImageHeader
    {
        OmneoComponent Component { get; }
        ulong ModelId { get; }
        uint Crc { get; }
    }
}
