/*
 * Wraps a native stream connector proxy so managed code can send commands to one remote object,
 * which is identified by a session ID and a target object number. The public constructor checks
 * its arguments, creates the native proxy and stores it in Native. Each command method forwards to
 * a matching native interop function, casts the returned code to OcaStatus and keeps this object
 * alive until the call returns. Commands come in pairs: SetX or DisconnectStream, plus an EndX
 * that takes a handle.
 */
using System;


namespace Oca.Occ.Proxies.Agents
{
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.EventSubscription;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Network.Media;
    public class OcaStreamConnectorProxy : OcaAgentProxy
    {
        /// <summary>
        /// Only hands the controller to the base class. Unlike the public constructor, it validates
        /// nothing and creates no native proxy.
        /// </summary>
        protected OcaStreamConnectorProxy(Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
        {
        }
        public unsafe OcaStreamConnectorProxy(Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
        {
            // This flag stays true until the native proxy exists. If the checks or the native
            // creation throw, the finally block disposes the half-built base object before the
            // exception leaves.
            var disposeOnException = true;
            try
            {
                if (null == controller)
                {
                    throw new ArgumentNullException("controller");
                }
                if (OcaSessionID.Invalid == sessionID)
                {
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                }
                if (OcaONo.Invalid == targetONo)
                {
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");
                }
                // The session ID is narrowed to UInt16 and the object number to UInt32 to match
                // the native signature.
                Native = Libraries.OccLibrary.NativeInterop.OcaStreamConnectorProxy.NewOcaStreamConnectorProxy(controller, (UInt16)sessionID, (UInt32)targetONo);
                // Keeps controller and this reachable until the native constructor returns, so a
                // finalizer cannot run while the native code is still using them.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                disposeOnException = false;
            }
            finally
            {
                if (disposeOnException)
                {
                    base.Dispose(true);
                }
            }
        }

        
        /// <summary>
        /// Works like the main constructor but takes the controller from the global Director
        /// instance.
        /// </summary>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaStreamConnectorProxy(OcaSessionID sessionID, OcaONo targetONo):this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetOwnerNetwork(OcaONo network)
        {
            var native = Libraries.OccLibrary.NativeInterop.OcaStreamConnectorProxy.OcaStreamConnectorProxy_SetOwnerNetwork(Native, (UInt32)network);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)native;
        }
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetOwnerNetwork(OcaUint32 handle)
        {
            var native = Libraries.OccLibrary.NativeInterop.OcaStreamConnectorProxy.OcaStreamConnectorProxy_EndSetOwnerNetwork(Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)native;
        }
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetIDAdvertised(Oca.Occ.DataTypes.Network.Media.OcaStreamConnectorID idAdvertised)
        {
            // The null check runs before Native is touched, so a null never reaches the native
            // call. The KeepAlive below keeps the ID object reachable for the length of that call.
            if (null == idAdvertised)
            {
                throw new ArgumentNullException("idAdvertised");
            }
            var native = Libraries.OccLibrary.NativeInterop.OcaStreamConnectorProxy.OcaStreamConnectorProxy_SetIDAdvertised(Native, idAdvertised);
            GC.KeepAlive(idAdvertised);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)native;
        }
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetIDAdvertised(OcaUint32 handle)
        {
            var native = Libraries.OccLibrary.NativeInterop.OcaStreamConnectorProxy.OcaStreamConnectorProxy_EndSetIDAdvertised(Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)native;
        }
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetSourceOrSink(OcaNetworkMediaSourceOrSink sourceOrSink)
        {
            var native = Libraries.OccLibrary.NativeInterop.OcaStreamConnectorProxy.OcaStreamConnectorProxy_SetSourceOrSink(Native, sourceOrSink);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)native;
        }
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetSourceOrSink(OcaUint32 handle)
        {
            var native = Libraries.OccLibrary.NativeInterop.OcaStreamConnectorProxy.OcaStreamConnectorProxy_EndSetSourceOrSink(Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)native;
        }

        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus DisconnectStream(OcaStreamIndex streamIndex)
        {
            // The stream index is narrowed to UInt16 before the native call.
            var native = Libraries.OccLibrary.NativeInterop.OcaStreamConnectorProxy.OcaStreamConnectorProxy_DisconnectStream(Native, (UInt16)streamIndex);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)native;
        }

        /// <summary>
        /// Like the other End methods, it passes the handle as UInt32 and returns the native status
        /// unchanged.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndDisconnectStream(OcaUint32 handle)
        {
            var native = Libraries.OccLibrary.NativeInterop.OcaStreamConnectorProxy.OcaStreamConnectorProxy_EndDisconnectStream(Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)native;
        }

    }
}
