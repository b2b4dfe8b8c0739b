namespace Ixdalin.Omneo.DataTypes
{
    /// <summary>
    /// The OMNEO device components that carry a version or take an image. Same values as OcaComponent
    /// (BootLoader 0, Firmware 1) and the CAP OcpComponent: the tool converts between them by value.
    /// </summary>
    public enum OmneoComponent : ushort
    {
        OmneoBootLoader = 0,
        FirmwareUpdate = 1,
        PowerFrameFirmwareUpdate = 2,
        Ptp = 3,
        IceBundle = 4,
        Miu = 5,
        Scx = 6,
        Mpx = 7,
        LocalHost = 8,
        PCB_OmneoCamera = 9,
        PCB_OmneoSafetyCamera = 10,
        PCB_OmneoLidar = 11,
        PCB_OmneoViVi = 12,
        Application = 13,
        All_Fw_and_Config = 14,
        OmneoIP2Application = 15,
        Undefined = 0xFFFF,
    }
}
