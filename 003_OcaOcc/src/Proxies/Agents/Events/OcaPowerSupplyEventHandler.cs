using System;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Management;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    ///    ClassGroup OcaPowerSupplyStateChangedEventArgs contains event arguments for the OCA class OcaPowerSupplyEventHandler
    /// </summary>
	public sealed class OcaPowerSupplyStateChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Value of the argument State
        /// </summary>
		private Oca.Occ.DataTypes.Management.OcaPowerSupplyState m_state;

        #region Public Properties
        
        /// <summary>
        /// Gets the value of the argument State
        /// </summary>
        public Oca.Occ.DataTypes.Management.OcaPowerSupplyState State
        {
            get
            {
                return m_state;
            }
        }
        #endregion
        /// <summary>
        /// Instantiates a new object OcaPowerSupplyStateChangedEventArgs.
        /// </summary>
        internal OcaPowerSupplyStateChangedEventArgs(
                OcaSessionID sessionID,
                Oca.Occ.DataTypes.OcaBlob context,
                OcaONo emitterONo,
                Oca.Occ.DataTypes.Management.OcaPowerSupplyState state,
                Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Captured once at construction; the class exposes no setter, so every subscriber sees
            // the same value.
            m_state = state;
        }
    }
    /// <summary>
    ///    ClassGroup OcaPowerSupplyChargingChangedEventArgs contains event arguments for the OCA class OcaPowerSupplyEventHandler
    /// </summary>
	public sealed class OcaPowerSupplyChargingChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Value of the argument Charging
        /// </summary>
		private OcaBoolean m_charging;

        #region Public Properties
        
        /// <summary>
        /// Gets the value of the argument Charging
        /// </summary>
        public OcaBoolean Charging
        {
            get
            {
                return m_charging;
            }
        }
        #endregion
        /// <summary>
        /// Instantiates a new object OcaPowerSupplyChargingChangedEventArgs.
        /// </summary>
        internal OcaPowerSupplyChargingChangedEventArgs(
                OcaSessionID sessionID,
                Oca.Occ.DataTypes.OcaBlob context,
                OcaONo emitterONo,
                OcaBoolean charging,
                Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Holds the charging flag as it was when the event was raised.
            m_charging = charging;
        }
    }
    /// <summary>
    ///    ClassGroup OcaPowerSupplyLoadFractionAvailableChangedEventArgs contains event arguments for the OCA class OcaPowerSupplyEventHandler
    /// </summary>
	public sealed class OcaPowerSupplyLoadFractionAvailableChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Value of the argument Fraction
        /// </summary>
		private OcaFloat32 m_fraction;

        #region Public Properties
        
        /// <summary>
        /// Gets the value of the argument Fraction
        /// </summary>
        public OcaFloat32 Fraction
        {
            get
            {
                return m_fraction;
            }
        }
        #endregion
        /// <summary>
        /// Instantiates a new object OcaPowerSupplyLoadFractionAvailableChangedEventArgs.
        /// </summary>
        internal OcaPowerSupplyLoadFractionAvailableChangedEventArgs(
                OcaSessionID sessionID,
                Oca.Occ.DataTypes.OcaBlob context,
                OcaONo emitterONo,
                OcaFloat32 fraction,
                Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Holds the load fraction reported by the emitter, unchanged.
            m_fraction = fraction;
        }
    }
    /// <summary>
    ///    ClassGroup OcaPowerSupplyStorageFractionAvailableChangedEventArgs contains event arguments for the OCA class OcaPowerSupplyEventHandler
    /// </summary>
	public sealed class OcaPowerSupplyStorageFractionAvailableChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Value of the argument Fraction
        /// </summary>
		private OcaFloat32 m_fraction;

        #region Public Properties
        
        /// <summary>
        /// Gets the value of the argument Fraction
        /// </summary>
        public OcaFloat32 Fraction
        {
            get
            {
                return m_fraction;
            }
        }
        #endregion
        /// <summary>
        /// Instantiates a new object OcaPowerSupplyStorageFractionAvailableChangedEventArgs.
        /// </summary>
        internal OcaPowerSupplyStorageFractionAvailableChangedEventArgs(
                OcaSessionID sessionID,
                Oca.Occ.DataTypes.OcaBlob context,
                OcaONo emitterONo,
                OcaFloat32 fraction,
                Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Holds the storage fraction reported by the emitter, unchanged.
            m_fraction = fraction;
        }
    }
    /// <summary>
    ///    Instantiable class OcaPowerSupplyEventHandler is the client event handler class for the OCA
    ///    class OcaPowerSupplyEventHandler.
    /// </summary>
    public unsafe partial class OcaPowerSupplyEventHandler : OcaAgentEventHandler
    {
        #region Constructors
        /// <summary>
        ///    Returns an instance of class OcaPowerSupplyEventHandler.
        /// </summary>
        /// <param name="objectNumber"> The LOCAL Object number to which this event handler should be attached. </param>
        /// <param name="lockable">
        ///    Indicates whether the event handler supports locking and may be locked via
        ///    the OCA::OcaAgent::LockEventHandler method.
        /// </param>
        /// <param name="role">    Optional user data. Can be the role of the object, and other text information. </param>
        [ObsoleteAttribute(
            "Use the constructor version that accepts an OCF host interface and director instance."
            )]
        public OcaPowerSupplyEventHandler(
            OcaONo objectNumber,
            OcaBoolean lockable,
            OcaString role
            ) :
            this(
                Oca.HostInterface.Interfaces.OcfHostInterface.Instance,
                Oca.Ocf.Interfaces.DirectorInstance.Director,
                objectNumber,
                lockable,
                role
                )
        {
        }
        #endregion
        #region Protected constructors
        /// <summary>
        ///    Basic constructor of OcaPowerSupplyEventHandler.
        /// </summary>
        /// <remarks>    This constructor is protected, for internal use only. </remarks>
        protected OcaPowerSupplyEventHandler()
        {
        }
        #endregion
        
        #region Events
        /// <summary>
        /// Notifies that an object has been updated
        /// </summary>
        /// <param name="sender">
        /// Object that raised the event.
        /// </param>
        /// <param name="eventArgs">
        /// An OcaPowerSupplyStateChangedEventArgs object containing event data.
        /// </param>
        public event EventHandler<OcaPowerSupplyStateChangedEventArgs> StateChanged;
        /// <summary>
        /// Notifies that an object has been updated
        /// </summary>
        /// <param name="sender">
        /// Object that raised the event.
        /// </param>
        /// <param name="eventArgs">
        /// An OcaPowerSupplyChargingChangedEventArgs object containing event data.
        /// </param>
        public event EventHandler<OcaPowerSupplyChargingChangedEventArgs> ChargingChanged;
        /// <summary>
        /// Notifies that an object has been updated
        /// </summary>
        /// <param name="sender">
        /// Object that raised the event.
        /// </param>
        /// <param name="eventArgs">
        /// An OcaPowerSupplyLoadFractionAvailableChangedEventArgs object containing event data.
        /// </param>
        public event EventHandler<OcaPowerSupplyLoadFractionAvailableChangedEventArgs> LoadFractionAvailableChanged;
        /// <summary>
        /// Notifies that an object has been updated
        /// </summary>
        /// <param name="sender">
        /// Object that raised the event.
        /// </param>
        /// <param name="eventArgs">
        /// An OcaPowerSupplyStorageFractionAvailableChangedEventArgs object containing event data.
        /// </param>
        public event EventHandler<OcaPowerSupplyStorageFractionAvailableChangedEventArgs> StorageFractionAvailableChanged;
        #endregion
        
        #region Internal event handling
        /// <remarks>
        /// This method is meant for internal usage. It is used by natives when an event needs
        /// to be raised using this event handler instance.
        /// </remarks>
        internal void InternalOnStateChanged(
                ushort sessionID
                , global::OcaBlob* context
                , uint emitterONo
                , OcaPowerSupplyState state
                , OcaPropertyChangeType changeType
                )
        {
            // Forwards the native callback unchanged; the state is passed by value, so unlike the
            // pointer arguments it needs no conversion.
            OnStateChanged(sessionID, context, emitterONo, state, changeType);
        }
        /// <remarks>
        /// This method is meant for internal usage. It is used by natives when an event needs
        /// to be raised using this event handler instance.
        /// </remarks>
        internal void InternalOnChargingChanged(
                ushort sessionID
                , global::OcaBlob* context
                , uint emitterONo
                , [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool charging
                , OcaPropertyChangeType changeType
                )
        {
            // The U1 marshalling on charging reads a one-byte native bool, matching the native
            // callback's argument; the default four-byte bool would not match.
            OnChargingChanged(sessionID, context, emitterONo, charging, changeType);
        }
        /// <remarks>
        /// This method is meant for internal usage. It is used by natives when an event needs
        /// to be raised using this event handler instance.
        /// </remarks>
        internal void InternalOnLoadFractionAvailableChanged(
                ushort sessionID
                , global::OcaBlob* context
                , uint emitterONo
                , float fraction
                , OcaPropertyChangeType changeType
                )
        {
            // The fraction arrives as a plain float and is turned into the event's OcaFloat32
            // further on.
            OnLoadFractionAvailableChanged(sessionID, context, emitterONo, fraction, changeType);
        }
        /// <remarks>
        /// This method is meant for internal usage. It is used by natives when an event needs
        /// to be raised using this event handler instance.
        /// </remarks>
        internal void InternalOnStorageFractionAvailableChanged(
                ushort sessionID
                , global::OcaBlob* context
                , uint emitterONo
                , float fraction
                , OcaPropertyChangeType changeType
                )
        {
            // Same path as the load fraction, but it raises StorageFractionAvailableChanged so
            // that subscribers can tell the two fractions apart.
            OnStorageFractionAvailableChanged(sessionID, context, emitterONo, fraction, changeType);
        }
        #endregion

    }
}
