/*
 * Carries a transmission time variation change to subscribers. The base args take the session,
 * context, emitter and change type, and the new variation is held as an OcaTimeInterval. Instances
 * can only be built inside this assembly, and the value is fixed from construction onward.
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
    /// Represents the properties of an <see cref="OcaMediaTransportNetworkAes67TransmissionTimeVariationChangedEventArgs" /> event that can be raised.
    /// </summary>
    public sealed class OcaMediaTransportNetworkAes67TransmissionTimeVariationChangedEventArgs : global::Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Assigned once by the constructor and exposed only through a getter, so every handler
        /// sees the same value.
        /// </summary>
        private global::Oca.Occ.DataTypes.Worker.OcaTimeInterval m_transmissionTimeVariation;
        /// <summary>
        /// The TransmissionTimeVariation
        /// </summary>
        public global::Oca.Occ.DataTypes.Worker.OcaTimeInterval TransmissionTimeVariation
        {
            get
            {
                return this.m_transmissionTimeVariation;
            }
        }
        
        /// <summary>
        /// The interval is stored as supplied; no range or sign check is applied before the
        /// assignment.
        /// </summary>
        internal OcaMediaTransportNetworkAes67TransmissionTimeVariationChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, global::Oca.Occ.DataTypes.Worker.OcaTimeInterval transmissionTimeVariation, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : 
                base(sessionID, context, emitterONo, changeType)
        {
            this.m_transmissionTimeVariation = transmissionTimeVariation;
        }
    }
}
