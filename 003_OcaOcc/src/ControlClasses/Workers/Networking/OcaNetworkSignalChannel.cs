/*
 * Abstract managed base for obsolete network signal channel objects: it forwards the advertised
 * ID, network, connector membership and remote channel ID to native functions. Each method casts
 * Native to this type's native pointer, passes object numbers as uint and pin indexes as ushort,
 * and returns the native code as OcaStatus. It also calls GC.KeepAlive so that this and any
 * reference argument outlive the call. Instances come only from subclasses, through the two
 * protected constructors.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Networking
{
    using Oca.Occ.ControlClasses.Workers.Networking;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.Occ.DataTypes;
    using Oca.Occ.Proxies;
    [Obsolete("This control class is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public abstract unsafe class OcaNetworkSignalChannel : OcaWorker
    {
        /// <param name="idAdvertised">IdAdvertised must not be null, and reference a valid object.</param>
        [SuppressMessage( "Microsoft.Design", "CA1062", Justification = "Managed wrapper does required argument check(s)." )]
        public unsafe OcaStatus
        SetIDAdvertised(
            OcaNetworkSignalChannelID idAdvertised
            )
        {
            // Checked before the native call, so the native function never receives a null ID.
            if ( null == idAdvertised )
                throw new ArgumentNullException( "idAdvertised" );
            OcaStatus result = (OcaStatus) NativeMethods.occ_ocanetworksignalchannel_setidadvertised( (global::OcaNetworkSignalChannel*) Native, idAdvertised.op_Implicit() );
            GC.KeepAlive( idAdvertised );
            GC.KeepAlive( this );
            return result;
        }
        public unsafe OcaStatus
        SetNetwork(
            OcaONo network
            )
        {
            // The object number is converted explicitly to uint to match the native signature.
            OcaStatus result = (OcaStatus) NativeMethods.occ_ocanetworksignalchannel_setnetwork( (global::OcaNetworkSignalChannel*) Native, (uint) network );
            GC.KeepAlive( this );
            return result;
        }
        public unsafe OcaStatus
        AddToConnector(
            OcaONo connector,
            OcaStreamConnectorPinIndex index
            )
        {
            // connector goes as uint and index as ushort; any range or occupancy check on index
            // happens outside this method.
            OcaStatus result = (OcaStatus) NativeMethods.occ_ocanetworksignalchannel_addtoconnector( (global::OcaNetworkSignalChannel*) Native, (uint) connector, (ushort) index );
            GC.KeepAlive( this );
            return result;
        }
        public unsafe OcaStatus
        RemoveFromConnector(
            OcaONo connector
            )
        {
            // Takes only the connector number; removing needs no pin index.
            OcaStatus result = (OcaStatus) NativeMethods.occ_ocanetworksignalchannel_removefromconnector( (global::OcaNetworkSignalChannel*) Native, (uint) connector );
            GC.KeepAlive( this );
            return result;
        }
        /// <param name="remoteChannelID">RemoteChannelID must not be null, and reference a valid object.</param>
        [SuppressMessage( "Microsoft.Design", "CA1062", Justification = "Managed wrapper does required argument check(s)." )]
        public unsafe OcaStatus
        SetRemoteChannelID(
            OcaNetworkSignalChannelID remoteChannelID
            )
        {
            if ( null == remoteChannelID )
                throw new ArgumentNullException( "remoteChannelID" );
            OcaStatus result = (OcaStatus) NativeMethods.occ_ocanetworksignalchannel_setremotechannelid( (global::OcaNetworkSignalChannel*) Native, remoteChannelID.op_Implicit() );
            // remoteChannelID stays reachable until the call returns, because only its converted
            // form is passed.
            GC.KeepAlive( remoteChannelID );
            GC.KeepAlive( this );
            return result;
        }

        #region Native Constructor Support

        /// <summary>
        /// Accepts a pointer to the native object and passes it up as the native worker type.
        /// </summary>
        private protected unsafe OcaNetworkSignalChannel(global::OcaNetworkSignalChannel* native)
            : base( (global::OcaWorker*) native )
        {
        }

        protected OcaNetworkSignalChannel()
            : base()
        {
        }

        #endregion Native Constructor Support
    }
}
