/*
 * Defines the typed event arguments for four block factory property changes: prototype ports,
 * prototype members, prototype signal paths and global type. It also defines the handler class
 * that publishes them. Each argument class passes session, context, emitter object number and
 * change type to PropertyChangedEventArgs and adds one read-only payload. The handler keeps one
 * delegate field per event. Add and remove rebuild that field's delegate chain under an instance
 * lock, and the protected raise_ methods invoke a snapshot of it. Native notifications enter
 * through the InternalOn methods, which forward their raw arguments to the matching On method.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.BlockMatrix.Events
{
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.Proxies.Workers.Events;
   #region OcaBlockFactoryProtoPortsChangedEventArgs

   /// <summary>
   /// Carries the new prototype port list plus the change data kept by the base class. The
   /// constructor is internal, so only this assembly creates instances, and nothing here changes
   /// the payload after construction.
   /// </summary>
   public sealed class OcaBlockFactoryProtoPortsChangedEventArgs : PropertyChangedEventArgs
   {
      private ReadOnlyCollection<Oca.Occ.DataTypes.BlockMatrix.OcaProtoPort> m_protoPorts;
      public ReadOnlyCollection<Oca.Occ.DataTypes.BlockMatrix.OcaProtoPort> ProtoPorts
      {
         get
         {
            return m_protoPorts;
         }
      }

      internal OcaBlockFactoryProtoPortsChangedEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, Oca.Occ.DataTypes.Framework.OcaONo emitterONo, ReadOnlyCollection<Oca.Occ.DataTypes.BlockMatrix.OcaProtoPort> protoPorts, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
         : base(sessionID, context, emitterONo, changeType)
      {
         // Stores the collection reference as given, with no copy and no null check, so ProtoPorts
         // returns exactly what the creator passed in.
         m_protoPorts = protoPorts;
      }

   }

   #endregion

   #region OcaBlockFactoryProtoMembersChangedEventArgs

   /// <summary>
   /// Same shape as the prototype ports arguments, with the list of prototype member
   /// identifications as the payload.
   /// </summary>
   public sealed class OcaBlockFactoryProtoMembersChangedEventArgs : PropertyChangedEventArgs
   {
      private ReadOnlyCollection<Oca.Occ.DataTypes.BlockMatrix.OcaProtoObjectIdentification> m_protoMembers;
      public ReadOnlyCollection<Oca.Occ.DataTypes.BlockMatrix.OcaProtoObjectIdentification> ProtoMembers
      {
         get
         {
            return m_protoMembers;
         }
      }

      internal OcaBlockFactoryProtoMembersChangedEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, Oca.Occ.DataTypes.Framework.OcaONo emitterONo, ReadOnlyCollection<Oca.Occ.DataTypes.BlockMatrix.OcaProtoObjectIdentification> protoMembers, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
         : base(sessionID, context, emitterONo, changeType)
      {
         m_protoMembers = protoMembers;
      }

   }

   #endregion

   #region OcaBlockFactoryProtoSignalPathsChangedEventArgs

   /// <summary>
   /// Carries prototype signal paths keyed by OcaUint16 index. The other payloads are
   /// ReadOnlyCollection, but the IDictionary type does not itself forbid writes. The getter
   /// returns the stored instance, not a copy, so a change made by one subscriber is seen by later
   /// subscribers of the same raise.
   /// </summary>
   public sealed class OcaBlockFactoryProtoSignalPathsChangedEventArgs : PropertyChangedEventArgs
   {
      private IDictionary<Oca.Occ.DataTypes.OcaUint16, Oca.Occ.DataTypes.BlockMatrix.OcaProtoSignalPath> m_protoSignalPaths;
      public IDictionary<Oca.Occ.DataTypes.OcaUint16, Oca.Occ.DataTypes.BlockMatrix.OcaProtoSignalPath> ProtoSignalPaths
      {
         get
         {
            return m_protoSignalPaths;
         }
      }

      internal OcaBlockFactoryProtoSignalPathsChangedEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, Oca.Occ.DataTypes.Framework.OcaONo emitterONo, IDictionary<Oca.Occ.DataTypes.OcaUint16, Oca.Occ.DataTypes.BlockMatrix.OcaProtoSignalPath> protoSignalPaths, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
         : base(sessionID, context, emitterONo, changeType)
      {
         m_protoSignalPaths = protoSignalPaths;
      }

   }

   #endregion

   #region OcaBlockFactoryGlobalTypeChangedEventArgs

   /// <summary>
   /// Carries a single global block type identifier instead of a collection, stored and returned
   /// unchanged.
   /// </summary>
   public sealed class OcaBlockFactoryGlobalTypeChangedEventArgs : PropertyChangedEventArgs
   {
      private Oca.Occ.DataTypes.BlockMatrix.OcaGlobalBlockTypeIdentifier m_globalType;
      public Oca.Occ.DataTypes.BlockMatrix.OcaGlobalBlockTypeIdentifier GlobalType
      {
         get
         {
            return m_globalType;
         }
      }

      internal OcaBlockFactoryGlobalTypeChangedEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, Oca.Occ.DataTypes.Framework.OcaONo emitterONo, Oca.Occ.DataTypes.BlockMatrix.OcaGlobalBlockTypeIdentifier globalType, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
         : base(sessionID, context, emitterONo, changeType)
      {
         m_globalType = globalType;
      }

   }

   #endregion

   #region OcaBlockFactory

   public partial class OcaBlockFactoryEventHandler : OcaWorkerEventHandler
   {
      /// <summary>
      /// One backing delegate per event, where null means no subscribers. The custom add and remove
      /// accessors and the raise_ methods read and write these fields directly.
      /// </summary>
      private System.EventHandler<OcaBlockFactoryProtoPortsChangedEventArgs> m_protoPortsChanged;
      private System.EventHandler<OcaBlockFactoryProtoMembersChangedEventArgs> m_protoMembersChanged;
      private System.EventHandler<OcaBlockFactoryProtoSignalPathsChangedEventArgs> m_protoSignalPathsChanged;
      private System.EventHandler<OcaBlockFactoryGlobalTypeChangedEventArgs> m_globalTypeChanged;

      /// <summary>
      /// For derived classes only. It leaves all four delegate fields null, so every event starts
      /// with no subscribers.
      /// </summary>
      protected OcaBlockFactoryEventHandler()
      {
      }

      /// <summary>
      /// Supplies the static host interface instance and the director to the fuller constructor, so
      /// it behaves like that constructor called with those two defaults.
      /// </summary>
      [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
      public OcaBlockFactoryEventHandler(Oca.Occ.DataTypes.Framework.OcaONo objectNumber, Oca.Occ.DataTypes.OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role)
         : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
      {
      }

      /// <summary>
      /// Both accessors use MethodImplOptions.Synchronized and so lock on this instance. Two
      /// threads subscribing at once therefore cannot both read the old field and have one
      /// overwrite the other's combined delegate.
      /// </summary>
      public event System.EventHandler<OcaBlockFactoryProtoPortsChangedEventArgs> ProtoPortsChanged
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            System.EventHandler<OcaBlockFactoryProtoPortsChangedEventArgs> tmp = m_protoPortsChanged;
            // Delegate.Combine builds a new delegate and leaves the old one unchanged. Combining
            // into a null field yields just value, and a null value leaves the chain as it was.
            // Subscribing the same handler twice makes it run twice per raise.
            tmp = (System.EventHandler<OcaBlockFactoryProtoPortsChangedEventArgs>) System.Delegate.Combine(tmp, value);
            m_protoPortsChanged = tmp;
            System.GC.KeepAlive(this);
         }
      
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            System.EventHandler<OcaBlockFactoryProtoPortsChangedEventArgs> tmp = m_protoPortsChanged;
            // Delegate.Remove drops the last occurrence of value. Removing a handler that was
            // never added returns the chain unchanged, and removing the only handler yields null,
            // which raise_ treats as no subscribers.
            tmp = (System.EventHandler<OcaBlockFactoryProtoPortsChangedEventArgs>) System.Delegate.Remove(tmp, value);
            m_protoPortsChanged = tmp;
            System.GC.KeepAlive(this);
         }
      }

      /// <summary>
      /// Takes no lock, so it can run while another thread subscribes. The single read into prev
      /// makes the null check and the invocation use the same delegate even if the field is
      /// replaced in between. A handler added or removed meanwhile does not affect this invocation,
      /// and an exception from one handler skips the later ones and reaches the caller.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      protected void raise_ProtoPortsChanged(global::System.Object value0, global::Oca.Occ.Proxies.Workers.BlockMatrix.Events.OcaBlockFactoryProtoPortsChangedEventArgs value1)
      {
         EventHandler<OcaBlockFactoryProtoPortsChangedEventArgs> prev = m_protoPortsChanged;
         if(prev != null){
            prev(value0, value1);
         }
      }
      
      /// <summary>
      /// Same locked add and remove pattern as ProtoPortsChanged, guarding m_protoMembersChanged.
      /// </summary>
      public event System.EventHandler<OcaBlockFactoryProtoMembersChangedEventArgs> ProtoMembersChanged
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            System.EventHandler<OcaBlockFactoryProtoMembersChangedEventArgs> tmp = m_protoMembersChanged;
            tmp = (System.EventHandler<OcaBlockFactoryProtoMembersChangedEventArgs>) System.Delegate.Combine(tmp, value);
            m_protoMembersChanged = tmp;
            System.GC.KeepAlive(this);
         }
      
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            System.EventHandler<OcaBlockFactoryProtoMembersChangedEventArgs> tmp = m_protoMembersChanged;
            tmp = (System.EventHandler<OcaBlockFactoryProtoMembersChangedEventArgs>) System.Delegate.Remove(tmp, value);
            m_protoMembersChanged = tmp;
            System.GC.KeepAlive(this);
         }
      }

      /// <summary>
      /// Same snapshot-then-invoke pattern as raise_ProtoPortsChanged.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      protected void raise_ProtoMembersChanged(global::System.Object value0, global::Oca.Occ.Proxies.Workers.BlockMatrix.Events.OcaBlockFactoryProtoMembersChangedEventArgs value1)
      {
         EventHandler<OcaBlockFactoryProtoMembersChangedEventArgs> prev = m_protoMembersChanged;
         if(prev != null){
            prev(value0, value1);
         }
      }
      
      /// <summary>
      /// Same locked add and remove pattern, guarding m_protoSignalPathsChanged.
      /// </summary>
      public event System.EventHandler<OcaBlockFactoryProtoSignalPathsChangedEventArgs> ProtoSignalPathsChanged
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            System.EventHandler<OcaBlockFactoryProtoSignalPathsChangedEventArgs> tmp = m_protoSignalPathsChanged;
            tmp = (System.EventHandler<OcaBlockFactoryProtoSignalPathsChangedEventArgs>) System.Delegate.Combine(tmp, value);
            m_protoSignalPathsChanged = tmp;
            System.GC.KeepAlive(this);
         }
      
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            System.EventHandler<OcaBlockFactoryProtoSignalPathsChangedEventArgs> tmp = m_protoSignalPathsChanged;
            tmp = (System.EventHandler<OcaBlockFactoryProtoSignalPathsChangedEventArgs>) System.Delegate.Remove(tmp, value);
            m_protoSignalPathsChanged = tmp;
            System.GC.KeepAlive(this);
         }
      }

      [System.Runtime.CompilerServices.SpecialName]
      protected void raise_ProtoSignalPathsChanged(global::System.Object value0, global::Oca.Occ.Proxies.Workers.BlockMatrix.Events.OcaBlockFactoryProtoSignalPathsChangedEventArgs value1)
      {
         EventHandler<OcaBlockFactoryProtoSignalPathsChangedEventArgs> prev = m_protoSignalPathsChanged;
         if(prev != null){
            prev(value0, value1);
         }
      }
      
      /// <summary>
      /// Same locked add and remove pattern, guarding m_globalTypeChanged.
      /// </summary>
      public event System.EventHandler<OcaBlockFactoryGlobalTypeChangedEventArgs> GlobalTypeChanged
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            System.EventHandler<OcaBlockFactoryGlobalTypeChangedEventArgs> tmp = m_globalTypeChanged;
            tmp = (System.EventHandler<OcaBlockFactoryGlobalTypeChangedEventArgs>) System.Delegate.Combine(tmp, value);
            m_globalTypeChanged = tmp;
            System.GC.KeepAlive(this);
         }
      
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            System.EventHandler<OcaBlockFactoryGlobalTypeChangedEventArgs> tmp = m_globalTypeChanged;
            tmp = (System.EventHandler<OcaBlockFactoryGlobalTypeChangedEventArgs>) System.Delegate.Remove(tmp, value);
            m_globalTypeChanged = tmp;
            System.GC.KeepAlive(this);
         }
      }

      [System.Runtime.CompilerServices.SpecialName]
      protected void raise_GlobalTypeChanged(global::System.Object value0, global::Oca.Occ.Proxies.Workers.BlockMatrix.Events.OcaBlockFactoryGlobalTypeChangedEventArgs value1)
      {
         EventHandler<OcaBlockFactoryGlobalTypeChangedEventArgs> prev = m_globalTypeChanged;
         if(prev != null){
            prev(value0, value1);
         }
      }
      

      /// <summary>
      /// Entry point for the native prototype ports notification. Nothing is converted here: the
      /// session number, context blob pointer, emitter object number, native list pointer and
      /// change type go unchanged to OnProtoPortsChanged.
      /// </summary>
      internal unsafe void InternalOnProtoPortsChanged(UInt16 sessionID, global::OcaBlob *context, UInt32 emitterONo, global::OcaBlockFactoryProxyOcaProtoPortList *protoPorts, global::OcaPropertyChangeType changeType)
      {
         OnProtoPortsChanged(sessionID, context, emitterONo, protoPorts, changeType);
      }

      /// <summary>
      /// Same pass-through as InternalOnProtoPortsChanged, for the native prototype member list.
      /// </summary>
      internal unsafe void InternalOnProtoMembersChanged(UInt16 sessionID, global::OcaBlob *context, UInt32 emitterONo, global::OcaBlockFactoryProxyOcaProtoObjectIdentificationList *protoMembers, global::OcaPropertyChangeType changeType)
      {
         OnProtoMembersChanged(sessionID, context, emitterONo, protoMembers, changeType);
      }

      /// <summary>
      /// Same pass-through, for the native map of prototype signal paths.
      /// </summary>
      internal unsafe void InternalOnProtoSignalPathsChanged(UInt16 sessionID, global::OcaBlob *context, UInt32 emitterONo, global::OcaBlockFactoryProxyOcaUint16_OcaProtoSignalPathMap *protoSignalPaths, global::OcaPropertyChangeType changeType)
      {
         OnProtoSignalPathsChanged(sessionID, context, emitterONo, protoSignalPaths, changeType);
      }

      /// <summary>
      /// Same pass-through, for the native global type identifier pointer.
      /// </summary>
      internal unsafe void InternalOnGlobalTypeChanged(UInt16 sessionID, global::OcaBlob *context, UInt32 emitterONo, global::OcaGlobalBlockTypeIdentifier *globalType, global::OcaPropertyChangeType changeType)
      {
         OnGlobalTypeChanged(sessionID, context, emitterONo, globalType, changeType);
      }

   }

   #endregion

}
