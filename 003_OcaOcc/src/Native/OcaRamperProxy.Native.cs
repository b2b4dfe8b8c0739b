/*
 * Native new and call functions for the ramper proxy class. Each setter and Control forwards the
 * class name "OcaRamper", its method name and one argument to OcaProxyNative.Call, and each End
 * function passes the instance and a handle to OcaProxyNative.End. The argument types mirror the
 * ramper's stored properties: byte-sized enums for command, time mode and law, a 64-bit start
 * time, a float duration and a double goal.
 */
using System;

/// <summary>
/// Global struct used as the type argument of New; separate from the namespaced class of the same
/// name.
/// </summary>
internal struct OcaRamperProxy { internal IntPtr Model; }

namespace Oca.Occ.Proxies.Agents
{
    public unsafe partial class OcaRamperProxy
    {
        /// <summary>
        /// Builds the native proxy for one controller, session and target object number.
        /// </summary>
        private static partial void* native_new_OcaRamperProxy(void* controller, UInt16 sessionID, UInt32 targetONo) { return OcaProxyNative.New<global::OcaRamperProxy>(controller, sessionID, targetONo); }
        /// <summary>
        /// The run command enum is sent as its own type; on the local model side Control converts
        /// it to a byte.
        /// </summary>
        private static partial global::OcaStatus native_OcaRamperProxy_Control(void* classInstance, Oca.Occ.DataTypes.Agent.OcaRamperRunCommand command) { return OcaProxyNative.Call(classInstance, "OcaRamper", "Control", command); }
        private static partial global::OcaStatus native_OcaRamperProxy_EndControl(void* classInstance, UInt32 handle) { return OcaProxyNative.End(classInstance, handle); }
        /// <summary>
        /// The ramped property record goes by address, cast to IntPtr.
        /// </summary>
        private static partial global::OcaStatus native_OcaRamperProxy_SetRampedProperty(void* classInstance, global::OcaProperty* property) { return OcaProxyNative.Call(classInstance, "OcaRamper", "SetRampedProperty", (IntPtr)property); }
        private static partial global::OcaStatus native_OcaRamperProxy_EndSetRampedProperty(void* classInstance, UInt32 handle) { return OcaProxyNative.End(classInstance, handle); }
        private static partial global::OcaStatus native_OcaRamperProxy_SetTimeMode(void* classInstance, Oca.Occ.DataTypes.Agent.OcaTimeMode timeMode) { return OcaProxyNative.Call(classInstance, "OcaRamper", "SetTimeMode", timeMode); }
        private static partial global::OcaStatus native_OcaRamperProxy_EndSetTimeMode(void* classInstance, UInt32 handle) { return OcaProxyNative.End(classInstance, handle); }
        /// <summary>
        /// The 64-bit value is passed unchanged; its meaning, absolute or relative, depends on the
        /// time mode stored on the ramper.
        /// </summary>
        private static partial global::OcaStatus native_OcaRamperProxy_SetStartTime(void* classInstance, UInt64 startTime) { return OcaProxyNative.Call(classInstance, "OcaRamper", "SetStartTime", startTime); }
        private static partial global::OcaStatus native_OcaRamperProxy_EndSetStartTime(void* classInstance, UInt32 handle) { return OcaProxyNative.End(classInstance, handle); }
        /// <summary>
        /// Duration is a single-precision value, matching the float32 the ramper stores.
        /// </summary>
        private static partial global::OcaStatus native_OcaRamperProxy_SetDuration(void* classInstance, Single duration) { return OcaProxyNative.Call(classInstance, "OcaRamper", "SetDuration", duration); }
        private static partial global::OcaStatus native_OcaRamperProxy_EndSetDuration(void* classInstance, UInt32 handle) { return OcaProxyNative.End(classInstance, handle); }
        private static partial global::OcaStatus native_OcaRamperProxy_SetInterpolationLaw(void* classInstance, Oca.Occ.DataTypes.Agent.OcaRamperInterpolationLaw law) { return OcaProxyNative.Call(classInstance, "OcaRamper", "SetInterpolationLaw", law); }
        private static partial global::OcaStatus native_OcaRamperProxy_EndSetInterpolationLaw(void* classInstance, UInt32 handle) { return OcaProxyNative.End(classInstance, handle); }
        /// <summary>
        /// The goal is a double, matching the float64 Goal property.
        /// </summary>
        private static partial global::OcaStatus native_OcaRamperProxy_SetGoal(void* classInstance, Double goal) { return OcaProxyNative.Call(classInstance, "OcaRamper", "SetGoal", goal); }
        private static partial global::OcaStatus native_OcaRamperProxy_EndSetGoal(void* classInstance, UInt32 handle) { return OcaProxyNative.End(classInstance, handle); }
    }
}
