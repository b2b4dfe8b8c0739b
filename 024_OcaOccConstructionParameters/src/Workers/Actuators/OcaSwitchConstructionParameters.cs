/*
 * Wraps native switch construction parameters in a managed object that owns its own copy of them
 * in unmanaged memory. Each instance constructor allocates that copy with Marshal.AllocHGlobal,
 * fills it from a native pointer, from another wrapper or with native defaults, and stores it in
 * the inherited Native field as a root pointer. The properties cast Native back to the switch type
 * to read or write its fields, and the two lists come back as fresh read-only collections on each
 * get. GC.KeepAlive follows each native access so the wrapper stays reachable until that access is
 * finished.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    [Serializable]
    public class OcaSwitchConstructionParameters : OcaActuatorConstructionParameters
    {
        protected OcaSwitchConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Copies the struct at native into newly allocated memory instead of keeping the pointer,
        /// so this wrapper does not share memory with the caller; the explicit void* conversion
        /// goes through here.
        /// </summary>
        private protected unsafe OcaSwitchConstructionParameters(global::OcaSwitchConstructionParameters* native)
        {
            var __native = (global::OcaSwitchConstructionParameters*)Marshal.AllocHGlobal(sizeof(global::OcaSwitchConstructionParameters));
            *__native = new global::OcaSwitchConstructionParameters(native);
            Native = (global::OcaRootConstructionParameters*)__native;
            GC.KeepAlive(this);
        }
        
        public unsafe OcaSwitchConstructionParameters(OcaSwitchConstructionParameters source)
        {
            // A null source is rejected before any unmanaged memory is allocated.
            if (null == source)
            {
                throw new ArgumentNullException("source");
            }
            
            var __native = (global::OcaSwitchConstructionParameters*)Marshal.AllocHGlobal(sizeof(global::OcaSwitchConstructionParameters));
            *__native = new global::OcaSwitchConstructionParameters((global::OcaSwitchConstructionParameters*)source.Native);
            Native = (global::OcaRootConstructionParameters*)__native;
            // Keeps source reachable until its native struct has been copied, because only its raw
            // pointer was handed to the native copy.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        public unsafe OcaSwitchConstructionParameters()
        {
            // The fields start with whatever values the native default constructor gives them.
            var __native = (global::OcaSwitchConstructionParameters*)Marshal.AllocHGlobal(sizeof(global::OcaSwitchConstructionParameters));
            *__native = new global::OcaSwitchConstructionParameters();
            Native = (global::OcaRootConstructionParameters*)__native;
            GC.KeepAlive(this);
        }
        
        public unsafe OcaUint16 MinPosition
        {
            get
            {
                var __ret = ((global::OcaSwitchConstructionParameters*)Native)->MinPosition;
                var result = (OcaUint16)__ret;
                GC.KeepAlive(this);
                return result;
            }
            
            set
            {
                // The value is converted to a raw ushort and written straight into the native
                // field, without reference to MaxPosition.
                var __arg0 = (ushort)value;
                ((global::OcaSwitchConstructionParameters*)Native)->MinPosition = __arg0;
                GC.KeepAlive(this);
            }
        }
        
        public unsafe OcaUint16 MaxPosition
        {
            get
            {
                var __ret = ((global::OcaSwitchConstructionParameters*)Native)->MaxPosition;
                var result = (OcaUint16)__ret;
                GC.KeepAlive(this);
                return result;
            }
            
            set
            {
                var __arg0 = (ushort)value;
                ((global::OcaSwitchConstructionParameters*)Native)->MaxPosition = __arg0;
                GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Read-only, with no setter: each get copies the native string list into a new collection,
        /// so a collection already returned does not follow later native changes.
        /// </summary>
        public unsafe ReadOnlyCollection<Oca.Occ.DataTypes.OcaString> PositionNames
        {
            get
            {
                var __ret = ((global::OcaSwitchConstructionParameters*)Native)->PositionNames;
                var result = OcaStringListMarshaler.ConvertNativeToManaged(__ret);
                GC.KeepAlive(this);
                return result;
            }
        }
        
        /// <summary>
        /// Same snapshot behaviour as PositionNames, with one OcaBoolean for each native list
        /// element.
        /// </summary>
        public unsafe ReadOnlyCollection<OcaBoolean> PositionEnable
        {
            get
            {
                var __ret = ((global::OcaSwitchConstructionParameters*)Native)->PositionEnable;
                var result = OcaBooleanListMarshaler.ConvertNativeToManaged(__ret);
                GC.KeepAlive(this);
                return result;
            }
        }
        
        public override int GetHashCode()
        {
            // The two collections are new objects on each call, so only their element counts are
            // hashed, which stay the same for unchanged parameters.
            var __hash = MinPosition.GetHashCode() ^ MaxPosition.GetHashCode() ^ PositionNames.Count.GetHashCode() ^ PositionEnable.Count.GetHashCode() ^ base.GetHashCode();
            GC.KeepAlive(this);
            return __hash;
        }
        /// <summary>
        /// Hands out the struct this wrapper allocated, not a copy, so writes through the pointer
        /// change this object's own properties.
        /// </summary>
        public static unsafe implicit operator void*(OcaSwitchConstructionParameters value)
        {
            return ((global::OcaSwitchConstructionParameters*)value.Native);
        }
        
        /// <summary>
        /// Goes through the copying constructor, so the new wrapper owns a separate copy and the
        /// memory behind value stays with the caller.
        /// </summary>
        public static unsafe explicit operator OcaSwitchConstructionParameters(void* value)
        {
            return new OcaSwitchConstructionParameters((global::OcaSwitchConstructionParameters*)value);
        }
    }
}
