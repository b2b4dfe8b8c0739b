/*
 * Managed proxy for a remote block object, constructed the same way as the block factory proxy,
 * with the native proxy stored in Native. Delete, apply and store methods each forward one native
 * call and return its OcaStatus, and the End methods take a UInt32 handle. GetMembers and
 * GetMembersRecursive go through OcaProxyNative.Get instead. Get receives a class name, a method
 * name and a reader lambda that turns the native reply into a read-only collection.
 */
using System;

namespace Oca.Occ.Proxies.Workers.BlockMatrix
{
   public class OcaBlockProxy : OcaWorkerProxy
   {
      protected OcaBlockProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
         : base(controller) { }

      /// <summary>
      /// Rejects a null controller and an Invalid session or object number before allocating
      /// anything. The flag is set only once Native holds the constructed native proxy, and any
      /// earlier exception makes the finally block call Dispose(true).
      /// </summary>
      public unsafe OcaBlockProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo)
         : base(controller)
      {
         bool shouldDispose = false;
         try
         {
            if(controller == null)
               throw new ArgumentNullException("controller");
            if(sessionID == Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid)
               throw new ArgumentException("The session ID should not be invalid", "sessionID");
            if(targetONo == Oca.Occ.DataTypes.Framework.OcaONo.Invalid)
               throw new ArgumentException("The target object number should not be invalid", "targetONo");

            global::OcaBlockProxy *ptr = null;
            try
            {
               // Allocates 24 bytes of native memory and constructs the native block proxy in it.
               // If the allocation returned null, Native is set to null and the constructor is not
               // called.
               ptr = (global::OcaBlockProxy *)Module1.@new(24ul);
               Native = (global::OcaRootProxy*)(ptr == null ? null : Module1.OcaBlockProxy_OcaBlockProxy(ptr, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (UInt16)sessionID, (UInt32)targetONo));
            }
            catch
            {
               // Frees the raw block with the size it was allocated with before rethrowing.
               Module1.delete(ptr, 24ul);
               throw;
            }

            System.GC.KeepAlive(controller);
            System.GC.KeepAlive(this);

            shouldDispose = true;
         }
         finally
         {
            if(!shouldDispose)
               Dispose(true);
         }
      }

      /// <summary>
      /// Uses the global director's command handler controller and is otherwise identical to the
      /// main constructor.
      /// </summary>
      [Obsolete("Use the constructor version that accepts a controller instance.")]
      public OcaBlockProxy(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo)
         : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) { }
   
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus DeleteMember(Oca.Occ.DataTypes.Framework.OcaONo objectNumber)
      {
      
         // objectNumber is cast to UInt32 and sent with Native. Unlike the methods that take
         // identifier objects, this one makes no null check.
         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockProxy_DeleteMember((global::OcaBlockProxy*) Native, (UInt32)objectNumber);
       
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      
      
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndDeleteMember(Oca.Occ.DataTypes.OcaUint32 handle)
      {
      
         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockProxy_EndDeleteMember((global::OcaBlockProxy*) Native, (UInt32)handle);
       
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      
      
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus DeleteSignalPath(Oca.Occ.DataTypes.OcaUint16 idx)
      {
      
         // idx is narrowed to UInt16 for the native call.
         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockProxy_DeleteSignalPath((global::OcaBlockProxy*) Native, (UInt16)idx);
       
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      
      
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndDeleteSignalPath(Oca.Occ.DataTypes.OcaUint32 handle)
      {
      
         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockProxy_EndDeleteSignalPath((global::OcaBlockProxy*) Native, (UInt32)handle);
       
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      
      
      /// <summary>
      /// identifier is null-checked before op_Implicit turns it into a native pointer, and it is
      /// kept alive until the native call has returned.
      /// </summary>
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ApplyParamSet(Oca.Occ.DataTypes.Library.OcaLibVolIdentifier identifier)
      {
         if(identifier == null)
            throw new ArgumentNullException("identifier");

         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockProxy_ApplyParamSet((global::OcaBlockProxy*) Native, (global::OcaLibVolIdentifier*)identifier.op_Implicit());
       
         System.GC.KeepAlive(identifier);
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      
      
      /// <summary>
      /// Sends only Native and the handle and casts the native result to OcaStatus.
      /// </summary>
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndApplyParamSet(Oca.Occ.DataTypes.OcaUint32 handle)
      {
      
         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockProxy_EndApplyParamSet((global::OcaBlockProxy*) Native, (UInt32)handle);
       
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      
      
      /// <summary>
      /// Same null check, pointer conversion and KeepAlive pattern as ApplyParamSet, applied to
      /// libVolIdentifier.
      /// </summary>
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus StoreCurrentParamSetData(Oca.Occ.DataTypes.Library.OcaLibVolIdentifier libVolIdentifier)
      {
         if(libVolIdentifier == null)
            throw new ArgumentNullException("libVolIdentifier");

         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockProxy_StoreCurrentParamSetData((global::OcaBlockProxy*) Native, (global::OcaLibVolIdentifier*)libVolIdentifier.op_Implicit());
       
         System.GC.KeepAlive(libVolIdentifier);
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      
      
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndStoreCurrentParamSetData(Oca.Occ.DataTypes.OcaUint32 handle)
      {
      
         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockProxy_EndStoreCurrentParamSetData((global::OcaBlockProxy*) Native, (UInt32)handle);
       
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      

      /// <summary>
      /// Returns the status from OcaProxyNative.Get and delivers the list through members. Get
      /// receives Native, the strings OcaBlock and GetMembers, and a reader. The reader reads the
      /// reply as a list, reads each item as an ObjectIdentificationModel record, and turns each
      /// record into an OcaObjectIdentification by casting its pointer through void*.
      /// </summary>
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus GetMembers(out System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaObjectIdentification> members)
      {
         Oca.Occ.DataTypes.Framework.OcaStatus status = OcaProxyNative.Get(Native, "OcaBlock", "GetMembers", io => OcaProxyNative.List(io, x => OcaProxyNative.Rec<ObjectIdentificationModel, Oca.Occ.DataTypes.Framework.OcaObjectIdentification>(x, p => (Oca.Occ.DataTypes.Framework.OcaObjectIdentification)(void*)p)), out members);
         // Keeps this reachable until Get, which worked on Native, has returned.
         GC.KeepAlive(this);
         return status;
      }

      /// <summary>
      /// Same reading scheme as GetMembers, but it names GetMembersRecursive and reads each item as
      /// an OcaBlockMemberModel record converted to OcaBlockMember.
      /// </summary>
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus GetMembersRecursive(out System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.BlockMatrix.OcaBlockMember> members)
      {
         Oca.Occ.DataTypes.Framework.OcaStatus status = OcaProxyNative.Get(Native, "OcaBlock", "GetMembersRecursive", io => OcaProxyNative.List(io, x => OcaProxyNative.Rec<OcaBlockMemberModel, Oca.Occ.DataTypes.BlockMatrix.OcaBlockMember>(x, p => (Oca.Occ.DataTypes.BlockMatrix.OcaBlockMember)(void*)p)), out members);
         GC.KeepAlive(this);
         return status;
      }
   }
}
