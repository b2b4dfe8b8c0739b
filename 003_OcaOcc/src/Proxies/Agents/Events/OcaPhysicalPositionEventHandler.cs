using System;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    ///    Instantiable class OcaPhysicalPositionEventHandler is the client event handler class for the OCA
    ///    class OcaPhysicalPositionEventHandler.
    /// </summary>
    public unsafe partial class OcaPhysicalPositionEventHandler : OcaAgentEventHandler
    {
        #region Constructors
        /// <summary>
        ///    Returns an instance of class OcaPhysicalPositionEventHandler.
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
        public OcaPhysicalPositionEventHandler(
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
        ///    Basic constructor of OcaPhysicalPositionEventHandler.
        /// </summary>
        /// <remarks>    This constructor is protected, for internal use only. </remarks>
        protected OcaPhysicalPositionEventHandler()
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
        /// An OcaPhysicalPositionPositionDescriptorChangedEventArgs object containing event data.
        /// </param>
        public event EventHandler<OcaPhysicalPositionPositionDescriptorChangedEventArgs> PositionDescriptorChanged;
        #endregion
        
        #region Internal event handling
        /// <remarks>
        /// This method is meant for internal usage. It is used by natives when an event needs
        /// to be raised using this event handler instance.
        /// </remarks>
        internal void InternalOnPositionDescriptorChanged(
                ushort sessionID
                , global::OcaBlob* context
                , uint emitterONo
                , global::OcaPositionDescriptor* positionDescriptor
                , OcaPropertyChangeType changeType
                )
        {
            // Invoked from native code with raw pointers; forwarding to
            // OnPositionDescriptorChanged keeps the conversion of the pointers into managed values
            // in one place, so no pointer is dereferenced here.
            OnPositionDescriptorChanged(sessionID, context, emitterONo, positionDescriptor, changeType);
        }
        #endregion

    }
}
