namespace Oca.Ocf.Interfaces
{
    public interface IOcaDeviceManager : IOcaManager
    {
        /// <summary>The operational part of the device state (same bits as OcaDeviceState; Error is set apart).</summary>
        public enum OperationalState : ushort
        {
            Operational = 0x0001,
            Disabled = 0x0002,
            Initializing = 0x0008,
            Updating = 0x0010,
        }
    }
}
