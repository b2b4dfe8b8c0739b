/*
 * Defines the read-only notification argument for a change of a physical position's descriptor. It
 * carries the new OcaPositionDescriptor on top of the session, context, emitter and change type
 * held by PropertyChangedEventArgs.
 */
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Framework = Oca.Occ.DataTypes.Framework;
    using EventSubscription = Oca.Occ.DataTypes.EventSubscription;

    /// <summary>
    /// Represents a OcaPhysicalPositionPositionDescriptorChangedEventArgs event.
    /// </summary>
    public sealed class OcaPhysicalPositionPositionDescriptorChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Set only by the constructor, which does not check it for null.
        /// </summary>
        private Framework.OcaPositionDescriptor m_positionDescriptor;

        /// <summary>
        /// Gets the value of the OcaPhysicalPosition.PositionDescriptor property.
        /// </summary>
        public Framework.OcaPositionDescriptor PositionDescriptor
        {
            get { return m_positionDescriptor; }
        }

        /// <summary>
        /// Internal, so only code in this assembly creates it; the descriptor follows the emitter
        /// number in the argument list.
        /// </summary>
        internal OcaPhysicalPositionPositionDescriptorChangedEventArgs(OcaSessionID sessionID,
                                             OcaBlob context,
                                             OcaONo emitterONo,
                                             Framework.OcaPositionDescriptor positionDescriptor,
                                             EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_positionDescriptor = positionDescriptor;
        }
    }

} // namespace Oca.Occ.Proxies.Agents.Events
