// OcaCodingManagerEventHandler.cs

namespace Oca.Occ.Proxies.Managers.Events
{
    #region Namespace Dependencies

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

    #endregion
    
    /// <summary>Event args for Oca.Occ.Proxies.Managers.Events.OcaCodingManagerEventHandler.AvailableEncodingSchemesChanged event.</summary>
    public sealed class OcaCodingManagerAvailableEncodingSchemesChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs {
        
        #region variables
        /// <summary>
        /// This field holds the reference passed to the constructor, not a copy. Later changes made
        /// through that dictionary by whoever still holds it show up through Schemes, and a null
        /// dictionary is stored as null.
        /// </summary>
        private System.Collections.Generic.IDictionary<Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCodingSchemeID, Oca.Occ.DataTypes.OcaString> m_schemes;
        #endregion
        
        /// <summary><p>Property: <see cref="Oca.Occ.Proxies.Managers.Events.OcaCodingManagerAvailableEncodingSchemesChangedEventArgs.Schemes"/></p><p>Corresponds to the OCA property: <b>AvailableEncodingSchemes</b></p></summary>
        public System.Collections.Generic.IDictionary<Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCodingSchemeID, Oca.Occ.DataTypes.OcaString> Schemes {
            get {
                // Returns the same dictionary instance every time, so a handler that modifies it
                // through IDictionary changes what other handlers of the same event see.
                return this.m_schemes;
            }
        }
        
        #region Internal Constructors
        /// <summary>
        /// In this internal constructor the base class keeps session ID, context, emitter object
        /// number and change type. This class keeps only the map from coding scheme ID to string.
        /// </summary>
        internal OcaCodingManagerAvailableEncodingSchemesChangedEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, Oca.Occ.DataTypes.Framework.OcaONo emitterONo, System.Collections.Generic.IDictionary<Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCodingSchemeID, Oca.Occ.DataTypes.OcaString> schemes, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : 
                base(sessionID, context, emitterONo, changeType) {
            this.m_schemes = schemes;
        }
        #endregion
    }

    /// <summary>Event args for Oca.Occ.Proxies.Managers.Events.OcaCodingManagerEventHandler.AvailableDecodingSchemesChanged event.</summary>
    public sealed class OcaCodingManagerAvailableDecodingSchemesChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs {
        
        #region variables
        /// <summary>
        /// The decoding scheme map follows the same storage rule as the encoding args: it is held
        /// by reference.
        /// </summary>
        private System.Collections.Generic.IDictionary<Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCodingSchemeID, Oca.Occ.DataTypes.OcaString> m_schemes;
        #endregion
        
        /// <summary><p>Property: <see cref="Oca.Occ.Proxies.Managers.Events.OcaCodingManagerAvailableDecodingSchemesChangedEventArgs.Schemes"/></p><p>Corresponds to the OCA property: <b>AvailableDecodingSchemes</b></p></summary>
        public System.Collections.Generic.IDictionary<Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCodingSchemeID, Oca.Occ.DataTypes.OcaString> Schemes {
            get {
                return this.m_schemes;
            }
        }
        
        #region Internal Constructors
        /// <summary>
        /// This constructor has the same shape as the encoding one; the two classes differ only in
        /// type, which lets handlers tell encoding and decoding changes apart.
        /// </summary>
        internal OcaCodingManagerAvailableDecodingSchemesChangedEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, Oca.Occ.DataTypes.Framework.OcaONo emitterONo, System.Collections.Generic.IDictionary<Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCodingSchemeID, Oca.Occ.DataTypes.OcaString> schemes, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : 
                base(sessionID, context, emitterONo, changeType) {
            this.m_schemes = schemes;
        }
        #endregion
    }

    /// <summary>
    /// Class representing the OCA class OcaCodingManager.
    /// </summary>
    public partial class OcaCodingManagerEventHandler : Oca.Occ.Proxies.Managers.Events.OcaManagerEventHandler {
        
        #region event fields
        /// <summary>
        /// Invocation list for AvailableEncodingSchemesChanged; it is null until the first
        /// subscription and again after the last handler is removed.
        /// </summary>
        private EventHandler<OcaCodingManagerAvailableEncodingSchemesChangedEventArgs> anqc;
        /// <summary>
        /// Invocation list for AvailableDecodingSchemesChanged, kept separate so subscribers to one
        /// event are not called for the other.
        /// </summary>
        private EventHandler<OcaCodingManagerAvailableDecodingSchemesChangedEventArgs> anqd;
        #endregion
        
        /// <summary>
        /// Initializes a new instance of the OcaCodingManagerEventHandler class.
        /// </summary>
        protected OcaCodingManagerEventHandler() { }

