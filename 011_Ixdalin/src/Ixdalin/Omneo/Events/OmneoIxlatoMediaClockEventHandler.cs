using System;
using System.Runtime.CompilerServices;

namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Agents.Events;

    /// <summary>
    /// Represents an event handler for the agent class.  The event handler processes the events used
    /// by all classes that derive from the agent class.
    /// </summary>
    /// <remarks>
    /// This class serves as the base class for the OMNEO Ixlato media clock agent event handler.
    /// </remarks>
    public partial class OmneoIxlatoMediaClockEventHandler : OcaMediaClockEventHandler
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the OmneoIxlatoMediaClockEventHandler class.
        /// This constructor is available for subclass use only.
        /// </summary>
        protected OmneoIxlatoMediaClockEventHandler()
            : base() { }

        /// <summary>
        /// Initializes a new instance of the OmneoIxlatoMediaClockEventHandler class.
        /// </summary>
        /// <param name="objectNumber">Object number of the object.</param>
        /// <param name="lockable">Determines whether the object (and its contained objects) are lockable.</param>
        /// <param name="role">Role of the object.</param>
        [System.ObsoleteAttribute("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OmneoIxlatoMediaClockEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role) { }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when the subdomain name changes.
        /// </summary>
        public event EventHandler<OmneoIxlatoMediaClockSubdomainNameChangedEventArgs> SubdomainNameChanged;

        /// <summary>
        /// Raises the SubdomainNameChanged event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An OmneoIxlatoMediaClockSubdomainNameChangedEventArgs that contains the event data.</param>
        /// <remarks>
        /// The SubdomainNameChanged event is raised when the subdomain name changes.
        /// </remarks>
        protected void raise_SubdomainNameChanged(object sender, OmneoIxlatoMediaClockSubdomainNameChangedEventArgs e)
        {
            // The delegate is copied to a local so that a concurrent unsubscribe cannot null it
            // between the check and the invocation.
            EventHandler<OmneoIxlatoMediaClockSubdomainNameChangedEventArgs> handler = SubdomainNameChanged;
            if (handler != null)
            {
                // Handlers run synchronously on the calling thread, in the order they subscribed.
                handler(sender, e);
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Receives the native subdomain name pointer and the change type and forwards them
        /// unchanged; the pointer is only valid for the duration of this call.
        /// </summary>
        internal unsafe void InternalOnSubdomainNameChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* subdomainName, global::OcaPropertyChangeType changeType)
        {
            OnSubdomainNameChanged(sessionID, context, emitterONo, subdomainName, changeType);
        }
        #endregion
    }
}
