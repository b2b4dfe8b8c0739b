using System;

using DataTypesSerializationInfo = System.Runtime.Serialization.SerializationInfo;
using DataTypesStreamingContext = System.Runtime.Serialization.StreamingContext;

namespace Ixdalin.Omneo.Events
{    
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.Proxies.Agents;
    using Oca.Occ.Proxies.Agents.Events;
    using Ixdalin.Omneo.DataTypes;

    /// <summary>
    /// The receiver for the Command response event
    /// </summary>
    public partial class OmneoTerminalAgentEventHandler : OcaAgentEventHandler
    {
        /// <summary>
        /// Backing delegate for CommandResponse. Add and remove replace it under the instance lock,
        /// and raising reads it only once.
        /// </summary>
        private EventHandler<OmneoTerminalAgentCommandResponseEventArgs> commandResponse;
        
        /// <summary>
        /// Base constructor
        /// </summary>
        protected OmneoTerminalAgentEventHandler() { }

        /// <summary>
        /// Constructor that sets the default role.
        /// </summary>
        /// <param name="objectNumber">The unique identification of this object instance</param>
        /// <param name="lockable">True if this object supports locking; otherwise, false.</param>
        /// <param name="role">The default role assigned to the object</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OmneoTerminalAgentEventHandler(OcaONo objectNumber, OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role) { }

        /// <summary>
        /// Adds or removes delegates for receiving the event queued up when the remote agent
        /// responds back to a command.
        /// </summary>
        /// <remarks>
        /// This event will be received if we have asked the remote agent to send it.
        /// </remarks>
        public event EventHandler<OmneoTerminalAgentCommandResponseEventArgs> CommandResponse
        {
            // Synchronized takes the lock on this instance, so two concurrent subscribers cannot
            // both combine against the same old list and lose one handler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Combining with a null list gives just the new handler. Combining a null value
                // leaves the list unchanged.
                commandResponse = (EventHandler<OmneoTerminalAgentCommandResponseEventArgs>)Delegate.Combine(commandResponse, value);

                // Ensure this object doesn't get garbage collected while EVENT_ADD is in progress...
                GC.KeepAlive(this);
            }
            // Takes the same instance lock as add, so a removal cannot interleave with a combine.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Remove drops the last matching occurrence only. Removing a handler that was
                // never added changes nothing, and removing the final handler sets the field back
                // to null.
                commandResponse = (EventHandler<OmneoTerminalAgentCommandResponseEventArgs>)Delegate.Remove(commandResponse, value);

                // Ensure this object doesn't get garbage collected while EVENT_REMOVE is in progress...
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raises the CommandResponse event.
        /// </summary>
        /// <param name="value0">The sender of this event</param>
        /// <param name="value1">The arguments for this event</param>
        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_CommandResponse(object value0, OmneoTerminalAgentCommandResponseEventArgs value1) {
            // The delegate is copied to a local so that a remove on another thread, between the
            // null test and the call, cannot turn the invocation into a null call.
            EventHandler<OmneoTerminalAgentCommandResponseEventArgs> t = commandResponse;
            // With no subscribers the response is dropped without error.
            if (t != null)
                t(value0, value1);
        }
        
        /// <summary>
        /// Called when this agent receives a command response from the remote agent.
        /// </summary>
        /// <param name="sessionID">The session the response belongs to</param>
        /// <param name="context">The context of the response</param>
        /// <param name="emitterONo">The object number of the emitter</param>
        /// <param name="response">The response text</param>
        internal unsafe void InternalOnCommandResponse(UInt16 sessionID, global::OcaBlob* context,
            uint emitterONo, global::OcaString* response)
        {
            // The native pointers are passed on unchanged. This wrapper neither copies nor frees
            // them, so they stay valid only as long as the caller keeps them.
            OnCommandResponse(sessionID, context, emitterONo, response);
        }
    }
}
