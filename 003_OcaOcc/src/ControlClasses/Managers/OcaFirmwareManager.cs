namespace Oca.Occ.ControlClasses.Managers
{
    using Oca.Occ.DataTypes.Framework;
    /// <summary>
    /// Abstract base for the firmware manager, exposing only its static object number.
    /// </summary>
    public unsafe abstract partial class OcaFirmwareManager : OcaManager, Oca.Ocf.Interfaces.IOcaFirmwareManager
    {
        public static OcaONo ObjectNumber
        {
            /// <summary>
            /// Gets the object number of the singleton instance.
            /// </summary>
            get
            {
                // The object number comes from native code on each access.
                return (OcaONo)Module1.ocaFirmwareManager_ObjectNumber_Get();
            }
        }


        /// <summary>
        /// Protected constructor, as this class is abstract.
        /// </summary>
        private protected OcaFirmwareManager(global::OcaFirmwareManager* native) : base((global::OcaManager*) native)
        {
        }

        /// <summary>
        /// Protected constructor, as this class is abstract.
        /// </summary>
        protected OcaFirmwareManager()
        {
        }
    }
}
