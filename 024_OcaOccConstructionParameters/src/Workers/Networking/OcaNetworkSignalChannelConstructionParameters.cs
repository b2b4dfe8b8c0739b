/*
 * Wraps native construction parameters for a network signal channel: its advertised channel ID,
 * the owning network's object number, and whether it is a source or sink. Each property forwards
 * to a NativeMethods getter or setter on the inherited Native pointer, with casts to and from the
 * native types. The ID is read through GetIDAdvertised and written by passing the ID wrapper's own
 * native pointer. Native blocks come from CreateNative or CopyNative, which free the allocation if
 * native construction throws.
 */
using System;
using System.Runtime.CompilerServices;
using Oca.Occ.ConstructionParameters.Workers;

namespace Oca.Occ.ConstructionParameters.Workers.Networking
{
    /// <summary>
    /// This class declares the configurable default properties of the OcaNetworkSignalChannel class, so that they can be defined
    /// during construction.
    /// </summary>
    [Serializable]
    public partial class OcaNetworkSignalChannelConstructionParameters : OcaWorkerConstructionParameters
    {
        protected OcaNetworkSignalChannelConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        private const ulong NativeSize = 104;

        /// <summary>
        /// Copies from the raw pointer into a newly allocated block instead of storing the pointer.
        /// </summary>
        private protected unsafe OcaNetworkSignalChannelConstructionParameters(global::OcaNetworkSignalChannelConstructionParameters* native)
        {
            Native = CopyNative(native);
            GC.KeepAlive(this);
        }

        public unsafe OcaNetworkSignalChannelConstructionParameters(OcaNetworkSignalChannelConstructionParameters source)
        {
            if (source is null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            // GC.KeepAlive(source) below keeps the source wrapper reachable while its block is
            // being copied.
            Native = CopyNative((global::OcaNetworkSignalChannelConstructionParameters*)source.Native);
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        public unsafe OcaNetworkSignalChannelConstructionParameters()
        {
            Native = CreateNative();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The getter goes through GetIDAdvertised, while the setter writes directly through
        /// NativeMethods.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Network.Media.OcaNetworkSignalChannelID IDAdvertised
        {
            get
            {
                return GetIDAdvertised();
            }
            set
            {
                // Passes the ID wrapper's native pointer. GC.KeepAlive(value) keeps that wrapper
                // reachable until the native setter returns.
                NativeMethods.SetNetworkSignalChannelIDAdvertised((global::OcaNetworkSignalChannelConstructionParameters*)Native, value.op_Implicit());
                GC.KeepAlive(value);
                GC.KeepAlive(this);
            }
        }

        public unsafe Oca.Occ.DataTypes.Framework.OcaONo Network
        {
            get
            {
                var result = (Oca.Occ.DataTypes.Framework.OcaONo)NativeMethods.GetNetworkSignalChannelNetwork((global::OcaNetworkSignalChannelConstructionParameters*)Native);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                // The object number is passed to native code as a uint.
                NativeMethods.SetNetworkSignalChannelNetwork((global::OcaNetworkSignalChannelConstructionParameters*)Native, (uint)value);
                GC.KeepAlive(this);
            }
        }

        public unsafe Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaSourceOrSink SourceOrSink
        {
            get
            {
                var result = (Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaSourceOrSink)NativeMethods.GetNetworkSignalChannelSourceOrSink((global::OcaNetworkSignalChannelConstructionParameters*)Native);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                // The cast to the native enum maps by numeric value.
                NativeMethods.SetNetworkSignalChannelSourceOrSink((global::OcaNetworkSignalChannelConstructionParameters*)Native, (global::OcaNetworkMediaSourceOrSink)value);
                GC.KeepAlive(this);
            }
        }

        public override int GetHashCode()
        {
            // XOR of three native reads and the base hash. Reading IDAdvertised goes through
            // GetIDAdvertised, so its hash is that of whatever object that method returns.
            int hash = Network.GetHashCode()
                ^ SourceOrSink.GetHashCode()
                ^ IDAdvertised.GetHashCode()
                ^ base.GetHashCode();
            GC.KeepAlive(this);
            return hash;
        }

        /// <summary>
        /// Returns this instance's own native pointer, so writes through it change this object's
        /// properties.
        /// </summary>
        internal unsafe global::OcaNetworkSignalChannelConstructionParameters* op_Implicit()
        {
            return (global::OcaNetworkSignalChannelConstructionParameters*)Native;
        }

        /// <summary>
        /// Public wrapper for a raw pointer. It routes through the copying constructor, so the
        /// result owns a block built from value.
        /// </summary>
        public static unsafe explicit operator OcaNetworkSignalChannelConstructionParameters(void* value)
        {
            return new OcaNetworkSignalChannelConstructionParameters((global::OcaNetworkSignalChannelConstructionParameters*)value);
        }

        /// <summary>
        /// Allocates NativeSize bytes and copy-constructs from source. A null allocation returns
        /// null, and a throwing constructor frees the bytes before rethrowing.
        /// </summary>
        private static unsafe global::OcaRootConstructionParameters* CopyNative(global::OcaNetworkSignalChannelConstructionParameters* source)
        {
            var memory = (global::OcaNetworkSignalChannelConstructionParameters*)NativeMethods.New(NativeSize);
            if (memory == null)
            {
                return null;
            }
            try
            {
                return (global::OcaRootConstructionParameters*)NativeMethods.ConstructNetworkSignalChannelConstructionParameters(memory, source);
            }
            catch
            {
                NativeMethods.Delete(memory, NativeSize);
                throw;
            }
        }

        /// <summary>
        /// Default-constructs into a fresh NativeSize block, with the same null and exception
        /// handling as CopyNative.
        /// </summary>
        private static unsafe global::OcaRootConstructionParameters* CreateNative()
        {
            var memory = (global::OcaNetworkSignalChannelConstructionParameters*)NativeMethods.New(NativeSize);
            if (memory == null)
            {
                return null;
            }
            try
            {
                return (global::OcaRootConstructionParameters*)NativeMethods.ConstructNetworkSignalChannelConstructionParameters(memory);
            }
            catch
            {
                NativeMethods.Delete(memory, NativeSize);
                throw;
            }
        }
    }
}
