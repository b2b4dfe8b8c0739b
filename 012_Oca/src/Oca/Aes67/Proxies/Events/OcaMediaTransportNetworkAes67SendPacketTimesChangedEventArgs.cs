/*
 * Packages a change to the send packet time list for event subscribers. The four common
 * property-change values are forwarded to the base args, and the intervals are exposed as a
 * ReadOnlyCollection. The constructor is internal, and no member alters the list reference after
 * it is set.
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
    /// Represents the properties of an <see cref="OcaMediaTransportNetworkAes67SendPacketTimesChangedEventArgs" /> event that can be raised.
    /// </summary>
    public sealed class OcaMediaTransportNetworkAes67SendPacketTimesChangedEventArgs : global::Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the reference handed to the constructor rather than a copy. Handlers share one
        /// collection object and cannot modify it through this wrapper.
        /// </summary>
        private global::System.Collections.ObjectModel.ReadOnlyCollection<global::Oca.Occ.DataTypes.Worker.OcaTimeInterval> m_sendPacketTimes;
        /// <summary>
        /// The SendPacketTimes
        /// </summary>
        public global::System.Collections.ObjectModel.ReadOnlyCollection<global::Oca.Occ.DataTypes.Worker.OcaTimeInterval> SendPacketTimes
        {
            get
            {
                return this.m_sendPacketTimes;
            }
        }
        
        /// <summary>
        /// Nothing is checked here: a null or empty collection is stored as is and returned
        /// unchanged by SendPacketTimes.
        /// </summary>
        internal OcaMediaTransportNetworkAes67SendPacketTimesChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, global::System.Collections.ObjectModel.ReadOnlyCollection<global::Oca.Occ.DataTypes.Worker.OcaTimeInterval> sendPacketTimes, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : 
                base(sessionID, context, emitterONo, changeType)
        {
            this.m_sendPacketTimes = sendPacketTimes;
        }
    }
}
