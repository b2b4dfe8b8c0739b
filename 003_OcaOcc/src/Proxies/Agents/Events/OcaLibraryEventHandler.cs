namespace Oca.Occ.Proxies.Agents.Events
{
    using global::Oca.Occ.DataTypes;
    using global::Oca.Occ.DataTypes.Framework;
    using global::System;

    /// <summary>
    /// Represents the event handler class for the <see cref="T:Oca.Occ.Proxies.Agents.OcaLibraryProxy" /> class.
    /// </summary>
    public partial class OcaLibraryEventHandler : OcaLibraryBaseEventHandler
    {
        /// <exclude />
        protected OcaLibraryEventHandler()
        { }

        /// <summary>
        /// Initializes a new instance of an <see cref="OcaLibraryEventHandler" />.
        /// </summary>
        /// <param name="objectNumber">The object number for this event handler instance.</param>
        /// <param name="lockable">Whether or not this event handler can be locked.</param>
        /// <param name="role">The role for this event handler instance.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaLibraryEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        { }
    }
}
