/*
 * Obsolete concrete subclass of the signal channel wrapper that adds one operation, setting a
 * channel label through native code, using the same null check, pointer cast and keep-alive
 * pattern as its base.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Networking
{
    using Oca.Occ.ControlClasses.Workers.Networking;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes;
    using Oca.Occ.Proxies;
    [Obsolete("This control class is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public unsafe class OcaNetworkSignalChannelIxlato : OcaNetworkSignalChannel
    {
        #region Native Constructor Support

        /// <summary>
        /// Receives this class's native pointer and passes it up as the signal channel native type.
        /// </summary>
        private protected unsafe OcaNetworkSignalChannelIxlato(global::OcaNetworkSignalChannelIxlato* native)
            : base( (global::OcaNetworkSignalChannel*) native )
        {
        }

        protected OcaNetworkSignalChannelIxlato()
            : base()
        {
        }

        #endregion Native Constructor Support

        /// <param name="label">Label must not be null, and reference a valid object.</param>
        [SuppressMessage( "Microsoft.Design", "CA1062", Justification = "Managed wrapper does required argument check(s)." )]
        public unsafe OcaStatus
        SetChannelLabel(
            OcaString label
            )
        {
            // A null label throws before any native code runs.
            if ( null == label )
                throw new ArgumentNullException( "label" );
            OcaStatus result = (OcaStatus) NativeMethods.occ_ocanetworksignalchanneldante_setchannellabel( (global::OcaNetworkSignalChannelIxlato*) Native, label.op_Implicit() );
            // Both label and this are kept reachable until the native call has returned.
            GC.KeepAlive( label );
            GC.KeepAlive( this );
            return result;
        }
    }
}