        /// <summary>
        /// Initializes a new instance of the Oca.Occ.Proxies.Managers.Events.OcaCodingManagerEventHandler class.
        /// </summary>
        /// <param name="objectNumber">The object number of the OCA object.</param>
        /// <param name="lockable">Whether the OCA object is lockable.</param>
        /// <param name="role">The role of the OCA object.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaCodingManagerEventHandler(
            OcaONo objectNumber, 
            OcaBoolean lockable, 
            OcaString role) : 
                this(
                    OcfHostInterface.Instance, 
                    DirectorInstance.Director, 
                    objectNumber, 
                    lockable, 
                    role) {}
            
        /// <summary>
        /// Occurs when <see cref="Oca.Occ.Proxies.Managers.OcaCodingManagerProxy.AvailableEncodingSchemes"/> property has changed.
        /// </summary>
        public event EventHandler<OcaCodingManagerAvailableEncodingSchemesChangedEventArgs> AvailableEncodingSchemesChanged {
            // The Synchronized attribute locks on this instance for each accessor call, which
            // serializes add and remove across both events of this class.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { 
                // Delegate.Combine returns a new list with value appended, so handlers fire in
                // subscription order and a handler added twice fires twice. A null value leaves
                // anqc unchanged.
                anqc = (EventHandler<OcaCodingManagerAvailableEncodingSchemesChangedEventArgs>)Delegate.Combine(anqc, value);
                // GC.KeepAlive keeps this instance reachable until the new list has been stored.
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { 
                // Delegate.Remove drops only the last matching occurrence, and anqc becomes null
                // once no handler remains.
                anqc = (EventHandler<OcaCodingManagerAvailableEncodingSchemesChangedEventArgs>)Delegate.Remove(anqc, value);
                GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Raises the <see cref="Oca.Occ.Proxies.Managers.Events.OcaCodingManagerEventHandler.AvailableEncodingSchemesChanged"/> event.
        /// </summary>
        protected void raise_AvailableEncodingSchemesChanged(object value0, OcaCodingManagerAvailableEncodingSchemesChangedEventArgs value1) {
            // The raise method is not synchronized, so the list is copied to a local before the
            // null test. A concurrent unsubscribe then cannot turn the field null between the test
            // and the call.
            EventHandler<OcaCodingManagerAvailableEncodingSchemesChangedEventArgs> handlers = this.anqc;
            if ((handlers != null)) {
                // Handlers run synchronously in order; an exception from one stops the rest and
                // propagates to the caller.
                handlers(value0, value1);
            }
        }

        /// <summary>
        /// Occurs when <see cref="Oca.Occ.Proxies.Managers.OcaCodingManagerProxy.AvailableDecodingSchemes"/> property has changed.
        /// </summary>
        public event EventHandler<OcaCodingManagerAvailableDecodingSchemesChangedEventArgs> AvailableDecodingSchemesChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { 
                // The decoding event uses the same combine rule, with its list stored in anqd.
                anqd = (EventHandler<OcaCodingManagerAvailableDecodingSchemesChangedEventArgs>)Delegate.Combine(anqd, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { 
                anqd = (EventHandler<OcaCodingManagerAvailableDecodingSchemesChangedEventArgs>)Delegate.Remove(anqd, value);
                GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Raises the <see cref="Oca.Occ.Proxies.Managers.Events.OcaCodingManagerEventHandler.AvailableDecodingSchemesChanged"/> event.
        /// </summary>
        protected void raise_AvailableDecodingSchemesChanged(object value0, OcaCodingManagerAvailableDecodingSchemesChangedEventArgs value1) {
            // The list is copied to a local for the same race reason as in
            // raise_AvailableEncodingSchemesChanged; with no subscribers nothing happens.
            EventHandler<OcaCodingManagerAvailableDecodingSchemesChangedEventArgs> handlers = this.anqd;
            if ((handlers != null)) {
                handlers(value0, value1);
            }
        }

        #region Internal Methods
        /// <summary>
        /// Forwards the native notification unchanged to OnAvailableEncodingSchemesChanged. The
        /// schemes map arrives as a pointer to a native map type and is not converted, read or
        /// null-checked here, and sessionID and emitterONo arrive as raw ushort and uint values.
        /// </summary>
        internal unsafe void InternalOnAvailableEncodingSchemesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaCodingManagerProxyOcaMediaCodingSchemeID_OcaStringMap* schemes, OcaPropertyChangeType changeType) {
            this.OnAvailableEncodingSchemesChanged(sessionID, context, emitterONo, schemes, changeType);
        }

        /// <summary>
        /// The decoding counterpart passes a pointer of the same native map type to
        /// OnAvailableDecodingSchemesChanged, so both events share one native map representation.
        /// </summary>
        internal unsafe void InternalOnAvailableDecodingSchemesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaCodingManagerProxyOcaMediaCodingSchemeID_OcaStringMap* schemes, OcaPropertyChangeType changeType) {
            this.OnAvailableDecodingSchemesChanged(sessionID, context, emitterONo, schemes, changeType);
        }
        #endregion
    }
}
