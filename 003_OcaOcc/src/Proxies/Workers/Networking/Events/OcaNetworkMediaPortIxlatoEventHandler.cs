using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;

namespace Oca.Occ.Proxies.Workers.Networking.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.Proxies.Workers.Networking.Events;
    using Oca.Occ.Proxies.Workers.Networking;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes;
    /// <summary>
    /// Event args that encapsulates the 'Encodings' property and change type.
    /// </summary>
    public sealed class OcaNetworkMediaPortIxlatoEncodingsChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// The collection is stored as given, so these args see whatever the list that was passed
        /// in contains.
        /// </summary>
        private ReadOnlyCollection<OcaEncoding> m_encodings;
        /// <summary>
        /// Value of 'Encodings'.
        /// </summary>
        public ReadOnlyCollection<OcaEncoding> Encodings
        {
            get
            {
                return m_encodings;
            }
        }
        /// <summary>
        /// Only the assembly can construct these args; subscribers get them already filled in.
        /// </summary>
        internal OcaNetworkMediaPortIxlatoEncodingsChangedEventArgs (OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaEncoding> encodings, OcaPropertyChangeType changeType)
            :base (sessionID, context, emitterONo, changeType)
        {
            // The reference is kept, not copied; the read-only wrapper prevents changes through
            // these args, but not through the list it wraps.
            m_encodings = encodings;
        }
    }

    /// <summary>
    /// Event args that encapsulates the 'Labels' property and change type.
    /// </summary>
    public sealed class OcaNetworkMediaPortIxlatoLabelsChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Labels is held by reference, in the same way as Encodings.
        /// </summary>
        private ReadOnlyCollection<OcaString> m_labels;
        /// <summary>
        /// Value of 'Labels'.
        /// </summary>
        public ReadOnlyCollection<OcaString> Labels
        {
            get
            {
                return m_labels;
            }
        }
        /// <summary>
        /// Constructed only inside the assembly when the remote object reports a change to its
        /// labels.
        /// </summary>
        internal OcaNetworkMediaPortIxlatoLabelsChangedEventArgs (OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaString> labels, OcaPropertyChangeType changeType)
            :base (sessionID, context, emitterONo, changeType)
        {
            // A null collection is stored as it is, and subscribers see null.
            m_labels = labels;
        }
    }

    /// <summary>
    /// Event args that encapsulates the 'MuteState' property and change type.
    /// </summary>
    public sealed class OcaNetworkMediaPortIxlatoMuteStateChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// A plain value field; once set by the constructor it cannot be changed through these
        /// args.
        /// </summary>
        private OcaMuteState m_muteState;
        /// <summary>
        /// Value of 'MuteState'.
        /// </summary>
        public OcaMuteState MuteState
        {
            get
            {
                return m_muteState;
            }
        }
        /// <summary>
        /// changeType is passed on to the base class and tells whether the value is the current one
        /// or the effective one.
        /// </summary>
        internal OcaNetworkMediaPortIxlatoMuteStateChangedEventArgs (OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaMuteState muteState, OcaPropertyChangeType changeType)
            :base (sessionID, context, emitterONo, changeType)
        {
            m_muteState = muteState;
        }
    }

    /// <summary>
    /// Event args that encapsulates the 'SampleRate' property and change type.
    /// </summary>
    public sealed class OcaNetworkMediaPortIxlatoSampleRateChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Stores the managed frequency value that was converted from the native float.
        /// </summary>
        private OcaFrequency m_sampleRate;
        /// <summary>
        /// Value of 'SampleRate'.
        /// </summary>
        public OcaFrequency SampleRate
        {
            get
            {
                return m_sampleRate;
            }
        }
        /// <summary>
        /// Constructed only inside the assembly when the remote object reports a change to its
        /// sample rate.
        /// </summary>
        internal OcaNetworkMediaPortIxlatoSampleRateChangedEventArgs (OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaFrequency sampleRate, OcaPropertyChangeType changeType)
            :base (sessionID, context, emitterONo, changeType)
        {
            m_sampleRate = sampleRate;
        }
    }

    /// <summary>
    /// Implements an event handler that receives change notifications from an <see cref="OcaNetworkMediaPortIxlatoProxy"/> instance.
    /// </summary>
    public partial class OcaNetworkMediaPortIxlatoEventHandler : OcaNetworkMediaPortEventHandler
    {
        #region Constructors
        /// <summary>
        /// Initializes an instance of the <see cref="OcaNetworkMediaPortIxlatoEventHandler"/> class.
        /// </summary>
        /// <param name="objectNumber">The object's object number.</param>
        /// <param name="lockable">The object's lockable state (whether the object can be locked).</param>
        /// <param name="role">The object's user role string.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaNetworkMediaPortIxlatoEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }
        #endregion

        #region Events

        #region EncodingsChanged
        /// <summary>
        /// Handles notification of changes to the 'EncodingsChanged' property.
        /// </summary>
        public event EventHandler<OcaNetworkMediaPortIxlatoEncodingsChangedEventArgs> EncodingsChanged;

        /// <summary>
        /// Raises the 'EncodingsChanged' property changed event.
        /// </summary>        
        /// <param name="sender">Sender Object</param>
        /// <param name="value">A <see cref="OcaNetworkMediaPortIxlatoEncodingsChangedEventArgs"/> containing the event data.</param> 
        protected void raise_EncodingsChanged(Object sender,OcaNetworkMediaPortIxlatoEncodingsChangedEventArgs value)
        {
            // The local copy keeps the null check and the invocation on the same delegate even if
            // subscribers change concurrently.
            EventHandler<OcaNetworkMediaPortIxlatoEncodingsChangedEventArgs> encodingsChanged = EncodingsChanged;
            if (encodingsChanged != null)
                encodingsChanged(sender, value);
        }
        #endregion

        #region LabelsChanged
        /// <summary>
        /// Handles notification of changes to the 'LabelsChanged' property.
        /// </summary>
        public event EventHandler<OcaNetworkMediaPortIxlatoLabelsChangedEventArgs> LabelsChanged;

        /// <summary>
        /// Raises the 'LabelsChanged' property changed event.
        /// </summary>        
        /// <param name="sender">Sender Object</param>
        /// <param name="value">A <see cref="OcaNetworkMediaPortIxlatoLabelsChangedEventArgs"/> containing the event data.</param> 
        protected void raise_LabelsChanged(Object sender,OcaNetworkMediaPortIxlatoLabelsChangedEventArgs value)
        {
            // With no subscribers the notification is dropped; nothing is kept for handlers that
            // attach later.
            EventHandler<OcaNetworkMediaPortIxlatoLabelsChangedEventArgs> labelsChanged = LabelsChanged;
            if (labelsChanged != null)
                labelsChanged(sender, value);
        }
        #endregion

        #region MuteStateChanged
        /// <summary>
        /// Handles notification of changes to the 'MuteStateChanged' property.
        /// </summary>
        public event EventHandler<OcaNetworkMediaPortIxlatoMuteStateChangedEventArgs> MuteStateChanged;

        /// <summary>
        /// Raises the 'MuteStateChanged' property changed event.
        /// </summary>        
        /// <param name="sender">Sender Object</param>
        /// <param name="value">A <see cref="OcaNetworkMediaPortIxlatoMuteStateChangedEventArgs"/> containing the event data.</param> 
        protected void raise_MuteStateChanged(Object sender,OcaNetworkMediaPortIxlatoMuteStateChangedEventArgs value)
        {
            // Reading the event into a local once avoids a race with a concurrent unsubscribe.
            EventHandler<OcaNetworkMediaPortIxlatoMuteStateChangedEventArgs> muteStateChanged = MuteStateChanged;
            if (muteStateChanged != null)
                muteStateChanged(sender, value);
        }
        #endregion

        #region SampleRateChanged
        /// <summary>
        /// Handles notification of changes to the 'SampleRateChanged' property.
        /// </summary>
        public event EventHandler<OcaNetworkMediaPortIxlatoSampleRateChangedEventArgs> SampleRateChanged;

        /// <summary>
        /// Raises the 'SampleRateChanged' property changed event.
        /// </summary>        
        /// <param name="sender">Sender Object</param>
        /// <param name="value">A <see cref="OcaNetworkMediaPortIxlatoSampleRateChangedEventArgs"/> containing the event data.</param> 
        protected void raise_SampleRateChanged(Object sender,OcaNetworkMediaPortIxlatoSampleRateChangedEventArgs value)
        {
            // Handlers run synchronously in subscription order, and an exception from one of them
            // stops the rest.
            EventHandler<OcaNetworkMediaPortIxlatoSampleRateChangedEventArgs> sampleRateChanged = SampleRateChanged;
            if (sampleRateChanged != null)
                sampleRateChanged(sender, value);
        }
        #endregion

        #endregion
        #region Internal Members

        // Disable compiler warning in case this property isn't needed.
#pragma warning disable 67

        /// <summary>
        /// Invokes the appropriate code to handle a notification of changes to the 'EncodingsChanged' property.
        /// </summary>
        /// <param name="sessionID">The session ID of the remote application which sent this notification.</param>
        /// <param name="context">The context for the command which generated this notification.</param>
        /// <param name="emitterONo">The emitter object of this notification.</param>
        /// <param name="encodings">The unmarshalled 'encodings' parameter.</param> 
        /// <param name="changeType">Specifies whether this notification is advising the current value or the effective value of the property.</param> 
        internal unsafe void InternalOnEncodingsChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkMediaPortIxlatoProxyOcaEncodingList* encodings, OcaPropertyChangeType changeType)
        {
            // encodings is a native list pointer that is only valid during this call; any managed
            // copy has to be made before it returns.
            OnEncodingsChanged(sessionID, context, emitterONo, encodings, changeType);
        }

        /// <summary>
        /// Invokes the appropriate code to handle a notification of changes to the 'LabelsChanged' property.
        /// </summary>
        /// <param name="sessionID">The session ID of the remote application which sent this notification.</param>
        /// <param name="context">The context for the command which generated this notification.</param>
        /// <param name="emitterONo">The emitter object of this notification.</param>
        /// <param name="labels">The unmarshalled 'labels' parameter.</param> 
        /// <param name="changeType">Specifies whether this notification is advising the current value or the effective value of the property.</param> 
        internal unsafe void InternalOnLabelsChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkMediaPortIxlatoProxyOcaStringList* labels, OcaPropertyChangeType changeType)
        {
            // labels points into native memory and is passed on unchanged for conversion in
            // OnLabelsChanged.
            OnLabelsChanged(sessionID, context, emitterONo, labels, changeType);
        }

        /// <summary>
        /// Invokes the appropriate code to handle a notification of changes to the 'MuteStateChanged' property.
        /// </summary>
        /// <param name="sessionID">The session ID of the remote application which sent this notification.</param>
        /// <param name="context">The context for the command which generated this notification.</param>
        /// <param name="emitterONo">The emitter object of this notification.</param>
        /// <param name="muteState">The unmarshalled 'muteState' parameter.</param> 
        /// <param name="changeType">Specifies whether this notification is advising the current value or the effective value of the property.</param> 
        internal unsafe void InternalOnMuteStateChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, OcaMuteState muteState, OcaPropertyChangeType changeType)
        {
            // muteState is passed by value, so it has no lifetime concern.
            OnMuteStateChanged(sessionID, context, emitterONo, muteState, changeType);
        }

        /// <summary>
        /// Invokes the appropriate code to handle a notification of changes to the 'SampleRateChanged' property.
        /// </summary>
        /// <param name="sessionID">The session ID of the remote application which sent this notification.</param>
        /// <param name="context">The context for the command which generated this notification.</param>
        /// <param name="emitterONo">The emitter object of this notification.</param>
        /// <param name="sampleRate">The unmarshalled 'sampleRate' parameter.</param> 
        /// <param name="changeType">Specifies whether this notification is advising the current value or the effective value of the property.</param> 
        internal unsafe void InternalOnSampleRateChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, float sampleRate, OcaPropertyChangeType changeType)
        {
            // sampleRate arrives from the native layer as a raw float and becomes an OcaFrequency
            // only later, in the handler.
            OnSampleRateChanged(sessionID, context, emitterONo, sampleRate, changeType);
        }
        // Restore compiler warning just in case we disabled it.
#pragma warning restore 67

        #endregion

        #region Protected
        /// <summary>
        /// Initializes an instance of the <see cref="OcaNetworkMediaPortIxlatoEventHandler"/> class.
        /// </summary>
        /// <remarks>
        /// This constructor should only be called by derived classes that wish to control the eventHandler code themselves. If you simply wish to create a standard
        /// proxy, use the public version of this constructor.
        /// </remarks>
        protected OcaNetworkMediaPortIxlatoEventHandler()
        {
        }
        #endregion
    }
}
