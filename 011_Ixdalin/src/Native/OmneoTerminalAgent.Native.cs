/*
 * Lets derived terminal agents hand their native block to the base constructor as an OcaAgent
 * pointer.
 */
using System;

internal struct OmneoTerminalAgent_Native
{
    internal IntPtr Model;
}

namespace Ixdalin.Omneo
{
    public abstract partial class OmneoTerminalAgent
    {
        private protected unsafe OmneoTerminalAgent(global::OmneoTerminalAgent_Native* native)
            : base((global::OcaAgent*)native)
        {
        }
    }
}
