/*
 * Declares one method that receives a firmware image file header, a component header and current
 * versions as read-only OcaVersion lists keyed by uint.
 */
using System.Collections.ObjectModel;
using Ixdalin.Omneo.DataTypes;
using Ixdalin.Omneo.FirmwareImageHandling;
using Oca.Occ.DataTypes.Framework;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    public interface IFirmwareUploadFirmwareInformation
    {
        void SetFirmwareUploadFirmwareInformation(IFirmwareImageFileHeader header, IFirmwareImageHeader componentHeader, ReadOnlyDictionary<uint, ReadOnlyCollection<OcaVersion>> currentVersion);
    }
}
