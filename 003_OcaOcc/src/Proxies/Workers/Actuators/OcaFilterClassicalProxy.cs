/*
 * Wraps a native classical-filter proxy so managed code can change a remote filter's frequency,
 * passband, shape, order and parameter. The constructor validates its arguments, allocates a
 * 24-byte native block, constructs the native proxy in it and stores the result in Native; a
 * failure frees what was built and rethrows. Each method casts Native back to the classical-filter
 * type, converts its arguments to plain native values, makes one native call and returns that
 * call's status. Set and EndSet methods come in pairs, and the EndSet variants take a 32-bit
 * handle.
 */
#region Using directives
using System;

using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;
using Oca.Ocf.Interfaces;

#endregion Using directives

namespace Oca.Occ.Proxies.Workers.Actuators
{
    /// <summary>
    /// Managed wrapper class for OcaFilterClassicalProxy.
    /// </summary>
    public class OcaFilterClassicalProxy : OcaActuatorProxy
    {
        #region Constructors

        /// <summary>Constructor for OcaFilterClassicalProxy (for derived C++/CLI use)</summary>
        protected OcaFilterClassicalProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller) { }
        
        /// <summary>Constructor for OcaFilterClassicalProxy.</summary>
        public unsafe OcaFilterClassicalProxy(
            Oca.Ocf.Interfaces.IOcaCommandHandlerController controller,
            OcaSessionID sessionID,
            OcaONo targetONo) : base(controller)
        {
            // Any exception from validation or native construction reaches the catch below, which
            // disposes this partly built proxy before rethrowing.
            try
            {
                // The cast to object makes this a plain reference check, so any == operator
                // defined for the controller type is not used.
                if(null == (object)controller) throw new System.ArgumentNullException("controller");
                if(OcaSessionID.Invalid == sessionID) throw new System.ArgumentException("The session ID should not be invalid", "sessionID");
                if(OcaONo.Invalid == targetONo) throw new System.ArgumentException("The target object number should not be invalid", "targetONo");

                // Allocates 24 bytes of native memory for the proxy. This size must match the one
                // passed to delete below.
                global::OcaFilterClassicalProxy* nativeInstance = (global::OcaFilterClassicalProxy*)Module1.@new(24ul);
                global::OcaFilterClassicalProxy* nativeProxy = null;
                bool constructed = false;
                // constructed is set only after the native constructor returns. An exception from
                // that call leaves it false, and the finally block frees the block.
                try
                {
                    if (nativeInstance != null)
                    {
                        // Constructs the native proxy in the allocated block from the controller's
                        // native pointer, the session ID as a ushort and the target object number
                        // as a uint.
                        nativeProxy = Module1.aixa(nativeInstance, (IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
                    }
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        // Frees the block with the same 24-byte size it was allocated with, so a
                        // failed construction leaks nothing.
                        Module1.delete(nativeInstance, 24ul);
                    }
                }
                // Stored as the root proxy type; every method below casts it back to the
                // classical-filter type before calling into native code.
                this.Native = (global::OcaRootProxy*)nativeProxy;
                // Keeps the controller reachable until after its native pointer has been used in
                // construction.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
            }
            catch
            {
                // Runs Dispose(true), so whatever the base constructor set up is released before
                // the exception propagates.
                Dispose(true);
                throw;
            }
        }

        /// <summary>Constructor for OcaFilterClassicalProxy (for managed use).</summary>
        [System.Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaFilterClassicalProxy(
            OcaSessionID sessionID,
            OcaONo targetONo) : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) {}
            
        #endregion Constructors

        #region Methods

        /// <summary>Method for OcaFilterClassicalProxy SetFrequency.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetFrequency(OcaFrequency frequency)
        {
            // The frequency is passed as a float, and the native status is converted back to the
            // managed OcaStatus type.
            OcaStatus returnStatus = Module1.aixe((global::OcaFilterClassicalProxy*)this.Native, (float)frequency);
            // Keeps this proxy reachable until the native call has returned, so the garbage
            // collector cannot treat it as dead while this.Native is still in use. Every method
            // below does the same.
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)returnStatus;
        }

