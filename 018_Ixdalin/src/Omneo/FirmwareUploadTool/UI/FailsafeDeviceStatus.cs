namespace Ixdalin.Omneo.FirmwareUploadTool.UI
{
    /// <summary>
    /// Status of a device in failsafe mode
    /// </summary>
    public enum FailsafeDeviceStatus
    {
        Invalid,
        Idle,
        Recovering,
        Flashing,
        Error
    }
}
