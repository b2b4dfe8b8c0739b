using System;
using System.Collections.Generic;

namespace Oca.Occ.Proxies.Agents
{
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Library;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;

    /// <summary>
    /// Class holds the base proxy for the OcaLibraryProxy class in C++.
    /// </summary>
    public partial class OcaLibraryProxy : OcaLibraryBaseProxy
    {
        /// <exclude />
        protected OcaLibraryProxy(IOcaCommandHandlerController controller )
            :base(controller)
        { }

        /// <summary>
        /// Initializes a new instance of an OcaLibraryProxy.
        /// </summary>
        /// <param name="controller">The controller for the direct connection to the OCC.</param>
        /// <param name="sessionID">The session ID of the remote OCA product.</param>
        /// <param name="targetONo">The object number of the remote instance.</param>
        public unsafe OcaLibraryProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
        {
            // Same construction protocol as OcaLibraryBaseProxy. The controller-only base
            // constructor allocates no native object here, so this constructor creates it.
            bool allocationSuccessful = false;
            try
            {
                if (null == controller)
                    throw new ArgumentNullException("controller");
                if (OcaSessionID.Invalid == sessionID)
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                if (OcaONo.Invalid == targetONo)
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");

                // Allocates 24 bytes, and the delete on the failure path must free the same size.
                global::OcaLibraryProxy* nativeObject = (global::OcaLibraryProxy*)Module1.@new((UInt64)24);
                bool constructed = false;
                global::OcaLibraryProxy* constructedObject;
                try
                {
                    constructedObject = nativeObject != null ? Module1.Ocp1ConstructOcaLibraryProxyProxyControllerSessionNo32ONo32(nativeObject, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (UInt16)sessionID, (UInt32)targetONo) : null;
                    constructed = true;
                }
                finally
                {
                    // Frees the raw block only when the native constructor threw. Otherwise
                    // ownership moves to Native.
                    if (!constructed)
                    {
                        Module1.delete((void*)nativeObject, (UInt64)24);
                    }
                }

                Native = (global::OcaRootProxy*)constructedObject;

                // Keeps the controller alive until its native pointer has been used by the native
                // constructor.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);

                allocationSuccessful = true;
            }
            finally
            {
                // Releases the base state if validation, allocation or construction failed.
                if (!allocationSuccessful) base.Dispose(true);
            }
        }

        /// <summary>
        /// Initializes a new instance of an OcaLibraryProxy.
        /// </summary>
        /// <param name="sessionID">The session ID of the remote OCA product.</param>
        /// <param name="targetONo">The object number of the remote instance.</param>
        [System.Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaLibraryProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo )
        { }

        /// <summary>
        /// Method serves as the Ocp.1 proxy for ReplaceVolume(OcaLibVolID,OcaLibVol).
        /// </summary>
        /// <param name="id">The id parameter.</param>
        /// <param name="volume">The volume parameter.</param>
        /// <typeparam name="TLibVolClass">A .NET type associated with the class descriptor for a library volume object.</typeparam>
        public unsafe OcaStatus ReplaceVolume<TLibVolClass>(OcaLibVolID id, global::Oca.Occ.DataTypes.Library.OcaLibVol<TLibVolClass> volume)
        {
            // A null volume is rejected before any native work, because its contents have to be
            // marshalled.
            if (null == volume)
                throw new ArgumentNullException("volume");

            global::OcaLibraryProxy* nativeObject = (global::OcaLibraryProxy*)Native;
            // The call takes the volume ID as a raw 32-bit value.
            global::OcaStatus status = ExecuteReplaceVolume<TLibVolClass>(nativeObject, (UInt32)id, volume);
            // Keeps the managed volume alive until the native command has finished with any data
            // taken from it.
            GC.KeepAlive(volume);
            GC.KeepAlive(this);
            // The status passes through a byte, so the managed and native status values must
            // match.
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)status;
        }

        /// <summary>
        /// Completes an asynchronous ReplaceVolume, identified by the handle it returned.
        /// </summary>
        public unsafe OcaStatus EndReplaceVolume(OcaUint32 handle)
        {
            global::OcaStatus result = Module1.Ocp1CommandOcaLibraryProxyEndReplaceVolume(
            (global::OcaLibraryProxy*)Native,
            (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)result;
        }

        /// <summary>
        /// Deletes the volume with this ID on the remote device.
        /// </summary>
        public unsafe OcaStatus DeleteVolume(OcaLibVolID id)
        {
            global::OcaStatus result = Module1.Ocp1CommandOcaLibraryProxyDeleteVolume(
            (global::OcaLibraryProxy*)Native,
            (UInt32)id);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)result;
        }

