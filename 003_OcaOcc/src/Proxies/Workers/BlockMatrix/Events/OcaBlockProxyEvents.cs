/*
 * Defines the event arguments for three block property changes: the member list, the signal paths
 * keyed by OcaUint16 index, and the most recent parameter set identifier. Each passes session,
 * context, emitter object number and change type to PropertyChangedEventArgs and keeps its one
 * payload as given behind a read-only property.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.BlockMatrix.Events
{
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.Proxies.Workers.Events;
   #region OcaBlockMembersChangedEventArgs

   /// <summary>
   /// Holds the member identifications as the ReadOnlyCollection it was given. The constructor is
   /// internal, so only this assembly creates these arguments.
   /// </summary>
   public sealed class OcaBlockMembersChangedEventArgs : PropertyChangedEventArgs
   {
      private ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaObjectIdentification> m_members;
      public ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaObjectIdentification> Members
      {
         get
         {
            return m_members;
         }
      }

      internal OcaBlockMembersChangedEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, Oca.Occ.DataTypes.Framework.OcaONo emitterONo, ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaObjectIdentification> members, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
         : base(sessionID, context, emitterONo, changeType)
      {
         m_members = members;
      }

   }

   #endregion

   #region OcaBlockSignalPathsChangedEventArgs

   /// <summary>
   /// The signal path map is exposed as IDictionary and returned as the very instance passed to the
   /// constructor, so edits by one handler reach later handlers.
   /// </summary>
   public sealed class OcaBlockSignalPathsChangedEventArgs : PropertyChangedEventArgs
   {
      private IDictionary<Oca.Occ.DataTypes.OcaUint16, Oca.Occ.DataTypes.BlockMatrix.OcaSignalPath> m_signalPaths;
      public IDictionary<Oca.Occ.DataTypes.OcaUint16, Oca.Occ.DataTypes.BlockMatrix.OcaSignalPath> SignalPaths
      {
         get
         {
            return m_signalPaths;
         }
      }

      internal OcaBlockSignalPathsChangedEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, Oca.Occ.DataTypes.Framework.OcaONo emitterONo, IDictionary<Oca.Occ.DataTypes.OcaUint16, Oca.Occ.DataTypes.BlockMatrix.OcaSignalPath> signalPaths, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
         : base(sessionID, context, emitterONo, changeType)
      {
         m_signalPaths = signalPaths;
      }

   }

   #endregion

   #region OcaBlockMostRecentParamSetIdentifierChangedEventArgs

   /// <summary>
   /// Holds the single OcaLibVolIdentifier reported by the change, stored and returned unchanged
   /// with no null check.
   /// </summary>
   public sealed class OcaBlockMostRecentParamSetIdentifierChangedEventArgs : PropertyChangedEventArgs
   {
      private Oca.Occ.DataTypes.Library.OcaLibVolIdentifier m_mostRecentParamSetIdentifier;
      public Oca.Occ.DataTypes.Library.OcaLibVolIdentifier MostRecentParamSetIdentifier
      {
         get
         {
            return m_mostRecentParamSetIdentifier;
         }
      }

      internal OcaBlockMostRecentParamSetIdentifierChangedEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, Oca.Occ.DataTypes.Framework.OcaONo emitterONo, Oca.Occ.DataTypes.Library.OcaLibVolIdentifier mostRecentParamSetIdentifier, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
         : base(sessionID, context, emitterONo, changeType)
      {
         m_mostRecentParamSetIdentifier = mostRecentParamSetIdentifier;
      }

   }

   #endregion

}
