/*
 * Managed proxy for a remote block factory object. The constructor builds a native proxy bound to
 * a controller, a session and a target object number and stores it in Native. Every other method
 * forwards one call through that pointer and returns the native result as OcaStatus. Object
 * arguments are null-checked and turned into native pointers with op_Implicit, while numeric
 * arguments are cast to UInt16 or UInt32. GC.KeepAlive after each call keeps the managed objects
 * reachable until native code has returned.
 */
using System;

namespace Oca.Occ.Proxies.Workers.BlockMatrix
{
   public class OcaBlockFactoryProxy : OcaWorkerProxy
   {
      protected OcaBlockFactoryProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
         : base(controller) { }

      /// <summary>
      /// Validates the arguments before any native allocation, so a null controller or an Invalid
      /// session or object number throws without creating native state.
      /// </summary>
      public unsafe OcaBlockFactoryProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo)
         : base(controller)
      {
         // Set to true only after construction has fully succeeded. If an exception leaves the try
         // block first, including the validation exceptions, the finally block calls Dispose(true)
         // on the partly built proxy.
         bool shouldDispose = false;
         try
         {
            if(controller == null)
               throw new ArgumentNullException("controller");
            if(sessionID == Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid)
               throw new ArgumentException("The session ID should not be invalid", "sessionID");
            if(targetONo == Oca.Occ.DataTypes.Framework.OcaONo.Invalid)
               throw new ArgumentException("The target object number should not be invalid", "targetONo");

            global::OcaBlockFactoryProxy *ptr = null;
            try
            {
               // Allocates a raw native block of fixed size 24, runs the native constructor in it
               // only if the allocation returned non-null, and stores the result in Native as an
               // OcaRootProxy pointer.
               ptr = (global::OcaBlockFactoryProxy *)Module1.@new(24ul);
               Native = (global::OcaRootProxy*)(ptr == null ? null : Module1.OcaBlockFactoryProxy_OcaBlockFactoryProxy(ptr, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (UInt16)sessionID, (UInt32)targetONo));
            }
            catch
            {
               // Releases the block with the same size it was allocated with, then rethrows so the
               // outer finally disposes the proxy.
               Module1.delete(ptr, 24ul);
               throw;
            }

            // Keeps controller and this reachable until the native constructor, which received a
            // pointer obtained from controller, has finished.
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
      /// Takes the command handler controller from the global director and otherwise behaves like
      /// the main constructor.
      /// </summary>
      [Obsolete("Use the constructor version that accepts a controller instance.")]
      public OcaBlockFactoryProxy(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo)
         : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) { }
   
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus UndefineProtoPort(Oca.Occ.DataTypes.BlockMatrix.OcaProtoPortID protoPortID)
      {
         // protoPortID is null-checked before op_Implicit turns it into a native pointer. The
         // KeepAlive below holds it until the native call has returned.
         if(protoPortID == null)
            throw new ArgumentNullException("protoPortID");

         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockFactoryProxy_UndefineProtoPort((global::OcaBlockFactoryProxy*) Native, (global::OcaProtoPortID*)protoPortID.op_Implicit());
       
         System.GC.KeepAlive(protoPortID);
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      
      
      /// <summary>
      /// Sends only Native and the handle, narrowed to UInt32, and casts the native result to
      /// OcaStatus. The other End methods here follow the same pattern.
      /// </summary>
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndUndefineProtoPort(Oca.Occ.DataTypes.OcaUint32 handle)
      {
      
         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockFactoryProxy_EndUndefineProtoPort((global::OcaBlockFactoryProxy*) Native, (UInt32)handle);
       
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      
      
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus UndefineProtoMember(Oca.Occ.DataTypes.BlockMatrix.OcaProtoONo protoObjectNumber)
      {
      
         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockFactoryProxy_UndefineProtoMember((global::OcaBlockFactoryProxy*) Native, (UInt32)protoObjectNumber);
       
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      
      
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndUndefineProtoMember(Oca.Occ.DataTypes.OcaUint32 handle)
      {
      
         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockFactoryProxy_EndUndefineProtoMember((global::OcaBlockFactoryProxy*) Native, (UInt32)handle);
       
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      
      
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus UndefineProtoSignalPath(Oca.Occ.DataTypes.OcaUint16 idx)
      {
      
         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockFactoryProxy_UndefineProtoSignalPath((global::OcaBlockFactoryProxy*) Native, (UInt16)idx);
       
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      
      
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndUndefineProtoSignalPath(Oca.Occ.DataTypes.OcaUint32 handle)
      {
      
         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockFactoryProxy_EndUndefineProtoSignalPath((global::OcaBlockFactoryProxy*) Native, (UInt32)handle);
       
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      
      
      /// <summary>
      /// Same pattern as UndefineProtoPort: null check, conversion to a native pointer with
      /// op_Implicit, and KeepAlive until the call returns.
      /// </summary>
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetGlobalType(Oca.Occ.DataTypes.BlockMatrix.OcaGlobalBlockTypeIdentifier globalType)
      {
         if(globalType == null)
            throw new ArgumentNullException("globalType");

         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockFactoryProxy_SetGlobalType((global::OcaBlockFactoryProxy*) Native, (global::OcaGlobalBlockTypeIdentifier*)globalType.op_Implicit());
       
         System.GC.KeepAlive(globalType);
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      
      
      public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetGlobalType(Oca.Occ.DataTypes.OcaUint32 handle)
      {
      
         Oca.Occ.DataTypes.Framework.OcaStatus result = (Oca.Occ.DataTypes.Framework.OcaStatus)Module1.OcaBlockFactoryProxy_EndSetGlobalType((global::OcaBlockFactoryProxy*) Native, (UInt32)handle);
       
         System.GC.KeepAlive(this);
        
         return result;
      }
      
      
   }
}
