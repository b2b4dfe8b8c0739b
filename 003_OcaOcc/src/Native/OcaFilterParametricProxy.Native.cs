/*
 * Declares the parametric filter proxy's shell and its entry points. aizd constructs through
 * OcaProxyNative.Construct, and each setter sends its values under "OcaFilterParametric" through
 * OcaProxyNative.Call, paired with an End entry for its handle.
 */
using System;

internal unsafe partial struct OcaFilterParametricProxy
{
    internal IntPtr Model;
}

namespace Oca.Native2Managed
{
    internal unsafe partial class Module1
    {
        /// <summary>
        /// This Module1 lives in Oca.Native2Managed, so it is a different class from the
        /// global-namespace Module1 of the other files, and its members are reached through that
        /// namespace.
        /// </summary>
        internal static T* aizd<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
        internal static OcaProxyStatus aizh(void* p, float a1) { return OcaProxyNative.Call(p, "OcaFilterParametric", "SetFrequency", a1); }
        internal static OcaProxyStatus aizj(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        internal static OcaProxyStatus aizn<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaFilterParametric", "SetShape", a1); }
        internal static OcaProxyStatus aizp(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        internal static OcaProxyStatus aizt(void* p, float a1) { return OcaProxyNative.Call(p, "OcaFilterParametric", "SetWidthParameter", a1); }
        internal static OcaProxyStatus aizv(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        internal static OcaProxyStatus aizz(void* p, float a1) { return OcaProxyNative.Call(p, "OcaFilterParametric", "SetInbandGain", a1); }
        internal static OcaProxyStatus ajab(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        internal static OcaProxyStatus ajaf(void* p, float a1) { return OcaProxyNative.Call(p, "OcaFilterParametric", "SetShapeParameter", a1); }
        internal static OcaProxyStatus ajah(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        /// <summary>
        /// SetMultiple passes six arguments in order; only the first and third are generic, and the
        /// rest are floats.
        /// </summary>
        internal static OcaProxyStatus ajai<T1, T3>(void* p, T1 a1, float a2, T3 a3, float a4, float a5, float a6) { return OcaProxyNative.Call(p, "OcaFilterParametric", "SetMultiple", a1, a2, a3, a4, a5, a6); }
        internal static OcaProxyStatus ajak(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    }
}
