/*
 * Concrete stream network wrapper that adds two operations. Each forwards to a native function,
 * with an object number converted to uint or a latency converted to float, and returns that
 * function's status.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.ControlClasses.Agents
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    public unsafe class OcaStreamNetworkIxlato : OcaStreamNetwork
    {
        private protected OcaStreamNetworkIxlato(global::OcaStreamNetworkIxlato* native) : base((global::OcaStreamNetwork*) native)
        {
        }

        protected OcaStreamNetworkIxlato()
        {
        }

        public OcaStatus DeleteFlow(OcaONo streamConnector)
        {
            OcaStatus ret;
            // Only the connector's object number is sent, not a wrapper object, so no argument
            // needs GC.KeepAlive.
            ret = (OcaStatus)Module1.ocaStreamNetworkIxlato_DeleteFlow_Cli((global::OcaStreamNetworkIxlato*) this.Native, (uint)streamConnector);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetRxLatency(OcaTimeInterval rxLatency)
        {
            OcaStatus ret;
            ret = (OcaStatus)Module1.ocaStreamNetworkIxlato_SetRxLatency_Cli((global::OcaStreamNetworkIxlato*) this.Native, (float)rxLatency);
            GC.KeepAlive(this);
            return ret;
        }
    }
}
