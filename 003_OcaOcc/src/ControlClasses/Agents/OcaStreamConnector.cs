/*
 * Exposes the setters of a native stream connector as managed methods. Each method passes Native,
 * cast to the connector's native type, along with converted arguments to a Module1 function and
 * returns the resulting OcaStatus. Value-type arguments are converted by explicit casts, such as
 * OcaONo to uint and OcaStreamIndex to ushort. The one reference-type argument is null-checked and
 * kept alive across its call.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.ControlClasses.Agents
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network.Media;
    [Obsolete("This control class is no longer used since AES70-2018. It is retained for backwards compatibility.")]

    public unsafe abstract class OcaStreamConnector : OcaAgent
    {
        public OcaStatus SetOwnerNetwork(OcaONo network)
        {
            OcaStatus ret;
            ret = (OcaStatus)Module1.ocaStreamConnector_SetOwnerNetwork_Cli((global::OcaStreamConnector*) this.Native, (uint)network);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetIDAdvertised(OcaStreamConnectorID idAdvertised)
        {
            OcaStatus ret;
            if (null == idAdvertised)
            {
                throw new ArgumentNullException("idAdvertised");
            }
            // The identifier is cast straight to a pointer to its internal layout rather than
            // converted with op_Implicit. It is kept alive below because the native call uses what
            // that cast produced from it.
            ret = (OcaStatus)Module1.ocaStreamConnector_SetIDAdvertised_Cli((global::OcaStreamConnector*) this.Native, (OcaStreamConnectorID.__Internal*)idAdvertised);
            GC.KeepAlive(idAdvertised);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetSourceOrSink(OcaNetworkMediaSourceOrSink sourceOrSink)
        {
            OcaStatus ret;
            ret = (OcaStatus)Module1.ocaStreamConnector_SetSourceOrSink_Cli((global::OcaStreamConnector*) this.Native, sourceOrSink);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus DisconnectStream(OcaStreamIndex streamIndex)
        {
            OcaStatus ret;
            // The stream index is narrowed to ushort by OcaStreamIndex's explicit conversion; the
            // native function decides what that index refers to.
            ret = (OcaStatus)Module1.ocaStreamConnector_DisconnectStream_Cli((global::OcaStreamConnector*) this.Native, (ushort)streamIndex);
            GC.KeepAlive(this);
            return ret;
        }

        /// <summary>
        /// Protected constructor, as this class is abstract.
        /// </summary>
        private protected OcaStreamConnector(global::OcaStreamConnector* native) : base((global::OcaAgent*) native)
        {
        }

        
        /// <summary>
        /// This constructor sets no native pointer, so a derived class has to assign Native before
        /// these methods pass it on.
        /// </summary>
        protected OcaStreamConnector()
        {
        }
    }
}
