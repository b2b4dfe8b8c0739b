/*
 * Wraps a native library manager proxy so managed code can delete libraries and apply patches over
 * a session. Construction validates the arguments, allocates 24 bytes, builds the native object
 * with Module1.aidd and stores it in Native. If anything throws along the way, the base is
 * disposed. DeleteLibrary and ApplyPatch each have an End counterpart that takes an OcaUint32
 * handle. All four cast a Module1 result to OcaStatus and keep the objects involved alive until
 * the call returns.
 */
#pragma warning disable 67
using System;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.Proxies.Managers
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Library;

    public class OcaLibraryManagerProxy : OcaManagerProxy
    {
        /// <summary>
        /// For derived classes; no native proxy is created, so Native is left for them to set.
        /// </summary>
        protected OcaLibraryManagerProxy(IOcaCommandHandlerController controller)
            : base(controller)
        {
        }

        public OcaLibraryManagerProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID)
            : base(controller)
        {
            // Guards the whole constructor: if any statement before it is set to true throws, the
            // finally block disposes the base.
            var disposeGuard = false;
            try
            {
                if (null == controller)
                    throw new ArgumentNullException("controller");

                if (OcaSessionID.Invalid == sessionID)
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
        
                unsafe
                {
                    global::OcaLibraryManagerProxy* nativeMemory = (global::OcaLibraryManagerProxy*)Module1.@new(24ul);
                    var constructed = false;
                    global::OcaLibraryManagerProxy* nativeProxy;
                    try
                    {
                        // A null allocation skips Module1.aidd and leaves Native null without
                        // throwing.
                        if (nativeMemory != null)
                            nativeProxy = Module1.aidd(nativeMemory, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID);
                        else
                            nativeProxy = null;

                        constructed = true;
                    }
                    finally
                    {
                        // Reached with constructed still false only when Module1.aidd threw; the
                        // raw 24 bytes are then released.
                        if (!(constructed))
                        {
                            Module1.delete((void*)nativeMemory, 24ul);
                        }
                    }

                    // Stored as an OcaRootProxy pointer and cast back to OcaLibraryManagerProxy in
                    // each method below.
                    Native = (global::OcaRootProxy*)nativeProxy;
                }
                
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                
                disposeGuard = true;
            }
            finally
            {
                if (!(disposeGuard))
                {
                    // The caller never receives a partly built proxy, so the base is disposed here
                    // instead.
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Obsolete shortcut that uses DirectorInstance.Director's controller. The chained
        /// constructor still validates the session ID.
        /// </summary>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaLibraryManagerProxy(OcaSessionID sessionID)
            :this(DirectorInstance.Director.CommandHandlerController, sessionID)
        {
        }
        
        public OcaStatus DeleteLibrary(OcaONo id)
        {
            unsafe 
            {
                OcaStatus returnStatus;
                // The OcaONo is passed to Module1.aidh as a plain uint, with no range check here.
                returnStatus = (OcaStatus)Module1.aidh((global::OcaLibraryManagerProxy*)(Native), (uint)(id));
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        public OcaStatus EndDeleteLibrary(OcaUint32 handle)
        {
            unsafe 
            {
                OcaStatus returnStatus;
                returnStatus = (OcaStatus)Module1.aidj((global::OcaLibraryManagerProxy*)(Native), (uint)(handle));
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        public OcaStatus ApplyPatch(OcaLibVolIdentifier id)
        {
            // Unlike the OcaONo taken by DeleteLibrary, this identifier is a reference. It is
            // null-checked before its native pointer is taken.
            if (null == id)
                throw new ArgumentNullException("id");

            unsafe 
            {
                OcaStatus returnStatus;
                returnStatus = (OcaStatus)Module1.aidt((global::OcaLibraryManagerProxy*)(Native), (global::OcaLibVolIdentifier*)id.op_Implicit());
                // Keeps id reachable until Module1.aidt returns, since the native side received
                // only its pointer.
                GC.KeepAlive(id);
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
        
        /// <summary>
        /// Forwards the handle to Module1.aidv and returns the result as OcaStatus, like the other
        /// End methods.
        /// </summary>
        public OcaStatus EndApplyPatch(OcaUint32 handle)
        {
            unsafe 
            {
                OcaStatus returnStatus;
                returnStatus = (OcaStatus)Module1.aidv((global::OcaLibraryManagerProxy*)(Native), (uint)(handle));
                GC.KeepAlive(this);
                
                return returnStatus;
            }
        }
    }
}
