/*
 * Delivers a change to the receive packet time list as event args. The shared session, context,
 * emitter and change type go to the base args, and the list itself is kept as a ReadOnlyCollection
 * of OcaTimeInterval. Only this assembly can construct the args, and the field is assigned once.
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
    /// Represents the properties of an <see cref="OcaMediaTransportNetworkAes67ReceivePacketTimesChangedEventArgs" /> event that can be raised.
    /// </summary>
    public sealed class OcaMediaTransportNetworkAes67ReceivePacketTimesChangedEventArgs : global::Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// The args keep the reference they were given. ReadOnlyCollection blocks changes through
        /// this wrapper, but a change made to the list underneath would show through.
        /// </summary>
        private global::System.Collections.ObjectModel.ReadOnlyCollection<global::Oca.Occ.DataTypes.Worker.OcaTimeInterval> m_receivePacketTimes;
        /// <summary>
        /// The ReceivePacketTimes
        /// </summary>
        public global::System.Collections.ObjectModel.ReadOnlyCollection<global::Oca.Occ.DataTypes.Worker.OcaTimeInterval> ReceivePacketTimes
        {
            get
            {
                return this.m_receivePacketTimes;
            }
        }
        
        /// <summary>
        /// A null list is accepted without a check, and the property then returns null; an empty
        /// collection is passed on as empty.
        /// </summary>
        internal OcaMediaTransportNetworkAes67ReceivePacketTimesChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, global::System.Collections.ObjectModel.ReadOnlyCollection<global::Oca.Occ.DataTypes.Worker.OcaTimeInterval> receivePacketTimes, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : 
                base(sessionID, context, emitterONo, changeType)
        {
            this.m_receivePacketTimes = receivePacketTimes;
        }
    }
}
