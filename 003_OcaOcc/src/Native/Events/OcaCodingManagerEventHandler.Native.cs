
/*
 * Passes coding-manager scheme changes from native callback arguments to OcaEventRaise.Raise, with
 * one method per event name. Both methods have the same shape: the session ID, context pointer,
 * emitter number, scheme-map pointer and change type go straight through in that order. The
 * constructor only forwards its arguments to the base class.
 */
namespace Oca.Occ.Proxies.Managers.Events
{
    using System;
    using OcaBoolean=Oca.Occ.DataTypes.OcaBoolean;
    using OcaONo=Oca.Occ.DataTypes.Framework.OcaONo;
    using OcaString=Oca.Occ.DataTypes.OcaString;
    using OcaSessionID=Oca.Occ.DataTypes.Framework.OcaSessionID;
    using OcaMediaCodingSchemeID=Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCodingSchemeID;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Oca.Occ.DataTypes.Framework;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    partial class OcaCodingManagerEventHandler
    {
        public OcaCodingManagerEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// Both the context and the scheme map are cast to IntPtr, so only their addresses reach
        /// Raise. The map is neither read nor copied here.
        /// </summary>
        internal unsafe void OnAvailableEncodingSchemesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaCodingManagerProxyOcaMediaCodingSchemeID_OcaStringMap* schemes, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "AvailableEncodingSchemesChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)schemes, changeType);

        /// <summary>
        /// This matches the encoding method argument for argument, so the name literal alone
        /// decides which event name Raise receives.
        /// </summary>
        internal unsafe void OnAvailableDecodingSchemesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaCodingManagerProxyOcaMediaCodingSchemeID_OcaStringMap* schemes, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "AvailableDecodingSchemesChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)schemes, changeType);
    }
}
