/*
 * Carries serial-number change notifications from native code into a .NET event. Native code calls
 * InternalOnSerialNumberChanged with a raw session number, a context pointer and a pointer to a
 * native string, and that method hands them to OnSerialNumberChanged. The SerialNumberChanged
 * event delivers an OmneoSerialNumberAgentSerialNumberChangedEventArgs, whose constructor is
 * internal, so only this assembly creates it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;




namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Agents.Events;
    using Oca.Occ.Proxies.Events;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;

    /// <summary>
    /// Adds the new serial number to the session, context, emitter and change type already kept by
    /// PropertyChangedEventArgs. The class is sealed and exposes the value read-only after
    /// construction.
    /// </summary>
    public sealed class OmneoSerialNumberAgentSerialNumberChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaString m_serialNumber;

        ///
        /// <replaces_original_docs />
        /// 
        public OcaString SerialNumber
        {
            get
            {
                return m_serialNumber;
            }
        }

        internal OmneoSerialNumberAgentSerialNumberChangedEventArgs(OcaSessionID sessionID,
                                                                OcaBlob context,
                                                                OcaONo emitterONo,
                                                                OcaString serialNumber,
                                                                OcaPropertyChangeType changeType)
            : base(sessionID,
                    context,
                    emitterONo,
                    changeType)
        {
            // The value is stored as given, with no null check, so SerialNumber is null whenever
            // the caller passes null.
            m_serialNumber = serialNumber;
        }
    }

    public partial class OmneoSerialNumberAgentEventHandler : OcaAgentEventHandler
    {
        public event EventHandler<OmneoSerialNumberAgentSerialNumberChangedEventArgs> SerialNumberChanged;
        [SpecialName]
        protected void raise_SerialNumberChanged(System.Object value0, Ixdalin.Omneo.Events.OmneoSerialNumberAgentSerialNumberChangedEventArgs value1)
        {
            // The local copy keeps a handler removed on another thread from causing a null call.
            // With no subscribers, nothing happens.
            EventHandler<OmneoSerialNumberAgentSerialNumberChangedEventArgs> eh = SerialNumberChanged;
            if(eh != null)
            {
                eh(value0, value1);
            }
        }

#region events
        ///
        /// <replaces_original_docs />
        /// 
        protected OmneoSerialNumberAgentEventHandler()
            : base()
        {
        }

        ///
        /// <replaces_original_docs />
        ///
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OmneoSerialNumberAgentEventHandler(OcaONo objectNumber,
                                                  OcaBoolean lockable,
                                                  OcaString role)
            : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }
#endregion
#region events
        /// <summary>
        /// serialNumber here points to the native global OcaString, not the managed
        /// Oca.Occ.DataTypes.OcaString used by the event args. It is forwarded without being read,
        /// so it must stay valid while OnSerialNumberChanged runs.
        /// </summary>
        internal unsafe void InternalOnSerialNumberChanged(UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaString* serialNumber, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
        {
            this.OnSerialNumberChanged(sessionID, context, emitterONo, serialNumber, changeType);
        }
#endregion
    }
}
