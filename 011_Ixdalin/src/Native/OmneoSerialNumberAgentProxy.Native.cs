/*
 * Controller-side proxy for a serial-number agent. The Omneo_Module1 functions send
 * SetSerialNumber by name and finish it with End. The managed class creates its native handle in
 * the constructor and reads the serial number back with GetSerialNumber.
 */
using System;

internal struct OmneoSerialNumberAgentProxy
{
    internal IntPtr Model;
}

internal static unsafe partial class Omneo_Module1
{
    /// <summary>
    /// Both pointers are untyped; the serial number's address is forwarded as an IntPtr.
    /// </summary>
    internal static OcaProxyStatus OmneoSerialNumberAgentProxy_SetSerialNumber(void* p, void* serialNumber) { return OcaProxyNative.Call(p, OmneoMethodIDs.SerialNumberAgent, "SetSerialNumber", (IntPtr)serialNumber); }
    internal static OcaProxyStatus OmneoSerialNumberAgentProxy_EndSetSerialNumber(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;

    public partial class OmneoSerialNumberAgentProxy
    {
        public unsafe OmneoSerialNumberAgentProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoSerialNumberAgentProxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                // On failure the base part is disposed and the original exception is rethrown.
                base.Dispose(true);
                throw;
            }
        }

        public unsafe OcaStatus GetSerialNumber(out OcaString serialNumber)
        {
            // The lambda turns the reply into an OcaString, which Get hands back through
            // serialNumber.
            OcaStatus status = OcaProxyNative.Get(Native, OmneoMethodIDs.SerialNumberAgent, "GetSerialNumber", io => new OcaString(OcaProxyNative.Str(io)), out serialNumber);
            // Keeps this proxy reachable until the call that used Native has returned.
            GC.KeepAlive(this);
            return status;
        }
    }
}
