namespace Oca.Occ.Proxies.Workers.Actuators
{
    #region using directives

    using System;
    using System.Runtime.CompilerServices;
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Ocf.Interfaces;

    #endregion

    /// <summary>
    /// Derived class for OcaTemperatureActuator proxy. This
    /// class should contain all code specific to the OcaTemperatureActuator
    /// class in the original MDL. One instance of this object
    /// is created for each instance of the OcaTemperatureActuator
    /// in the system.
    /// </summary>
    public class OcaTemperatureActuatorProxy : OcaActuatorProxy
    {
        #region defined(__OCC_TEMPERATURE_ACTUATOR_PROXY_CS_SPECIFIC_PRE__)

        /// <summary>
        /// If this constructor is used by the derived class then the
        /// NativeProxy class should to be instantiated by the derived class.
        /// </summary>
        /// <param name="controller">Command handler controller.</param>
        protected OcaTemperatureActuatorProxy(IOcaCommandHandlerController controller)
            : base(controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaTemperatureActuatorProxy"/> class.
        /// </summary>
        /// <param name="controller">Command handler controller.</param>
        /// <param name="sessionID">Session ID.</param>
        /// <param name="targetONo">Target object number.</param>
        public unsafe OcaTemperatureActuatorProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            // Any failure in this block, whether from validation or from native creation, drops
            // into the catch below, so the base part built by the base constructor is disposed
            // before the exception leaves.
            try
            {
                // The base constructor has already run with this controller, so the null check
                // here comes after base construction and relies on the catch for cleanup.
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

                // The native proxy is created for this session and object number and stored as the
                // root pointer; SetTemperature and EndSetTemperature later cast it back to the
                // temperature actuator type, so it must come from this same create call.
                this.Native = (global::OcaRootProxy*)OcaTemperatureActuatorProxyImpl.create_new_from_controller_session_id_target_onos(controller, (ushort)sessionID, (uint)targetONo);

                // Keeps the controller and this object reachable until the native create call has
                // returned, so neither can be collected while native code is using them.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
            }
            catch
            {
                // Disposes the partly built object so nothing created so far is left behind, then
                // rethrows the original exception unchanged.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaTemperatureActuatorProxy"/> class.
        /// </summary>
        /// <param name="sessionID">Session ID.</param>
        /// <param name="targetONo">Target object number.</param>
        /// <remarks>Prefer the overload with a controller.</remarks>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaTemperatureActuatorProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }
        #endregion
        /// <returns>
        /// Type: Oca::Occ::DataTypes::Framework::OcaStatus<br></br>
        /// </returns>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetTemperature(Oca.Occ.DataTypes.Worker.OcaTemperature temperature)
        {
            // The temperature is passed to native code as a 32-bit float.
            global::OcaStatus _ret = OcaTemperatureActuatorProxyImpl.SetTemperature((global::OcaTemperatureActuatorProxy*)Native, (float)temperature);

            // Keeps this proxy alive until the native call returns, so the finalizer cannot
            // release Native while the call is still using it.
            GC.KeepAlive(this);

            // The native status is narrowed to a byte before it is cast to the managed OcaStatus,
            // so both enums must share the same byte values.
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(byte)_ret;
        }

        /// <returns>
        /// Type: Oca::Occ::DataTypes::Framework::OcaStatus<br></br>
        /// </returns>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetTemperature(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            // The handle is passed as a 32-bit unsigned value to finish the pending set request it
            // identifies.
            global::OcaStatus _ret = OcaTemperatureActuatorProxyImpl.EndSetTemperature((global::OcaTemperatureActuatorProxy*)Native, (uint)handle);

            // Keeps this proxy reachable for the length of the native call that reads Native.
            GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)(byte)_ret;
        }
    }
}
