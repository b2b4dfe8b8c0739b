/*
 * Lets an object receive an IFirmwareUploadManager through one method.
 */
namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    public interface IFirmwareUploadManagerUser
    {
        void SetFirmwareUploadManager(IFirmwareUploadManager firmwareUploadManager);
    }
}
