/*
 * Forwards flow deletion, receive latency and encoding to a native network object through the
 * wrapper's pointer, returning the native status as the managed status type. Unlike its base, the
 * class is not abstract, yet its constructors are protected or private protected, so only derived
 * types can create it.
 */
using System;

namespace Oca.Occ.ControlClasses.Agents
{
    /// <summary>
    /// Adds Ixlato flow and latency setters to the obsolete OcaNetwork base.
    /// </summary>
    public unsafe class OcaNetworkIxlato : OcaNetwork
    {
        private protected unsafe OcaNetworkIxlato(global::OcaNetworkIxlato* native)
            : base((global::OcaNetwork*)native)
        {
        }

        protected OcaNetworkIxlato()
        {
        }

        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus DeleteFlow(Oca.Occ.DataTypes.OcaUint16 flowId)
        {
            // The flow identifier is narrowed to ushort for the native call.
            DataTypes.Framework.OcaStatus result = (DataTypes.Framework.OcaStatus)global::Module1.OcaNetworkIxlato_DeleteFlow((global::OcaNetworkIxlato*)Native, (ushort)flowId);
            GC.KeepAlive(this);
            return (DataTypes.Framework.OcaStatus)result;
        }

        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetRxLatency(Oca.Occ.DataTypes.Worker.OcaTimeInterval rxLatency)
        {
            // The latency interval is passed as a float.
            DataTypes.Framework.OcaStatus result = (DataTypes.Framework.OcaStatus)global::Module1.OcaNetworkIxlato_SetRxLatency((global::OcaNetworkIxlato*)Native, (float)rxLatency);
            GC.KeepAlive(this);
            return (DataTypes.Framework.OcaStatus)result;
        }
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetEncoding(Oca.Occ.DataTypes.Network.Media.OcaEncoding encoding)
        {
            // The encoding is passed without conversion.
            DataTypes.Framework.OcaStatus result = (DataTypes.Framework.OcaStatus)global::Module1.OcaNetworkIxlato_SetEncoding((global::OcaNetworkIxlato*)Native, encoding);
            GC.KeepAlive(this);
            return (DataTypes.Framework.OcaStatus)result;
        }
    }
}