        /// <summary>Method for OcaFilterClassicalProxy EndSetFrequency.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetFrequency(OcaUint32 handle)
        {
            // The handle is passed as a uint; this method makes no check on it.
            OcaStatus returnStatus = Module1.aixg((global::OcaFilterClassicalProxy*)this.Native, (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)returnStatus;
        }


        /// <summary>Method for OcaFilterClassicalProxy SetPassband.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetPassband(
        	Oca.Occ.DataTypes.Worker.OcaFilterPassband passband
        	)
        {
            // The passband goes to the native call cast to OcaFilterPassband, with no range check.
            OcaStatus returnStatus = Module1.aixk((global::OcaFilterClassicalProxy*)this.Native, (OcaFilterPassband)passband);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)returnStatus;
        }

        /// <summary>Method for OcaFilterClassicalProxy EndSetPassband.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetPassband(OcaUint32 handle)
        {
            OcaStatus returnStatus = Module1.aixm((global::OcaFilterClassicalProxy*)this.Native, (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)returnStatus;
        }


        /// <summary>Method for OcaFilterClassicalProxy SetShape.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetShape(
        	Oca.Occ.DataTypes.Worker.OcaClassicalFilterShape shape
        	)
        {
            OcaStatus returnStatus = Module1.aixq((global::OcaFilterClassicalProxy*)this.Native, (OcaClassicalFilterShape)shape);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)returnStatus;
        }

        /// <summary>Method for OcaFilterClassicalProxy EndSetShape.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetShape(OcaUint32 handle)
        {
            OcaStatus returnStatus = Module1.aixs((global::OcaFilterClassicalProxy*)this.Native, (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)returnStatus;
        }


        /// <summary>Method for OcaFilterClassicalProxy SetOrder.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetOrder(OcaUint16 order)
        {
            // The order is narrowed to UInt16 for the native call.
            OcaStatus returnStatus = Module1.aixw((global::OcaFilterClassicalProxy*)this.Native, (UInt16)order);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)returnStatus;
        }

        /// <summary>Method for OcaFilterClassicalProxy EndSetOrder.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetOrder(OcaUint32 handle)
        {
            OcaStatus returnStatus = Module1.aixy((global::OcaFilterClassicalProxy*)this.Native, (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)returnStatus;
        }


        /// <summary>Method for OcaFilterClassicalProxy SetParameter.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetParameter(OcaFloat32 parameter)
        {
            // The parameter is passed as a float, and its status comes back unchanged.
            OcaStatus returnStatus = Module1.aiyc((global::OcaFilterClassicalProxy*)this.Native, (float)parameter);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)returnStatus;
        }

        /// <summary>Method for OcaFilterClassicalProxy EndSetParameter.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetParameter(OcaUint32 handle)
        {
            OcaStatus returnStatus = Module1.aiye((global::OcaFilterClassicalProxy*)this.Native, (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)returnStatus;
        }


        /// <summary>Method for OcaFilterClassicalProxy SetMultiple.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetMultiple(
        	Oca.Occ.DataTypes.Framework.OcaParameterMask mask,
        	OcaFrequency frequency, 
        	Oca.Occ.DataTypes.Worker.OcaFilterPassband passband, 
        	Oca.Occ.DataTypes.Worker.OcaClassicalFilterShape shape, 
        	OcaUint16 order, 
        	OcaFloat32 parameter
        	)
        {
            // All five values are converted and sent, together with the mask, in one native call.
            // This method sends every value whatever the mask holds.
            OcaStatus returnStatus = Module1.aiyf((global::OcaFilterClassicalProxy*)this.Native, mask, (float)frequency, (OcaFilterPassband)passband, (OcaClassicalFilterShape)shape, (UInt16)order, (float)parameter);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)returnStatus;
        }

        /// <summary>Method for OcaFilterClassicalProxy EndSetMultiple.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetMultiple(OcaUint32 handle)
        {
            // Paired with SetMultiple; it takes the handle as a uint and returns the native
            // status.
            OcaStatus returnStatus = Module1.aiyh((global::OcaFilterClassicalProxy*)this.Native, (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)returnStatus;
        }
        #endregion Methods
    }
}
