/*
 * Proxy entry points for OcaMediaClock, plus the event handler that relays its property-change
 * callbacks. Set calls forward by class and method name to OcaProxyNative.Call, and End calls
 * finish an operation by its handle. Each On method hands its event name and arguments to
 * OcaEventRaise.Raise. Native pointers are passed as IntPtr, and native enums are cast to the
 * types that name lookup finds from the handler's namespace.
 */
using System;

internal unsafe partial struct OcaMediaClockProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* MediaClockProxyConstruct<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    /// <summary>
    /// The type value is generic and passed through as given.
    /// </summary>
    internal static OcaProxyStatus MediaClockProxySetType<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaMediaClock", "SetType", a1); }
    internal static OcaProxyStatus MediaClockProxyEndSetType(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus MediaClockProxySetDomainID(void* p, ushort a1) { return OcaProxyNative.Call(p, "OcaMediaClock", "SetDomainID", a1); }
    internal static OcaProxyStatus MediaClockProxyEndSetDomainID(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// Only the pointer is passed, as an IntPtr; the rate it points to is not read here.
    /// </summary>
    internal static OcaProxyStatus MediaClockProxySetRate(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaMediaClock", "SetRate", (IntPtr)a1); }
    internal static OcaProxyStatus MediaClockProxyEndSetRate(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Sampling;

    partial class OcaMediaClockEventHandler
    {
        /// <summary>
        /// All construction work is done by the base class.
        /// </summary>
        public OcaMediaClockEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
        }

        internal unsafe void OnTypeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaMediaClockType clockType, global::OcaPropertyChangeType changeType)
        {
            // context is passed as an IntPtr without being read, and clockType is cast from the
            // global native enum.
            OcaEventRaise.Raise(this, "TypeChanged", sessionID, (global::System.IntPtr)context, emitterONo, (OcaMediaClockType)clockType, (OcaPropertyChangeType)changeType);
        }

        internal unsafe void OnDomainIDChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort domainID, global::OcaPropertyChangeType changeType)
        {
            OcaEventRaise.Raise(this, "DomainIDChanged", sessionID, (global::System.IntPtr)context, emitterONo, domainID, (OcaPropertyChangeType)changeType);
        }

        internal unsafe void OnCurrentRateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaMediaClockRate* currentRate, global::OcaPropertyChangeType changeType)
        {
            // currentRate is passed as an IntPtr, not converted to a managed value.
            OcaEventRaise.Raise(this, "CurrentRateChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)currentRate, (OcaPropertyChangeType)changeType);
        }

        internal unsafe void OnLockStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaMediaClockLockState lockState, global::OcaPropertyChangeType changeType)
        {
            // lockState is passed without conversion; only the change type is cast.
            OcaEventRaise.Raise(this, "LockStateChanged", sessionID, (global::System.IntPtr)context, emitterONo, lockState, (OcaPropertyChangeType)changeType);
        }
    }
}
