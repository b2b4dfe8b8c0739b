namespace Oca.Occ.Proxies.Workers.Actuators
{
    #region using directives

    using System;
    using System.Runtime.CompilerServices;
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;

    #endregion

    /// <summary>
    /// Derived class for OcaUint32Actuator proxy. This
    /// class should contain all code specific to the OcaUint32Actuator
    /// class in the original MDL. One instance of this object
    /// is created for each instance of the OcaUint32Actuator
    /// in the system.
    /// </summary>
    public class OcaUint32ActuatorProxy : OcaBasicActuatorProxy
    {
        #region defined(__OCC_UINT32_ACTUATOR_PROXY_CS_SPECIFIC_PRE__)

        /// <summary>
        /// If this constructor is used by the derived class then the
        /// NativeProxy class should to be instantiated by the derived class.
        /// </summary>
        /// <param name="controller">Command handler controller.</param>
        protected OcaUint32ActuatorProxy(IOcaCommandHandlerController controller)
            : base(controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaUint32ActuatorProxy"/> class.
        /// </summary>
        /// <param name="controller">Command handler controller.</param>
        /// <param name="sessionID">Session ID.</param>
        /// <param name="targetONo">Target object number.</param>
        public unsafe OcaUint32ActuatorProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            // Any failure in this block drops into the catch below, so the base part is disposed
            // before the exception leaves.
            try
            {
                // The base constructor has already run with this controller, so the null check
                // here relies on the catch for cleanup.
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

                // The native proxy is stored as the root pointer; the setters later cast it back
                // to the 32-bit actuator type, so it must come from this same create call.
                this.Native = (global::OcaRootProxy*)OcaUint32ActuatorProxyImpl.create_new_from_controller_session_id_target_onos(controller, (ushort)sessionID, (uint)targetONo);

                // Keeps the controller and this object reachable until the native create call has
                // returned.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
            }
            catch
            {
                // Disposes the partly built object, then rethrows the original exception
                // unchanged.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaUint32ActuatorProxy"/> class.
        /// </summary>
        /// <param name="sessionID">Session ID.</param>
        /// <param name="targetONo">Target object number.</param>
        /// <remarks>Prefer the overload with a controller.</remarks>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaUint32ActuatorProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }
        #endregion
        /// <returns>
        /// Type: Oca::Occ::DataTypes::Framework::OcaStatus<br></br>
        /// </returns>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetSetting(Oca.Occ.DataTypes.OcaUint32 setting)
        {
            // The setting is passed to native code as an unsigned 32-bit value.
            global::OcaStatus _ret = OcaUint32ActuatorProxyImpl.SetSetting((global::OcaUint32ActuatorProxy*)Native, (uint)setting);

            // Keeps this proxy alive until the native call returns, so Native is not released
            // while it is in use.
            GC.KeepAlive(this);

            // The native status is narrowed to a byte before it is cast to the managed OcaStatus,
            // so both enums must share the same byte values.
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(byte)_ret;
        }

        /// <returns>
        /// Type: Oca::Occ::DataTypes::Framework::OcaStatus<br></br>
        /// </returns>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetSetting(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            // The handle is passed as a 32-bit unsigned value to finish the pending set request it
            // identifies.
            global::OcaStatus _ret = OcaUint32ActuatorProxyImpl.EndSetSetting((global::OcaUint32ActuatorProxy*)Native, (uint)handle);

            // Keeps this proxy reachable for the length of the native call.
            GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)(byte)_ret;
        }
    }
}
