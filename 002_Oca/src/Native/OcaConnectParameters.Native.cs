using System;

/// <summary>Native base of the connect parameters; the derived parameter types keep their own models.</summary>
internal struct OcaConnectParameters
{
    internal IntPtr Model;
}
