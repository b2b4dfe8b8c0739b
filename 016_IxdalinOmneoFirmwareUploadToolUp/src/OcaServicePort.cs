namespace Ixdalin.Omneo.FirmwareUploadTool.Upload.Cap7Zynq
{
    /// <summary>The OCA service ports: the plain OCP.1 port and the secure one next to it.</summary>
    internal enum OcaServicePort : ushort
    {
        Ocasp = 65032,
        OcaspSec = 65033,
    }
}
