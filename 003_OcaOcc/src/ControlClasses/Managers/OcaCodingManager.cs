using System.Runtime.CompilerServices;

namespace Oca.Occ.ControlClasses.Managers
{
    using Oca.Occ.DataTypes.Framework;
    public unsafe abstract class OcaCodingManager : OcaManager, Oca.Ocf.Interfaces.IOcaCodingManager
    {
        public abstract OcaStatus GetAvailableEncodingSchemes(out System.Collections.Generic.IDictionary<Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCodingSchemeID, Oca.Occ.DataTypes.OcaString> schemes);
        public abstract OcaStatus GetAvailableDecodingSchemes(out System.Collections.Generic.IDictionary<Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCodingSchemeID, Oca.Occ.DataTypes.OcaString> schemes);

        /// <summary>
        /// Static lookup of the singleton's object number, read from native code on each access.
        /// </summary>
        public static OcaONo ObjectNumber
        {
            /// <summary>
            /// Gets the object number of the singleton instance.
            /// </summary>
            get
            {
                return (OcaONo)Module1.ocaCodingManager_ObjectNumber_Get();
            }
        }


        /// <summary>
        /// Protected constructor, as this class is abstract.
        /// </summary>
        private protected OcaCodingManager(global::OcaCodingManager* native) : base((global::OcaManager*) native)
        {
        }

        /// <summary>
        /// Protected constructor, as this class is abstract.
        /// </summary>
        protected OcaCodingManager()
        {
        }
    }
}
