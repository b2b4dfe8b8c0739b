/*
 * Client-side proxy that pairs a managed object with an unmanaged one reached through the Native
 * pointer. The public constructor checks the controller, session ID and target object number,
 * allocates a 24-byte block with Module1.@new, passes it to Module1.aisz and stores the result in
 * Native; any failure disposes the base and rethrows. Each Set method then hands Native and its
 * converted arguments to one Module1 function and returns the resulting status, and each EndSet
 * method does the same with a uint handle. GC.KeepAlive after every call keeps managed objects
 * reachable while pointers taken from them are in use.
 */
using System;

namespace Oca.Occ.Proxies.Workers.Actuators
{
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;
using Oca.Occ.DataTypes;
using Oca.Occ.Proxies;
using Oca.Ocf.Interfaces;

	/// <summary>
	/// Inherits Native, Dispose and the controller handling from OcaActuatorProxy. Every method
	/// here casts Native back to the global OcaDynamicsProxy pointer type, so Native must hold a
	/// pointer of that kind before any of them is called.
	/// </summary>
	public class OcaDynamicsProxy : OcaActuatorProxy
	{
		/// <summary>
		/// Passes the controller to the base and does nothing else: this overload makes no argument
		/// checks and no unmanaged allocation.
		/// </summary>
		protected OcaDynamicsProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
			: base(controller)
		{
		}

        /// <summary>
        /// The checks run in the order controller, session ID, target object number, so a call with
        /// several bad arguments reports the first of these; the base constructor has already
        /// received the controller before any check runs.
        /// </summary>
        public unsafe OcaDynamicsProxy( Oca.Ocf.Interfaces.IOcaCommandHandlerController controller,
                                        OcaSessionID sessionID,
                                        OcaONo targetONo)
            : base(controller)
		{
			// The try spans validation as well as allocation, so even an ArgumentException leads
			// to base.Dispose(true) before it propagates.
			try
			{
                if(null == controller)
                {
                    throw new ArgumentNullException("controller");
                }
                if(OcaSessionID.Invalid == sessionID)
                {
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                }
                if(OcaONo.Invalid == targetONo)
                {
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");
                }


                // The 24-byte size here must equal the size given to Module1.delete below, because
                // that call frees this same block on failure.
                global::OcaDynamicsProxy* allocated = (global::OcaDynamicsProxy*)Module1.@new(24ul);
                global::OcaDynamicsProxy* native = null;
                // If @new returns null, aisz is skipped, native stays null and Native is set to
                // null without any exception being thrown.
                if (null != allocated)
                {
                    // constructed becomes true only after aisz returns. If aisz throws, the
                    // finally frees the block so it is not leaked; on success the block is kept
                    // and reached through Native.
                    bool constructed = false;
                    try
                    {
                        // The controller is turned into an unmanaged pointer through op_Implicit,
                        // and the session ID and object number are narrowed to ushort and uint for
                        // the call.
                        native = Module1.aisz(
                                    allocated,
                                    (IOcaCommandHandlerController*)controller.op_Implicit(),
                                    (ushort)sessionID,
                                    (uint)targetONo);
                        constructed = true;
                    }
                    finally
                    {
                        if (!constructed)
                        {
                            Module1.delete((void*)allocated, 24ul);
                        }
                    }
                }
                // Stored as the base OcaRootProxy pointer type; every method below casts it back
                // to global::OcaDynamicsProxy before use.
                this.Native = (global::OcaRootProxy*)native;

                // Keeps the controller and this proxy reachable up to this point, so neither can
                // be collected while pointers taken from them are still in use by the calls above.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
            }
			catch (Exception)
			{
				// Releases whatever the base constructor set up, then rethrows with the original
				// stack trace; because the exception leaves the constructor, the caller never
				// receives a half-built proxy.
				base.Dispose(true);
				throw;
			}	
		}
        
