/*
** Version: 3.0.0.0
*/

using System;
using System.Runtime.CompilerServices;

namespace Ixdalin.Omneo
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;
    using Ixdalin.Omneo.DataTypes;

    /// <summary>
    /// The Omneo ocp1 network wrapper proxy class. This object provides a mean to configure network parameters
    /// on the device.
    /// </summary>
    /// <seealso cref="Ixdalin.Omneo.Events.OmneoOcp1NetworkCurrentDeviceTypeChangedEventArgs"/>
    /// <seealso cref="Ixdalin.Omneo.Events.OmneoOcp1NetworkProxyEventHandler"/>
    public partial class OmneoOcp1NetworkProxy : Oca.Ocp1.Ocp1NetworkProxy
    {
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="OmneoOcp1NetworkProxy"/> class from being created. This is
        /// necessary to ensure that the constructor is not used intentionally or otherwise to create new
        /// proxy instances.
        /// </summary>
        /// <param name="controller">The controller.</param>
        protected OmneoOcp1NetworkProxy(IOcaCommandHandlerController controller)  : base(controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OmneoOcp1NetworkProxy"/> class.
        /// </summary>
        /// <param name="sessionID">Representative of a device-managed connection with a controller. A SessionID of
        /// zero (0) is reserved for all commands and notifications that occur outside the scope of a
        /// particular client.</param>
        /// <param name="targetONo">The target object number.</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OmneoOcp1NetworkProxy(OcaSessionID sessionID, OcaONo targetONo) : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        #endregion

        #region Public API

        #region Invokable methods
        #region ConfigureIpLogging

        #region ConfigureIpLogging
        
        /// <overloads>
        /// <summary>
        /// This command has three overloads. For more information, click on an overload below.
        /// </summary>
        /// <seealso cref="ConfigureIpLogging(Oca.Occ.DataTypes.OcaUint8,Oca.Ocp1.Ocp1NetworkAddress)"/>
        /// <seealso cref="AsyncConfigureIpLogging(Oca.Occ.DataTypes.OcaUint8,Oca.Ocp1.Ocp1NetworkAddress)"/>
        /// </overloads>
        /// <summary>
        /// Configures IP logging that exists on the device.
        /// </summary>
        /// <param name="logLevel">The log level.</param>
        /// <param name="address">The target address.</param>
        /// <returns>OcaStatus representation of the transaction.</returns>
        /// <exception cref="ArgumentNullException">Thrown when one or more required arguments are null.</exception> 
        unsafe public OcaStatus ConfigureIpLogging(OcaUint8 logLevel, Oca.Ocp1.Ocp1NetworkAddress address)
        {
            // Checked before the native call, so a null address fails in managed code.
            if (null == address)
            {
                throw new ArgumentNullException("address");
            }
            byte __result;
            // The log level is passed through with no range check; the device decides which values
            // are valid.
            __result = OmneoOcp1NetworkProxy_ConfigureIpLogging((global::OmneoOcp1NetworkProxy*)Native, logLevel, (Ocp1NetworkAddress*)address.op_Implicit());
            // address owns the memory behind the converted pointer, so it must stay alive until
            // the native call returns.
            GC.KeepAlive(address);
            // Keeps the native proxy from being finalized during the call.
            GC.KeepAlive(this);
            return (OcaStatus)__result;
        }
        #endregion

        #region EndConfigureIpLogging

        /// <overloads>
        /// <summary>
        /// This command has one overload. For more information, click on an overload below.
        /// </summary>
        /// <seealso cref="AsyncEndConfigureIpLogging(Oca.Occ.DataTypes.OcaUint32)"/>
        /// <seealso cref="ConfigureIpLogging(Oca.Occ.DataTypes.OcaUint8,Oca.Ocp1.Ocp1NetworkAddress)"/>
        /// </overloads>
        /// <summary>
        /// This method is used to finish the configure IP logging process once an asynchronous notification has been
        /// received.
        /// </summary>
        /// <param name="handle">The correlation id provided by the asynchronous notification.</param>
        /// <returns>OcaStatus representation of the transaction.</returns>
        unsafe public OcaStatus EndConfigureIpLogging(OcaUint32 handle)
        {
            byte __result;
            // The handle correlates with the pending ConfigureIpLogging notification.
            __result = OmneoOcp1NetworkProxy_EndConfigureIpLogging((global::OmneoOcp1NetworkProxy*)Native, handle);
            // Keeps the native proxy from being finalized during the call.
            GC.KeepAlive(this);
            return (OcaStatus)__result;
        }
        #endregion

        #endregion
        #region SetCurrentDeviceType

        #region SetCurrentDeviceType
        
        /// <overloads>
        /// <summary>
        /// This command has three overloads. For more information, click on an overload below.
        /// </summary>
        /// <seealso cref="SetCurrentDeviceType(Ixdalin.Omneo.DataTypes.OmneoDeviceType)"/>
        /// <seealso cref="AsyncSetCurrentDeviceType(Ixdalin.Omneo.DataTypes.OmneoDeviceType)"/>
        /// </overloads>
        /// <summary>
        /// This is a helper method that can to used to change the current device type. This method is only available
        /// pre-commission and is queued for execution on the next reboot.
        /// </summary>
        /// <param name="deviceType">The new device type.</param>
        /// <returns>OcaStatus representation of the transaction.</returns>
        unsafe public OcaStatus SetCurrentDeviceType(OmneoDeviceType deviceType)
        {
            byte __result;
            // The cast is to the type the value already has, so it has no effect; the enum value
            // is not checked here, and the device decides whether it is accepted.
            __result = OmneoOcp1NetworkProxy_SetCurrentDeviceType((global::OmneoOcp1NetworkProxy*)Native, (OmneoDeviceType)deviceType);
            // Keeps the native proxy from being finalized during the call.
            GC.KeepAlive(this);
            return (OcaStatus)__result;
        }
        #endregion

        #region EndSetCurrentDeviceType

        /// <overloads>
        /// <summary>
        /// This command has one overload. For more information, click on an overload below.
        /// </summary>
        /// <seealso cref="AsyncEndSetCurrentDeviceType(Oca.Occ.DataTypes.OcaUint32)"/>
        /// <seealso cref="SetCurrentDeviceType(Ixdalin.Omneo.DataTypes.OmneoDeviceType)"/>
        ///  </overloads>
        /// <summary>
        /// This method is used to finish the set current device type process once an asynchronous notification has been
        /// received.
        /// </summary>
        /// <param name="handle">The correlation id provided by the asynchronous notification.</param>
        /// <returns>OcaStatus representation of the transaction.</returns>
        unsafe public OcaStatus EndSetCurrentDeviceType(OcaUint32 handle)
        {
            byte __result;
            // The handle correlates with the pending SetCurrentDeviceType notification.
            __result = OmneoOcp1NetworkProxy_EndSetCurrentDeviceType((global::OmneoOcp1NetworkProxy*)Native, handle);
            // Keeps the native proxy from being finalized during the call.
            GC.KeepAlive(this);
            return (OcaStatus)__result;
        }
        #endregion

        #endregion
        #endregion

        #endregion
    }
}
