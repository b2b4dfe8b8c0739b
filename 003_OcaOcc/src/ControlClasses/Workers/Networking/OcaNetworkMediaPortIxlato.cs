/*
 * Managed wrapper over a native port object: it reads a channel number from native code and
 * forwards label add, remove and replace requests and a mute-state change to native entry points.
 * Each member follows one pattern: reject null reference arguments, call the native function with
 * Native cast to this class's native pointer type, convert the returned code to OcaStatus, and
 * then keep the arguments and this alive past the call. The class is marked obsolete, so any use
 * draws a compiler warning.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Networking
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
    using Oca.Occ.Proxies;
    [Obsolete("This control class is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public unsafe class OcaNetworkMediaPortIxlato : OcaBasicNetworkMediaPort
    {
        #region Native Constructor Support

        /// <summary>
        /// Hands an existing native pointer to the base constructor as the base native type; the
        /// members later cast Native back to this type.
        /// </summary>
        private protected unsafe OcaNetworkMediaPortIxlato(global::OcaNetworkMediaPortIxlato* native)
            : base( (global::OcaBasicNetworkMediaPort*) native )
        {
        }

        protected OcaNetworkMediaPortIxlato()
            : base()
        {
        }

        #endregion Native Constructor Support

        public unsafe OcaUint16
        Channel
        {
            get
            {
                // Each get calls native code again; nothing is cached in a managed field.
                OcaUint16 result = (OcaUint16) NativeMethods.occ_ocanetworkmediaportdante_get_channel( (global::OcaNetworkMediaPortIxlato*) Native );
                // Keeps this reachable until after the native call, so the object cannot be
                // collected while native code is still using the pointer read from it.
                GC.KeepAlive( this );
                return result;
            }
        }
        /// <param name="label">Label must not be null, and reference a valid object.</param>
        [SuppressMessage( "Microsoft.Design", "CA1062", Justification = "Managed wrapper does required argument check(s)." )]
        public unsafe OcaStatus
        AddLabel(
            OcaString label
            )
        {
            // Null is rejected here, before any native call, so native code never receives a null
            // label.
            if ( null == label )
                throw new ArgumentNullException( "label" );
            OcaStatus result = (OcaStatus) NativeMethods.occ_ocanetworkmediaportdante_addlabel( (global::OcaNetworkMediaPortIxlato*) Native, label.op_Implicit() );
            // label must also stay reachable, because only its converted form reaches native code.
            GC.KeepAlive( label );
            GC.KeepAlive( this );
            return result;
        }
        /// <param name="label">Label must not be null, and reference a valid object.</param>
        [SuppressMessage( "Microsoft.Design", "CA1062", Justification = "Managed wrapper does required argument check(s)." )]
        public unsafe OcaStatus
        RemoveLabel(
            OcaString label
            )
        {
            if ( null == label )
                throw new ArgumentNullException( "label" );
            OcaStatus result = (OcaStatus) NativeMethods.occ_ocanetworkmediaportdante_removelabel( (global::OcaNetworkMediaPortIxlato*) Native, label.op_Implicit() );
            GC.KeepAlive( label );
            GC.KeepAlive( this );
            return result;
        }
        /// <param name="oldLabel">OldLabel must not be null, and reference a valid object.</param>
        /// <param name="newLabel">NewLabel must not be null, and reference a valid object.</param>
        [SuppressMessage( "Microsoft.Design", "CA1062", Justification = "Managed wrapper does required argument check(s)." )]
        public unsafe OcaStatus
        ReplaceLabel(
            OcaString oldLabel,
            OcaString newLabel
            )
        {
            // oldLabel is checked first, so if both arguments are null the exception names
            // oldLabel.
            if ( null == oldLabel )
                throw new ArgumentNullException( "oldLabel" );
            if ( null == newLabel )
                throw new ArgumentNullException( "newLabel" );
            OcaStatus result = (OcaStatus) NativeMethods.occ_ocanetworkmediaportdante_replacelabel( (global::OcaNetworkMediaPortIxlato*) Native, oldLabel.op_Implicit(), newLabel.op_Implicit() );
            GC.KeepAlive( oldLabel );
            GC.KeepAlive( newLabel );
            GC.KeepAlive( this );
            return result;
        }
        public unsafe OcaStatus
        SetMuteState(
            OcaMuteState muteState
            )
        {
            // muteState is passed on as given, with no managed check on its value.
            OcaStatus result = (OcaStatus) NativeMethods.occ_ocanetworkmediaportdante_setmutestate( (global::OcaNetworkMediaPortIxlato*) Native, muteState );
            GC.KeepAlive( this );
            return result;
        }
    }
}
