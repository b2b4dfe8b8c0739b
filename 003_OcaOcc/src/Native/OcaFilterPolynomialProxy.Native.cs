/*
 * Declares the polynomial filter proxy's shell with a constructor entry, a SetSampleRate call and
 * two End entries that each forward a uint handle.
 */
using System;

internal unsafe partial struct OcaFilterPolynomialProxy
{
    internal IntPtr Model;
}

namespace Oca.Native2Managed
{
    internal unsafe partial class Module1
    {
        /// <summary>
        /// Belongs to the Oca.Native2Managed Module1, not the global one, like the parametric
        /// filter's entries.
        /// </summary>
        internal static T* ajan<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
        internal static OcaProxyStatus ajat(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        internal static OcaProxyStatus ajax(void* p, float a1) { return OcaProxyNative.Call(p, "OcaFilterPolynomial", "SetSampleRate", a1); }
        internal static OcaProxyStatus ajaz(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    }
}
