/*
 * Wraps the subscription manager: a constructor helper, plus calls that remove subscriptions and
 * switch notifications off and back on, each paired with an End wrapper. Pointer arguments are
 * handed to OcaProxyNative.Call as IntPtr addresses, and the memory they point to is not read
 * here.
 */
using System;

internal unsafe partial struct OcaSubscriptionManagerProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    /// <summary>
    /// No target object number is taken from the caller; the fixed value 4 is always passed, so
    /// every proxy built by this helper addresses the same object number within its session.
    /// </summary>
    internal static T* SubscriptionManagerProxyConstruct<T>(T* block, void* controller, ushort sessionID) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, (ushort)sessionID, 4); }
    internal static OcaProxyStatus SubscriptionManagerEndAddSubscription(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The two pointers go to Call as IntPtr addresses in the order given, so a1 and a2 must stay
    /// in this order.
    /// </summary>
    internal static OcaProxyStatus SubscriptionManagerRemoveSubscription(void* p, void* a1, void* a2) { return OcaProxyNative.Call(p, "OcaSubscriptionManager", "RemoveSubscription", (IntPtr)a1, (IntPtr)a2); }
    internal static OcaProxyStatus SubscriptionManagerEndRemoveSubscription(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus SubscriptionManagerDisableNotifications(void* p) { return OcaProxyNative.Call(p, "OcaSubscriptionManager", "DisableNotifications"); }
    internal static OcaProxyStatus SubscriptionManagerEndDisableNotifications(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus SubscriptionManagerReEnableNotifications(void* p) { return OcaProxyNative.Call(p, "OcaSubscriptionManager", "ReEnableNotifications"); }
    internal static OcaProxyStatus SubscriptionManagerEndReEnableNotifications(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus SubscriptionManagerEndAddPropertyChangeSubscription(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// Arguments go to Call in order: the uint first, then the two pointers as IntPtr. Swapping
    /// them would pair each value with the wrong remote parameter.
    /// </summary>
    internal static OcaProxyStatus SubscriptionManagerRemovePropertyChangeSubscription(void* p, uint a1, void* a2, void* a3) { return OcaProxyNative.Call(p, "OcaSubscriptionManager", "RemovePropertyChangeSubscription", a1, (IntPtr)a2, (IntPtr)a3); }
    internal static OcaProxyStatus SubscriptionManagerEndRemovePropertyChangeSubscription(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}
