/*
 * Wraps a power manager proxy object that lives in unmanaged memory and forwards power operations
 * to it. The public constructor checks the controller and session ID, allocates a 24-byte block,
 * hands it to Module1.aifo together with the controller and session ID, and keeps the returned
 * pointer in Native. Each later method passes that pointer to its own Module1 function and casts
 * the numeric result to OcaStatus. Any exception during construction disposes the base before it
 * propagates.
 */
using System;
namespace Oca.Occ.Proxies.Managers
{
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Management;
    public class OcaPowerManagerProxy : OcaManagerProxy
    {
        protected OcaPowerManagerProxy(IOcaCommandHandlerController controller):base(controller) {}
        public unsafe OcaPowerManagerProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID):base(controller)
        {
            var processCompleted=false;
            try
            {
                if (null==controller)
                {
                    throw new ArgumentNullException(nameof(controller));
                }
                // An invalid session ID is rejected before any unmanaged memory is allocated, so
                // the only cleanup on that path is the base disposal in the outer finally.
                if (OcaSessionID.Invalid==sessionID)
                {
                    throw new ArgumentException("The session ID should not be invalid", nameof(sessionID));
                }
                var local = Module1.@new(24ul);
                bool managedThrew = false;
                global::OcaPowerManagerProxy* dup;
                try
                {
                    if(null != local)
                    {
                        dup=Module1.aifo((global::OcaPowerManagerProxy*)local,(global::IOcaCommandHandlerController*)controller.op_Implicit(),(UInt16)sessionID);
                        managedThrew = true;
                    }
                    else
                    {
                        dup=null;
                        managedThrew = true;
                    }
                }
                finally
                {
                    // This branch runs only when Module1.aifo threw. The 24-byte block is then
                    // released with the same size it was allocated with.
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
        public OcaPowerManagerProxy(OcaSessionID sessionID):this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID)
        {
        }
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetState(Oca.Occ.DataTypes.Management.OcaPowerState state)
        {
            var __retVal = Module1.aifs((global::OcaPowerManagerProxy*)Native,state);
            // KeepAlive keeps this proxy reachable until the unmanaged call has returned, so the
            // object that owns Native cannot be collected while Module1.aifs is still running.
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)__retVal;
        }
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetState(OcaUint32 handle)
        {
            var __retVal = Module1.aifu((global::OcaPowerManagerProxy*)Native,(UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)__retVal;
        }
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ExchangePowerSupply(OcaONo oldPsu, OcaONo newPsu, OcaBoolean powerOffOld)
        {
            // The object numbers are passed as UInt32 and powerOffOld as a bool, and the numeric
            // status that comes back is cast to OcaStatus.
            var __retVal = Module1.aigb((global::OcaPowerManagerProxy*)Native,(UInt32)oldPsu,(UInt32)newPsu,(bool)powerOffOld);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)__retVal;
        }
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndExchangePowerSupply(OcaUint32 handle)
        {
            var __retVal = Module1.aigd((global::OcaPowerManagerProxy*)Native,(UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)__retVal;
        }
    }
}
