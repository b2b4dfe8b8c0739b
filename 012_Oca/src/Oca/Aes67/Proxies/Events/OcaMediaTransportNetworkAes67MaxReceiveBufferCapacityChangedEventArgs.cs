/*
 * Carries one maximum receive buffer capacity change to subscribers. Session, context, emitter and
 * change type go to the base property-change args, and the new capacity is kept here as an
 * OcaTimeInterval. The constructor is internal, so only this assembly creates these args. The
 * value is set once and only read afterwards.
 */
namespace Oca.Aes67.Proxies.Events
{
    using CxxForwarderType = global::System.Runtime.CompilerServices.NativeCppClassAttribute;
    using AccessedThroughPropertyAttribute = global::System.Runtime.CompilerServices.AccessedThroughPropertyAttribute;
    using CompilerGeneratedAttribute = global::System.Runtime.CompilerServices.CompilerGeneratedAttribute;
    using MarshalAsAttribute = global::System.Runtime.InteropServices.MarshalAsAttribute;
    using UnmanagedType = global::System.Runtime.InteropServices.UnmanagedType;
    using CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using DllImportAttribute = global::System.Runtime.InteropServices.DllImportAttribute;
    
    /// <summary>
    /// Represents the properties of an <see cref="OcaMediaTransportNetworkAes67MaxReceiveBufferCapacityChangedEventArgs" /> event that can be raised.
    /// </summary>
    public sealed class OcaMediaTransportNetworkAes67MaxReceiveBufferCapacityChangedEventArgs : global::Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Written only by the constructor; the class offers no member that changes it later.
        /// </summary>
        private global::Oca.Occ.DataTypes.Worker.OcaTimeInterval m_maxReceiveBufferCapacity;
        /// <summary>
        /// The MaxReceiveBufferCapacity
        /// </summary>
        public global::Oca.Occ.DataTypes.Worker.OcaTimeInterval MaxReceiveBufferCapacity
        {
            get
            {
                return this.m_maxReceiveBufferCapacity;
            }
        }
        
        /// <summary>
        /// The capacity is stored as given, with no range check or conversion, after the base
        /// constructor has taken the four shared values.
        /// </summary>
        internal OcaMediaTransportNetworkAes67MaxReceiveBufferCapacityChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, global::Oca.Occ.DataTypes.Worker.OcaTimeInterval maxReceiveBufferCapacity, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : 
                base(sessionID, context, emitterONo, changeType)
        {
            this.m_maxReceiveBufferCapacity = maxReceiveBufferCapacity;
        }
    }
}
