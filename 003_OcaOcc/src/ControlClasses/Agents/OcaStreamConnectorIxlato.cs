/*
 * Concrete stream connector wrapper that adds no members; its two constructors only forward to the
 * base constructors, converting the native pointer type.
 */
using System.Runtime.CompilerServices;

namespace Oca.Occ.ControlClasses.Agents
{
    public unsafe class OcaStreamConnectorIxlato : OcaStreamConnector
    {
        private protected OcaStreamConnectorIxlato(global::OcaStreamConnectorIxlato* native) : base((global::OcaStreamConnector*) native)
        {
        }

        protected OcaStreamConnectorIxlato()
        {
        }
    }
}