        /// <summary>
        /// Chains to the main constructor with the controller from
        /// DirectorInstance.Director.CommandHandlerController, so the same checks and cleanup
        /// apply; callers get a compile-time warning pointing them to the overload that takes a
        /// controller.
        /// </summary>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaDynamicsProxy(    OcaSessionID sessionID,
                                    OcaONo targetONo)
            : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}


        /// <summary>
        /// The enum value is passed as is, and the Module1 result is converted to the Framework
        /// OcaStatus returned to the caller. Native is used directly, so the proxy must come from a
        /// constructor that set it.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetFunction(OcaDynamicsFunction dynamicsFunction)
        {
            OcaStatus status =  Module1.aitj(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    dynamicsFunction);
            // Keeps the proxy reachable until the unmanaged call has returned, so the collector
            // cannot reclaim it while its Native pointer is in use; every method below ends the
            // same way.
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        /// <summary>
        /// The EndSet methods take only an OcaUint32 handle, narrowed to uint, plus Native; the
        /// same pattern repeats for each property below.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetFunction(OcaUint32 handle)
        {
            OcaStatus status =  Module1.aitl(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        /// <summary>
        /// The OcaFloat32 is converted explicitly to float; the time and decibel setters below
        /// convert their arguments the same way.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetRatio(OcaFloat32 ratio)
        {
            OcaStatus status =  Module1.aitp(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (float)ratio);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetRatio(OcaUint32 handle)
        {
            OcaStatus status =  Module1.aitr(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        /// <summary>
        /// The null check comes before op_Implicit, so a null threshold raises
        /// ArgumentNullException instead of failing inside the conversion.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetThreshold(Oca.Occ.DataTypes.Worker.OcaDBr threshold)
        {
            if(null == threshold)
            {
                throw new ArgumentNullException("threshold");
            }

            OcaStatus status =  Module1.aitv(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (OcaDBr*)threshold.op_Implicit());
            // The threshold is kept reachable until aitv returns, because that call received a
            // pointer obtained from it.
            GC.KeepAlive(threshold);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetThreshold(OcaUint32 handle)
        {
            OcaStatus status =  Module1.aitx(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        /// <summary>
        /// The presentation unit is passed unchanged as an enum value, as is the detection law in
        /// SetDetectorLaw.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetThresholdPresentationUnits(OcaPresentationUnit units)
        {
            OcaStatus status =  Module1.aiub(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    units);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetThresholdPresentationUnits(OcaUint32 handle)
        {
            OcaStatus status =  Module1.aiud(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetDetectorLaw(OcaLevelDetectionLaw law)
        {
            OcaStatus status =  Module1.aiuh(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    law);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetDetectorLaw(OcaUint32 handle)
        {
            OcaStatus status =  Module1.aiuj(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        /// <summary>
        /// The interval is converted to float, and the proxy applies no range check of its own;
        /// release and hold times below follow the same path.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetAttackTime(OcaTimeInterval time)
        {
            OcaStatus status =  Module1.aiun(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (float)time);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetAttackTime(OcaUint32 handle)
        {
            OcaStatus status =  Module1.aiup(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetReleaseTime(OcaTimeInterval time)
        {
            OcaStatus status =  Module1.aiut(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (float)time);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetReleaseTime(OcaUint32 handle)
        {
            OcaStatus status =  Module1.aiuv(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetHoldTime(OcaTimeInterval time)
        {
            OcaStatus status =  Module1.aiuz(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (float)time);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetHoldTime(OcaUint32 handle)
        {
            OcaStatus status =  Module1.aivb(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        /// <summary>
        /// Floor and ceiling are sent through separate calls, and nothing in this proxy compares
        /// one with the other.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetDynamicGainFloor(OcaDB limit)
        {
            OcaStatus status =  Module1.aivf(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (float)limit);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetDynamicGainFloor(OcaUint32 handle)
        {
            OcaStatus status =  Module1.aivh(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetDynamicGainCeiling(OcaDB limit)
        {
            OcaStatus status =  Module1.aivl(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (float)limit);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetDynamicGainCeiling(OcaUint32 handle)
        {
            OcaStatus status =  Module1.aivn(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetKneeParameter(OcaFloat32 parameter)
        {
            OcaStatus status =  Module1.aivr(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (float)parameter);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetKneeParameter(OcaUint32 handle)
        {
            OcaStatus status =  Module1.aivt(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetSlope(OcaFloat32 slope)
        {
            OcaStatus status =  Module1.aivx(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (float)slope);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetSlope(OcaUint32 handle)
        {
            OcaStatus status =  Module1.aivz(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        /// <summary>
        /// All eleven values are sent with the mask on every call, so the values the mask does not
        /// select still have to be supplied, and threshold must be non-null even when the mask
        /// leaves it out. There is no ratio argument; SetRatio is the way to change it shown here.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetMultiple(    OcaParameterMask mask,
                                                OcaDynamicsFunction function,
                                                Oca.Occ.DataTypes.Worker.OcaDBr threshold,
                                                OcaPresentationUnit thresholdPresentationUnits,
                                                OcaLevelDetectionLaw detectorLaw,
                                                OcaTimeInterval attackTime,
                                                OcaTimeInterval releaseTime,
                                                OcaTimeInterval holdTime,
                                                OcaDB dynamicGainCeiling,
                                                OcaDB dynamicGainFloor,
                                                OcaFloat32 kneeParameter,
                                                OcaFloat32 slope)
        {
            if(null == threshold)
            {
                throw new ArgumentNullException("threshold");
            }

            // The order of the arguments must match aiwa: the ceiling comes before the floor here,
            // and swapping the two would send each value to the other's slot.
            OcaStatus status =  Module1.aiwa(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    mask,
                                    function,
                                    (OcaDBr*)threshold.op_Implicit(),
                                    thresholdPresentationUnits,
                                    detectorLaw,
                                    (float)attackTime,
                                    (float)releaseTime,
                                    (float)holdTime,
                                    (float)dynamicGainCeiling,
                                    (float)dynamicGainFloor,
                                    (float)kneeParameter,
                                    (float)slope);
            // The threshold is kept reachable until aiwa has returned, since that call was given a
            // pointer obtained from it.
            GC.KeepAlive(threshold);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }



        /// <summary>
        /// Takes the handle for a SetMultiple operation, narrowed to uint, just as the
        /// single-property EndSet methods do.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetMultiple(OcaUint32 handle)
        {
            OcaStatus status =  Module1.aiwc(
                                    (global::OcaDynamicsProxy*)this.Native,
                                    (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)status;
        }


    }

}
