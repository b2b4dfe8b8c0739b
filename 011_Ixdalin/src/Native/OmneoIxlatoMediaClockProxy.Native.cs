/*
 * Declares the native proxy block for the Ixlato media clock and the native calls that start and
 * finish SetSubdomainName through OcaProxyNative. Also holds the managed proxy constructor, which
 * creates the native proxy for one session and target object.
 */
using System;

internal struct OmneoIxlatoMediaClockProxy
{
    internal IntPtr Model;
}

internal static unsafe partial class NativeMethods
{
    internal static OcaProxyStatus IxlatoMediaClockSetSubdomainName(OmneoIxlatoMediaClockProxy* p, OcaString* subdomainName) { return OcaProxyNative.Call(p, OmneoMethodIDs.IxlatoMediaClock, "SetSubdomainName", (IntPtr)subdomainName); }
    internal static OcaProxyStatus IxlatoMediaClockEndSetSubdomainName(OmneoIxlatoMediaClockProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

namespace Ixdalin.Omneo
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoIxlatoMediaClockProxy
    {
        public unsafe OmneoIxlatoMediaClockProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            // If creating the native proxy throws, the caller never gets an object to dispose, so
            // the constructor disposes the base itself. It then rethrows with throw; so the
            // original stack trace is kept.
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoIxlatoMediaClockProxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }
    }
}
