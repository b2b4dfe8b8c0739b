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
    /// Derived class for OcaUint8Actuator proxy. This
    /// class should contain all code specific to the OcaUint8Actuator
    /// class in the original MDL. One instance of this object
    /// is created for each instance of the OcaUint8Actuator
    /// in the system.
    /// </summary>
    public class OcaUint8ActuatorProxy : OcaBasicActuatorProxy
    {
        #region defined(__OCC_UINT8_ACTUATOR_PROXY_CS_SPECIFIC_PRE__)

        /// <summary>
        /// If this constructor is used by the derived class then the
        /// NativeProxy class should to be instantiated by the derived class.
        /// </summary>
        /// <param name="controller">Command handler controller.</param>
        protected OcaUint8ActuatorProxy(IOcaCommandHandlerController controller)
            : base(controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaUint8ActuatorProxy"/> class.
        /// </summary>
        /// <param name="controller">Command handler controller.</param>
        /// <param name="sessionID">Session ID.</param>
        /// <param name="targetONo">Target object number.</param>
        public unsafe OcaUint8ActuatorProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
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
                // to the 8-bit actuator type, so it must come from this same create call.
                this.Native = (global::OcaRootProxy*)OcaUint8ActuatorProxyImpl.create_new_from_controller_session_id_target_onos(controller, (ushort)sessionID, (uint)targetONo);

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
        /// Initializes a new instance of the <see cref="OcaUint8ActuatorProxy"/> class.
        /// </summary>
        /// <param name="sessionID">Session ID.</param>
        /// <param name="targetONo">Target object number.</param>
        /// <remarks>Prefer the overload with a controller.</remarks>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaUint8ActuatorProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }
        #endregion
        /// <returns>
        /// Type: Oca::Occ::DataTypes::Framework::OcaStatus<br></br>
        /// </returns>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetSetting(Oca.Occ.DataTypes.OcaUint8 setting)
        {
            // The setting is passed to native code as a byte, so its range is 0 to 255.
            global::OcaStatus _ret = OcaUint8ActuatorProxyImpl.SetSetting((global::OcaUint8ActuatorProxy*)Native, (byte)setting);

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
            global::OcaStatus _ret = OcaUint8ActuatorProxyImpl.EndSetSetting((global::OcaUint8ActuatorProxy*)Native, (uint)handle);

            // Keeps this proxy reachable for the length of the native call.
            GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)(byte)_ret;
        }
    }
}
