/*
 * Wraps a network manager proxy object that is allocated in unmanaged memory. The public
 * constructor validates its arguments, allocates a 24-byte block, passes it to Module1.aiex with
 * the controller and session ID, and stores the returned pointer in Native. GetNetworks then uses
 * Native to fetch the networks list through OcaProxyNative.Get. If construction fails partway, the
 * base class is disposed before the exception leaves the constructor.
 */
using System;
namespace Oca.Occ.Proxies.Managers
{
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;
using Oca.Occ.DataTypes;
    public class OcaNetworkManagerProxy : OcaManagerProxy
    {
        protected OcaNetworkManagerProxy(IOcaCommandHandlerController controller):base(controller) {}
        public unsafe OcaNetworkManagerProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID):base(controller)
        {
            var processCompleted=false;
            try
            {
                if (null==controller)
                {
                    throw new ArgumentNullException(nameof(controller));
                }
                if (OcaSessionID.Invalid==sessionID)
                {
                    throw new ArgumentException("The session ID should not be invalid", nameof(sessionID));
                }
                // If Module1.aiex throws, managedThrew is still false and the finally block frees
                // this block; once the call returns, both branches set the flag, so the block is
                // kept.
                var local = Module1.@new(24ul);
                bool managedThrew = false;
                global::OcaNetworkManagerProxy* dup;
                try
                {
                    if(null != local)
                    {
                        dup=Module1.aiex((global::OcaNetworkManagerProxy*)local,(global::IOcaCommandHandlerController*)controller.op_Implicit(),(UInt16)sessionID);
                        managedThrew = true;
                    }
                    else
                    {
                        // When the allocation returned null, Native ends up null and no exception
                        // is thrown.
                        dup=null;
                        managedThrew = true;
                    }
                }
                finally
                {
                    if(! managedThrew)
                    {
                        Module1.delete(local, 24ul);
                    }
                }
                Native= (global::OcaRootProxy*)dup;
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                processCompleted=true;
            }
            finally
            {
                if(!processCompleted)
                {
                    base.Dispose(true);
                }
            }
        }

        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaNetworkManagerProxy(OcaSessionID sessionID):this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID)
        {
        }

        public unsafe OcaStatus GetNetworks(out System.Collections.ObjectModel.ReadOnlyCollection<OcaONo> networks)
        {
            // The decoder reads a list in which each element is read as an unsigned 32-bit value
            // into v, which starts at 0, and is then cast to OcaONo.
            OcaStatus status = OcaProxyNative.Get(Native, "OcaNetworkManager", "GetNetworks", io => OcaProxyNative.List(io, x => { uint v = 0; x.U32(ref v); return (OcaONo)v; }), out networks);
            GC.KeepAlive(this);
            return status;
        }
    }
}
