/*
 * Declares a service agent's native handle type and a constructor that passes it on as an OcaAgent
 * pointer.
 */
using System;

internal struct OmneoServiceAgent_Native
{
    internal IntPtr Model;
}

namespace Ixdalin.Omneo
{
    public abstract partial class OmneoServiceAgent
    {
        private protected unsafe OmneoServiceAgent(global::OmneoServiceAgent_Native* native)
            : base((global::OcaAgent*)native)
        {
        }
    }
}
