// OcaAudioProcessingManagerEventHandler.cs

namespace Oca.Occ.Proxies.Managers.Events
{
    #region Namespace Dependencies

    using System;
    using OcaBlob=Oca.Occ.DataTypes.OcaBlob;
    using OcaBoolean=Oca.Occ.DataTypes.OcaBoolean;
    using OcaONo=Oca.Occ.DataTypes.Framework.OcaONo;
    using OcaString=Oca.Occ.DataTypes.OcaString;
    using OcaSessionID=Oca.Occ.DataTypes.Framework.OcaSessionID;
    using OcaPropertyChangeType=Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;

    #endregion
    
    /// <summary>
    /// Class representing the OCA class OcaAudioProcessingManager.
    /// </summary>
    public partial class OcaAudioProcessingManagerEventHandler : Oca.Occ.Proxies.Managers.Events.OcaManagerEventHandler {
        
        /// <summary>
        /// Initializes a new instance of the OcaAudioProcessingManagerEventHandler class.
        /// </summary>
        protected OcaAudioProcessingManagerEventHandler() { }

        /// <summary>
        /// Initializes a new instance of the Oca.Occ.Proxies.Managers.Events.OcaAudioProcessingManagerEventHandler class.
        /// </summary>
        /// <param name="objectNumber">The object number of the OCA object.</param>
        /// <param name="lockable">Whether the OCA object is lockable.</param>
        /// <param name="role">The role of the OCA object.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaAudioProcessingManagerEventHandler(
            OcaONo objectNumber, 
            OcaBoolean lockable, 
            OcaString role) : 
                this(
                    OcfHostInterface.Instance, 
                    DirectorInstance.Director, 
                    objectNumber, 
                    lockable, 
                    role) {}
    }
}
