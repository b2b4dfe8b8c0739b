using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Agent;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.Proxies.Agents
{
    /// <summary>
    /// Represents a proxy for a OCA class OcaRamperProxy.
    /// </summary>
    public unsafe partial class OcaRamperProxy : OcaAgentProxy
    {
        /// <summary>
        /// Instantiates a new proxy for an OCA device that verified to inherit from OcaRamperProxy.
        /// </summary>
        /// <param name="controller">
        /// Command handler controller to use for sending commands. Usually, the command handler controller
        /// obtained using <see cref="Oca.Ocf.Interfaces.DirectorInstance.Director"/>.
        /// </param>
        /// <param name="sessionID">The session ID to use to contact the device.</param>
        /// <param name="targetONo">The object number of the device to contact for proxying the OcaRamper.</param>
        /// <remarks>This constructor can be used when the type of the object on the device is the one expected (i.e., and you don't want type verification performed.</remarks>
        public OcaRamperProxy
            (
                Oca.Ocf.Interfaces.IOcaCommandHandlerController controller
                , Oca.Occ.DataTypes.Framework.OcaSessionID sessionID
                , Oca.Occ.DataTypes.Framework.OcaONo targetONo
            ) :
            base(controller)
        {
            // Stays false until the native ramper proxy is created, so that the finally block can
            // release the base object when any step throws.
            bool initialized = false;

            try
            {
                // Validation comes first so that invalid arguments never reach the native
                // constructor.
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

                // Session ID and object number are narrowed to the 16-bit and 32-bit widths the
                // native constructor expects.
                Native = (global::OcaRootProxy*)native_new_OcaRamperProxy(controller.op_Implicit(),  (UInt16)sessionID, (UInt32)targetONo);
                // The controller is only passed by its native handle, so it has to stay reachable
                // until the call returns.
                System.GC.KeepAlive(controller);
                System.GC.KeepAlive(this);

                initialized = true;
            }
            finally
            {
                // A failed construction disposes the base object at once, so no half-built proxy
                // is left waiting for finalization.
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Instantiates a new proxy for an OCA device that verified to inherit from OcaRamperProxy.
        /// </summary>
        /// <param name="sessionID">The session ID to use to contact the device.</param>
        /// <param name="targetONo">The object number of the device to contact for proxying the OcaRamper.</param>
        /// <remarks>This constructor can be used when the type of the object on the device is the one expected (i.e., and you don't want type verification performed.
        /// This constructor uses an instance of "DirectorInstance.Director.CommandHandlerController" as the controller</remarks>
        [ObsoleteAttribute("Use the constructor version that accepts a controller instance.")]
        public OcaRamperProxy
            (
                Oca.Occ.DataTypes.Framework.OcaSessionID sessionID,
                Oca.Occ.DataTypes.Framework.OcaONo targetONo
            ) :
            this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        /// <summary>
        /// Instantiates a new proxy for an OcaRoot object of unknown type.
        /// </summary>
        /// <param name="controller">Command handler controller to use for sending commands.</param>
        /// <remarks>The initial object number is invalid. Should only be instantiated by a derivation proxy.</remarks>
        protected OcaRamperProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
        {
        }


        /// <summary>
        /// Should STARTS / STOPS the ramped property to vary according to the set of settings 
        /// </summary>
        /// <param name="command">The command to either start or stop the ramper</param>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK               Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR  The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_INTERNAL_ERROR   Some unknown error
        /// </returns>
       public Oca.Occ.DataTypes.Framework.OcaStatus Control
            (
                Oca.Occ.DataTypes.Agent.OcaRamperRunCommand command
            )
        {
            // Sends a start or stop request; completion is read through EndControl with the handle
            // for that request.
            OcaStatus Result = native_OcaRamperProxy_Control(
                Native
                , command
            );
            // Keeps this proxy, and so its native pointer, alive across the native call.
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
        /// <summary>
        /// Finishes  STARTS / STOPS the ramped property to vary according to the set of settings  - Read the OcaRamperProxy.Control just above.
        /// </summary>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK                   Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR      The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_PROCESSING_FAILED    The processing of the command failed
        ///     OCA_STATUS_DEVICE_ERROR         The receiving node had issues that prevented it from below to update the device
        ///     OCA_STATUS_INTERNAL_ERROR       Some unknown error
        /// </returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndControl
            (
                Oca.Occ.DataTypes.OcaUint32 handle
            )
        {
            OcaStatus Result = native_OcaRamperProxy_EndControl(
                Native
                , (UInt32)handle
            );
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
    
        /// <summary>
        /// Starts Changes the actual property that has to be ramped (should be of FLOAT / DOUBLE)
        /// </summary>
        /// <param name="property">The new ramped property</param>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK               Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR  The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_INTERNAL_ERROR   Some unknown error
        /// </returns>
       public Oca.Occ.DataTypes.Framework.OcaStatus SetRampedProperty
            (
                Oca.Occ.DataTypes.Framework.OcaProperty property
            )
        {
            // The property is passed to native code as a raw pointer taken from its handle, so a
            // null value is rejected here before any pointer is made.
            if (null == property)
            {
                throw new ArgumentNullException("property");
            }

            // Passes the native handle of the property rather than a copy, so the managed object
            // must outlive the call.
            OcaStatus Result = native_OcaRamperProxy_SetRampedProperty(
                Native
                , (OcaProperty*)property.op_Implicit()
            );
            // The collector cannot see the raw pointer, so without this the property could be
            // finalized while native code is still reading it.
            System.GC.KeepAlive(property);
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
        /// <summary>
        /// Finishes Changes the actual property that has to be ramped (should be of FLOAT / DOUBLE) - Read the OcaRamperProxy.SetRampedProperty just above.
        /// </summary>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK                   Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR      The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_PROCESSING_FAILED    The processing of the command failed
        ///     OCA_STATUS_DEVICE_ERROR         The receiving node had issues that prevented it from below to update the device
        ///     OCA_STATUS_INTERNAL_ERROR       Some unknown error
        /// </returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetRampedProperty
            (
                Oca.Occ.DataTypes.OcaUint32 handle
            )
        {
            // Finishes the request started by SetRampedProperty; the handle pairs this call with
            // that request.
            OcaStatus Result = native_OcaRamperProxy_EndSetRampedProperty(
                Native
                , (UInt32)handle
            );
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
    
        /// <summary>
        /// Starts Changes the actual time unit to use (CUE VALUE / LINEAR MIDI TIME CODE / MIDI TIME CODE (MTC) value  / MIDI BEAT (MB) - B0 ticks - / MIDI SONG (MSC) value  / NTP / FAST NTP (10us))
        /// </summary>
        /// <param name="timeMode">The new time mode to use</param>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK               Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR  The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_INTERNAL_ERROR   Some unknown error
        /// </returns>
       public Oca.Occ.DataTypes.Framework.OcaStatus SetTimeMode
            (
                Oca.Occ.DataTypes.Agent.OcaTimeMode timeMode
            )
        {
            // The time mode enum is passed by value straight through to native code.
            OcaStatus Result = native_OcaRamperProxy_SetTimeMode(
                Native
                , timeMode
            );
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
        /// <summary>
        /// Finishes Changes the actual time unit to use (CUE VALUE / LINEAR MIDI TIME CODE / MIDI TIME CODE (MTC) value  / MIDI BEAT (MB) - B0 ticks - / MIDI SONG (MSC) value  / NTP / FAST NTP (10us)) - Read the OcaRamperProxy.SetTimeMode just above.
        /// </summary>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK                   Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR      The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_PROCESSING_FAILED    The processing of the command failed
        ///     OCA_STATUS_DEVICE_ERROR         The receiving node had issues that prevented it from below to update the device
        ///     OCA_STATUS_INTERNAL_ERROR       Some unknown error
        /// </returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetTimeMode
            (
                Oca.Occ.DataTypes.OcaUint32 handle
            )
        {
            OcaStatus Result = native_OcaRamperProxy_EndSetTimeMode(
                Native
                , (UInt32)handle
            );
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
    
        /// <summary>
        /// Starts Changes the ramp start time when the TimeMode is a time interval
        /// </summary>
        /// <param name="startTime">The new ramp start time</param>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK               Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR  The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_INTERNAL_ERROR   Some unknown error
        /// </returns>
       public Oca.Occ.DataTypes.Framework.OcaStatus SetStartTime
            (
                Oca.Occ.DataTypes.Worker.OcaTimeNTP startTime
            )
        {
            // The start time is handed over as its 64-bit raw value; SetDuration, by contrast,
            // sends a single-precision interval.
            OcaStatus Result = native_OcaRamperProxy_SetStartTime(
                Native
                , (UInt64)startTime
            );
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
        /// <summary>
        /// Finishes Changes the ramp start time when the TimeMode is a time interval - Read the OcaRamperProxy.SetStartTime just above.
        /// </summary>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK                   Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR      The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_PROCESSING_FAILED    The processing of the command failed
        ///     OCA_STATUS_DEVICE_ERROR         The receiving node had issues that prevented it from below to update the device
        ///     OCA_STATUS_INTERNAL_ERROR       Some unknown error
        /// </returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetStartTime
            (
                Oca.Occ.DataTypes.OcaUint32 handle
            )
        {
            // Completes the start time change identified by handle.
            OcaStatus Result = native_OcaRamperProxy_EndSetStartTime(
                Native
                , (UInt32)handle
            );
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
    
        /// <summary>
        /// Starts Changes the ramper duration when the TimeMode is a time interval
        /// </summary>
        /// <param name="duration">The new ramper duration</param>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK               Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR  The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_INTERNAL_ERROR   Some unknown error
        /// </returns>
       public Oca.Occ.DataTypes.Framework.OcaStatus SetDuration
            (
                Oca.Occ.DataTypes.Worker.OcaTimeInterval duration
            )
        {
            // The duration is narrowed to Single for the native call, so values beyond float
            // precision are rounded.
            OcaStatus Result = native_OcaRamperProxy_SetDuration(
                Native
                , (Single)duration
            );
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
        /// <summary>
        /// Finishes Changes the ramper duration when the TimeMode is a time interval - Read the OcaRamperProxy.SetDuration just above.
        /// </summary>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK                   Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR      The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_PROCESSING_FAILED    The processing of the command failed
        ///     OCA_STATUS_DEVICE_ERROR         The receiving node had issues that prevented it from below to update the device
        ///     OCA_STATUS_INTERNAL_ERROR       Some unknown error
        /// </returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetDuration
            (
                Oca.Occ.DataTypes.OcaUint32 handle
            )
        {
            // Completes the duration change identified by handle.
            OcaStatus Result = native_OcaRamperProxy_EndSetDuration(
                Native
                , (UInt32)handle
            );
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
    
        /// <summary>
        /// Starts Changes the interpolation law
        /// </summary>
        /// <param name="law">The new interpolation law</param>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK               Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR  The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_INTERNAL_ERROR   Some unknown error
        /// </returns>
       public Oca.Occ.DataTypes.Framework.OcaStatus SetInterpolationLaw
            (
                Oca.Occ.DataTypes.Agent.OcaRamperInterpolationLaw law
            )
        {
            // The interpolation law enum is passed unchanged to native code.
            OcaStatus Result = native_OcaRamperProxy_SetInterpolationLaw(
                Native
                , law
            );
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
        /// <summary>
        /// Finishes Changes the interpolation law - Read the OcaRamperProxy.SetInterpolationLaw just above.
        /// </summary>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK                   Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR      The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_PROCESSING_FAILED    The processing of the command failed
        ///     OCA_STATUS_DEVICE_ERROR         The receiving node had issues that prevented it from below to update the device
        ///     OCA_STATUS_INTERNAL_ERROR       Some unknown error
        /// </returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetInterpolationLaw
            (
                Oca.Occ.DataTypes.OcaUint32 handle
            )
        {
            // Completes the interpolation law change identified by handle.
            OcaStatus Result = native_OcaRamperProxy_EndSetInterpolationLaw(
                Native
                , (UInt32)handle
            );
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
    
        /// <summary>
        /// Starts Changes the goal of the ramp
        /// </summary>
        /// <param name="goal">The new goal</param>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK               Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR  The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_INTERNAL_ERROR   Some unknown error
        /// </returns>
       public Oca.Occ.DataTypes.Framework.OcaStatus SetGoal
            (
                Oca.Occ.DataTypes.OcaFloat64 goal
            )
        {
            // The goal is sent as a 64-bit double, so it keeps full precision, unlike the
            // duration.
            OcaStatus Result = native_OcaRamperProxy_SetGoal(
                Native
                , (Double)goal
            );
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
        /// <summary>
        /// Finishes Changes the goal of the ramp - Read the OcaRamperProxy.SetGoal just above.
        /// </summary>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK                   Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR      The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_PROCESSING_FAILED    The processing of the command failed
        ///     OCA_STATUS_DEVICE_ERROR         The receiving node had issues that prevented it from below to update the device
        ///     OCA_STATUS_INTERNAL_ERROR       Some unknown error
        /// </returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetGoal
            (
                Oca.Occ.DataTypes.OcaUint32 handle
            )
        {
            // Completes the goal change identified by handle.
            OcaStatus Result = native_OcaRamperProxy_EndSetGoal(
                Native
                , (UInt32)handle
            );
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
    
        #region Native functions
        /// <summary>
        /// Native function to create the native proxy
        /// </summary>
        private static partial void* native_new_OcaRamperProxy(void* controller, UInt16 sessionID, UInt32 targetONo);
        /// <summary>
        /// Native function to control
        /// </summary>
        private static partial OcaStatus native_OcaRamperProxy_Control(void* classInstance, Oca.Occ.DataTypes.Agent.OcaRamperRunCommand command);
        /// <summary>
        /// Native function to end control
        /// </summary>
        private static partial OcaStatus native_OcaRamperProxy_EndControl(void* classInstance, UInt32 handle);
        /// <summary>
        /// Native function to set the ramped property
        /// </summary>
        private static partial OcaStatus native_OcaRamperProxy_SetRampedProperty(void* classInstance, OcaProperty* property);
        /// <summary>
        /// Native function to end set the ramped property
        /// </summary>
        private static partial OcaStatus native_OcaRamperProxy_EndSetRampedProperty(void* classInstance, UInt32 handle);
        /// <summary>
        /// Native function to set the time mode
        /// </summary>
        private static partial OcaStatus native_OcaRamperProxy_SetTimeMode(void* classInstance, Oca.Occ.DataTypes.Agent.OcaTimeMode timeMode);
        /// <summary>
        /// Native function to end set the time mode
        /// </summary>
        private static partial OcaStatus native_OcaRamperProxy_EndSetTimeMode(void* classInstance, UInt32 handle);
        /// <summary>
        /// Native function to set the start time
        /// </summary>
        private static partial OcaStatus native_OcaRamperProxy_SetStartTime(void* classInstance, UInt64 startTime);
        /// <summary>
        /// Native function to end set the start time
        /// </summary>
        private static partial OcaStatus native_OcaRamperProxy_EndSetStartTime(void* classInstance, UInt32 handle);
        /// <summary>
        /// Native function to set the duration
        /// </summary>
        private static partial OcaStatus native_OcaRamperProxy_SetDuration(void* classInstance, Single duration);
        /// <summary>
        /// Native function to end set the duration
        /// </summary>
        private static partial OcaStatus native_OcaRamperProxy_EndSetDuration(void* classInstance, UInt32 handle);
        /// <summary>
        /// Native function to set the interpolation law
        /// </summary>
        private static partial OcaStatus native_OcaRamperProxy_SetInterpolationLaw(void* classInstance, Oca.Occ.DataTypes.Agent.OcaRamperInterpolationLaw law);
        /// <summary>
        /// Native function to end set the interpolation law
        /// </summary>
        private static partial OcaStatus native_OcaRamperProxy_EndSetInterpolationLaw(void* classInstance, UInt32 handle);
        /// <summary>
        /// Native function to set the goal
        /// </summary>
        private static partial OcaStatus native_OcaRamperProxy_SetGoal(void* classInstance, Double goal);
        /// <summary>
        /// Native function to end set the goal
        /// </summary>
        private static partial OcaStatus native_OcaRamperProxy_EndSetGoal(void* classInstance, UInt32 handle);
        #endregion
    }
}
