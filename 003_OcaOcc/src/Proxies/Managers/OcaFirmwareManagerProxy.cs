/*
 * Wraps a native firmware manager proxy so managed code can drive a firmware update over a
 * session. The public constructor allocates and builds the native object, stores it in Native, and
 * disposes the base if any step throws. Most other methods pass Native and their arguments to one
 * Module1 function, cast the result to OcaStatus, and keep the objects involved alive until the
 * call returns. Operations are paired with End methods that take an OcaUint32 handle. Nothing here
 * checks the order of calls, so each returned OcaStatus is the only report of success.
 */
#pragma warning disable 67
using System;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.Proxies.Managers
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Management;
    using Oca.Occ.DataTypes.Network;

    public class OcaFirmwareManagerProxy : OcaManagerProxy
    {
        /// <summary>
        /// For derived classes. It creates no native proxy, so Native is left for the derived class
        /// to set.
        /// </summary>
        protected OcaFirmwareManagerProxy(IOcaCommandHandlerController controller)
            : base(controller)
        {
        }

        public OcaFirmwareManagerProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID)
            : base(controller)
        {
            // Stays false until every step has succeeded. The finally block then disposes the base
            // on any exception, including the argument checks below.
            var disposeGuard = false;
            try
            {
                if (null == controller)
                    throw new ArgumentNullException("controller");

                // Rejects OcaSessionID.Invalid before any native memory is allocated.
                if (OcaSessionID.Invalid == sessionID)
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
        
                unsafe
                {
                    // Allocates 24 bytes of native memory for the proxy. The same 24 is passed to
                    // Module1.delete if construction fails.
                    global::OcaFirmwareManagerProxy* nativeMemory = (global::OcaFirmwareManagerProxy*)Module1.@new(24ul);
                    var constructed = false;
                    global::OcaFirmwareManagerProxy* nativeProxy;
                    try
                    {
                        // If the allocation returned null, no native constructor runs, and Native
                        // ends up null without an exception.
                        if (nativeMemory != null)
                            nativeProxy = Module1.aicc(nativeMemory, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID);
                        else
                            nativeProxy = null;

                        // Set only after Module1.aicc returns, so an exception from it leaves this
                        // false and triggers the cleanup below.
                        constructed = true;
                    }
                    finally
                    {
                        // Frees the raw allocation when the native constructor threw, so a failed
                        // construction does not keep the 24 bytes.
                        if (!(constructed))
                        {
                            Module1.delete((void*)nativeMemory, 24ul);
                        }
                    }

                    // Stored as the base OcaRootProxy pointer type; every method below casts it
                    // back to OcaFirmwareManagerProxy before calling.
                    Native = (global::OcaRootProxy*)nativeProxy;
                }
                
                // Keeps the controller and this object reachable until the native constructor has
                // finished using them.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                
                disposeGuard = true;
            }
            finally
            {
                if (!(disposeGuard))
                {
                    // A constructor that throws gives the caller no object to dispose, so the base
                    // is disposed here instead.
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Obsolete shortcut that uses the controller of the process-wide
        /// DirectorInstance.Director. The same argument checks still run through the chained
        /// constructor.
        /// </summary>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaFirmwareManagerProxy(OcaSessionID sessionID)
            :this(DirectorInstance.Director.CommandHandlerController, sessionID)
        {
        }
        
        public OcaStatus StartUpdateProcess()
        {
            unsafe 
            {
                OcaStatus returnStatus;
                // The raw native result is cast straight to OcaStatus and returned to the caller.
                returnStatus = (OcaStatus)Module1.aicg((global::OcaFirmwareManagerProxy*)(Native));
                // Keeps this object reachable until the native call has returned, because only its
                // Native pointer was handed over.
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        /// <summary>
        /// Forwards the handle to Module1.aici as a plain uint. No handle value is rejected here.
        /// </summary>
        public OcaStatus EndStartUpdateProcess(OcaUint32 handle)
        {
            unsafe 
            {
                OcaStatus returnStatus;
                returnStatus = (OcaStatus)Module1.aici((global::OcaFirmwareManagerProxy*)(Native), (uint)(handle));
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        public OcaStatus BeginActiveImageUpdate(OcaComponent component)
        {
            unsafe 
            {
                OcaStatus returnStatus;
                // The component is passed directly, with no conversion and no null check, unlike
                // the reference arguments elsewhere.
                returnStatus = (OcaStatus)Module1.aicj((global::OcaFirmwareManagerProxy*)(Native), component);
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        public OcaStatus EndBeginActiveImageUpdate(OcaUint32 handle)
        {
            unsafe 
            {
                OcaStatus returnStatus;
                returnStatus = (OcaStatus)Module1.aicl((global::OcaFirmwareManagerProxy*)(Native), (uint)(handle));
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        public OcaStatus AddImageData(OcaUint32 id, OcaBlob imageData)
        {
            // Checked before entering unsafe code, because the native pointer for the blob is
            // obtained by calling op_Implicit on it.
            if (null == imageData)
                throw new ArgumentNullException("imageData");

            unsafe 
            {
                OcaStatus returnStatus;
                returnStatus = (OcaStatus)Module1.aicm((global::OcaFirmwareManagerProxy*)(Native), (uint)(id), (global::OcaBlob*)imageData.op_Implicit());
                // Keeps imageData reachable until Module1.aicm returns, since the native side
                // received only its pointer.
                GC.KeepAlive(imageData);
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        public OcaStatus EndAddImageData(OcaUint32 handle)
        {
            unsafe 
            {
                OcaStatus returnStatus;
                returnStatus = (OcaStatus)Module1.aico((global::OcaFirmwareManagerProxy*)(Native), (uint)(handle));
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        /// <summary>
        /// Follows the AddImageData pattern: verifyData is null-checked, converted with op_Implicit
        /// and kept alive across the native call.
        /// </summary>
        public OcaStatus VerifyImage(OcaBlob verifyData)
        {
            if (null == verifyData)
                throw new ArgumentNullException("verifyData");

            unsafe 
            {
                OcaStatus returnStatus;
                returnStatus = (OcaStatus)Module1.aicp((global::OcaFirmwareManagerProxy*)(Native), (global::OcaBlob*)verifyData.op_Implicit());
                GC.KeepAlive(verifyData);
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        public OcaStatus EndVerifyImage(OcaUint32 handle)
        {
            unsafe 
            {
                OcaStatus returnStatus;
                returnStatus = (OcaStatus)Module1.aicr((global::OcaFirmwareManagerProxy*)(Native), (uint)(handle));
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        /// <summary>
        /// Takes no arguments, like StartUpdateProcess and EndUpdateProcess. Its End counterpart
        /// takes a handle.
        /// </summary>
        public OcaStatus EndActiveImageUpdate()
        {
            unsafe 
            {
                OcaStatus returnStatus;
                returnStatus = (OcaStatus)Module1.aics((global::OcaFirmwareManagerProxy*)(Native));
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        public OcaStatus EndEndActiveImageUpdate(OcaUint32 handle)
        {
            unsafe 
            {
                OcaStatus returnStatus;
                returnStatus = (OcaStatus)Module1.aicu((global::OcaFirmwareManagerProxy*)(Native), (uint)(handle));
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        public OcaStatus BeginPassiveComponentUpdate(OcaComponent component, OcaNetworkAddress serverAddress, OcaString updateFileName)
        {
            // Both reference arguments are checked up front, so op_Implicit is never called on a
            // null.
            if (null == serverAddress)
                throw new ArgumentNullException("serverAddress");

            if (null == updateFileName)
                throw new ArgumentNullException("updateFileName");

            unsafe 
            {
                OcaStatus returnStatus;
                // serverAddress and updateFileName go across as native pointers from op_Implicit.
                // Both are kept alive below until the call returns.
                returnStatus = (OcaStatus)Module1.aicv((global::OcaFirmwareManagerProxy*)(Native), component, (global::OcaNetworkAddress*)serverAddress.op_Implicit(), (global::OcaString*)updateFileName.op_Implicit());
                GC.KeepAlive(serverAddress);
                GC.KeepAlive(updateFileName);
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        public OcaStatus EndBeginPassiveComponentUpdate(OcaUint32 handle)
        {
            unsafe 
            {
                OcaStatus returnStatus;
                returnStatus = (OcaStatus)Module1.aicx((global::OcaFirmwareManagerProxy*)(Native), (uint)(handle));
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        public OcaStatus EndUpdateProcess()
        {
            unsafe 
            {
                OcaStatus returnStatus;
                returnStatus = (OcaStatus)Module1.aicy((global::OcaFirmwareManagerProxy*)(Native));
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        public OcaStatus EndEndUpdateProcess(OcaUint32 handle)
        {
            unsafe 
            {
                OcaStatus returnStatus;
                returnStatus = (OcaStatus)Module1.aida((global::OcaFirmwareManagerProxy*)(Native), (uint)(handle));
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }

        /// <summary>
        /// Unlike the other methods, this one reads through OcaProxyNative.Get, naming the class
        /// and method as strings. It returns the list through an out parameter alongside the
        /// status.
        /// </summary>
        public unsafe OcaStatus GetComponentVersions(out System.Collections.ObjectModel.ReadOnlyCollection<OcaVersion> componentVersions)
        {
            // The reader nests OcaProxyNative.List around OcaProxyNative.Rec<VersionModel,
            // OcaVersion>, converting each item by casting its pointer to OcaVersion.
            OcaStatus status = OcaProxyNative.Get(Native, "OcaFirmwareManager", "GetComponentVersions", io => OcaProxyNative.List(io, x => OcaProxyNative.Rec<VersionModel, OcaVersion>(x, p => (OcaVersion)(void*)p)), out componentVersions);
            GC.KeepAlive(this);
            return status;
        }
    }
}