        /// <summary>
        /// Completes an asynchronous DeleteVolume, identified by the handle it returned.
        /// </summary>
        public unsafe OcaStatus EndDeleteVolume(OcaUint32 handle)
        {
            global::OcaStatus result = Module1.Ocp1CommandOcaLibraryProxyEndDeleteVolume(
            (global::OcaLibraryProxy*)Native,
            (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)result;
        }

        /// <summary>
        /// Method serves as the Ocp.1 proxy for GetVolume(OcaLibVolID).
        /// </summary>
        /// <param name="id">The id parameter.</param>
        /// <param name="volume">The volume parameter.</param>
        /// <typeparam name="TLibVolClass">A .NET type associated with the class descriptor for a library volume object.</typeparam>
        public unsafe OcaStatus GetVolume<TLibVolClass>(OcaLibVolID id, out global::Oca.Occ.DataTypes.Library.OcaLibVol<TLibVolClass> volume)
        {
            global::OcaLibraryProxy* nativeObject = (global::OcaLibraryProxy*)Native;
            // On return, volume holds the converted volume. Its content should be relied on only
            // when the returned status shows success.
            global::OcaStatus status = ExecuteGetVolume<TLibVolClass>(nativeObject, (UInt32)id, out volume);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)status;
        }

        /// <summary>
        /// Method serves as the Ocp.1 proxy for EndGetVolume(OcaUint32,OcaLibVol&lt;TLibVolClass&gt;*).
        /// </summary>
        /// <param name="handle">The handle parameter.</param>
        /// <param name="volume">The volume parameter.</param>
        /// <typeparam name="TLibVolClass">A .NET type associated with the class descriptor for a library volume object.</typeparam>
        public unsafe OcaStatus EndGetVolume<TLibVolClass>(OcaUint32 handle, out global::Oca.Occ.DataTypes.Library.OcaLibVol<TLibVolClass> volume)
        {
            global::OcaLibraryProxy* nativeObject = (global::OcaLibraryProxy*)Native;
            // The handle selects which pending GetVolume result to collect.
            global::OcaStatus status = ExecuteEndGetVolume<TLibVolClass>(nativeObject, (UInt32)handle, out volume);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)status;
        }

        /// <summary>
        /// Method serves as the Ocp.1 proxy for GetVolumes(Map&lt;OcaLibVolID,OcaLibVol&gt;).
        /// </summary>
        /// <param name="volumes">The volumes parameter.</param>
        /// <typeparam name="TLibVolClass">A .NET type associated with the class descriptor for a library volume object.</typeparam>
        public unsafe OcaStatus GetVolumes<TLibVolClass>(out IDictionary<global::Oca.Occ.DataTypes.Library.OcaLibVolID, global::Oca.Occ.DataTypes.Library.OcaLibVol<TLibVolClass>> volumes)
        {
            global::OcaLibraryProxy* nativeObject = (global::OcaLibraryProxy*)Native;
            // On return, volumes holds a dictionary keyed by volume ID, converted from the native
            // map.
            global::OcaStatus status = ExecuteGetVolumes<TLibVolClass>(nativeObject, out volumes);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)status;
        }

        /// <summary>
        /// Method serves as the Ocp.1 proxy for EndGetVolumes(OcaUint32,Map&lt;OcaLibVolID,OcaLibVol&gt;).
        /// </summary>
        /// <param name="handle">The handle parameter.</param>
        /// <param name="volumes">The volumes parameter.</param>
        /// <typeparam name="TLibVolClass">A .NET type associated with the class descriptor for a library volume object.</typeparam>
        public unsafe OcaStatus EndGetVolumes<TLibVolClass>(OcaUint32 handle, out IDictionary<global::Oca.Occ.DataTypes.Library.OcaLibVolID, global::Oca.Occ.DataTypes.Library.OcaLibVol<TLibVolClass>> volumes)
        {
            global::OcaLibraryProxy* nativeObject = (global::OcaLibraryProxy*)Native;
            // The handle selects which pending GetVolumes result to collect.
            global::OcaStatus status = ExecuteEndGetVolumes<TLibVolClass>(nativeObject, (UInt32)handle, out volumes);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)status;
        }
    }
}
