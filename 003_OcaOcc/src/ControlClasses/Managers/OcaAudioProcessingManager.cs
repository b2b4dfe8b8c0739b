using System.Runtime.CompilerServices;

namespace Oca.Occ.ControlClasses.Managers
{
    using Oca.Occ.DataTypes.Framework;
    public unsafe abstract class OcaAudioProcessingManager : OcaManager, Oca.Ocf.Interfaces.IOcaAudioProcessingManager
    {
        /// <summary>
        /// Static, so it needs no instance. The number comes from the native stack.
        /// </summary>
        public static OcaONo ObjectNumber
        {
            /// <summary>
            /// Gets the object number of the singleton instance.
            /// </summary>
            get
            {
                // Value comes straight from native code and is not cached here.
                return (OcaONo)Module1.ocaAudioProcessingManager_ObjectNumber_Get();
            }
        }


        /// <summary>
        /// Protected constructor, as this class is abstract.
        /// </summary>
        private protected OcaAudioProcessingManager(global::OcaAudioProcessingManager* native) : base((global::OcaManager*) native)
        {
        }

        /// <summary>
        /// Protected constructor, as this class is abstract.
        /// </summary>
        protected OcaAudioProcessingManager()
        {
        }
    }
}
