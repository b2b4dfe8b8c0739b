/*
 * Checks the arguments every OMNEO agent proxy constructor shares, then builds the native proxy
 * record for the given proxy struct type and target object.
 */
using System;

/// <summary>The (controller, session, ONo) construction shared by the OMNEO agent proxies.</summary>
internal static unsafe class OmneoAgentProxyNative
{
    internal static global::OcaRootProxy* New<T>(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID,
                                                 Oca.Occ.DataTypes.Framework.OcaONo targetONo) where T : unmanaged
    {
        // The checks run in this order (controller, then session, then object number), so the
        // first bad argument is the one reported. The method IDs are set up before the proxy is
        // created.
        if (null == controller) { throw new ArgumentNullException("controller"); }
        if (Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid == sessionID) { throw new ArgumentException("The session ID should not be invalid", "sessionID"); }
        if (Oca.Occ.DataTypes.Framework.OcaONo.Invalid == targetONo) { throw new ArgumentException("The target object number should not be invalid", "targetONo"); }
        OmneoMethodIDs.Ensure();
        // Casts the typed session ID and object number to their raw ushort and uint forms for the
        // native call.
        return (global::OcaRootProxy*)OcaProxyNative.New<T>(controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
    }
}
