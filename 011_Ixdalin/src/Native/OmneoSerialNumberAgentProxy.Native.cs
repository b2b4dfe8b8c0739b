using System;

internal struct OmneoSerialNumberAgentProxy
{
    internal IntPtr Model;
}

internal static unsafe partial class Omneo_Module1
{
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
                if (null == controller) { throw new ArgumentNullException("controller"); }
                if (OcaSessionID.Invalid == sessionID) { throw new ArgumentException("The session ID should not be invalid", "sessionID"); }
                if (OcaONo.Invalid == targetONo) { throw new ArgumentException("The target object number should not be invalid", "targetONo"); }
                Native = (global::OcaRootProxy*)OcaProxyNative.New<global::OmneoSerialNumberAgentProxy>(controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
                GC.KeepAlive(controller);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        public unsafe OcaStatus GetSerialNumber(out OcaString serialNumber)
        {
            OcaStatus status = OcaProxyNative.Get(Native, OmneoMethodIDs.SerialNumberAgent, "GetSerialNumber", io => new OcaString(OcaProxyNative.Str(io)), out serialNumber);
            GC.KeepAlive(this);
            return status;
        }
    }
}
