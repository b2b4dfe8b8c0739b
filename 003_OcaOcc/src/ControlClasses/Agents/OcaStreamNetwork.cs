/*
 * Wraps a native stream network object with a single setter. That setter rejects a null node ID,
 * converts it with op_Implicit to a native node ID pointer and returns the native status as
 * OcaStatus. Construction goes through derived classes.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.ControlClasses.Agents
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network;
    [Obsolete("This control class is no longer used since AES70-2018. It is retained for backwards compatibility.")]

    public unsafe abstract class OcaStreamNetwork : OcaAgent
    {
        public OcaStatus SetIDAdvertised(OcaNetworkNodeID name)
        {
            OcaStatus ret;
            if (null == name)
            {
                throw new ArgumentNullException("name");
            }
            ret = (OcaStatus)Module1.ocaStreamNetwork_SetIDAdvertised_Cli((global::OcaStreamNetwork*) this.Native, (global::OcaNetworkNodeID*) name.op_Implicit());
            // The name stays reachable until the native call has finished with the pointer
            // converted from it.
            GC.KeepAlive(name);
            GC.KeepAlive(this);
            return ret;
        }

        /// <summary>
        /// Protected constructor, as this class is abstract.
        /// </summary>
        private protected OcaStreamNetwork(global::OcaStreamNetwork* native) : base((global::OcaAgent*) native)
        {
        }

        
        protected OcaStreamNetwork()
        {
        }
    }
}
