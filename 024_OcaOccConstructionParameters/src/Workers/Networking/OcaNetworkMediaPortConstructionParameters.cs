/*
 * Wraps native construction parameters for a network media port: the network's object number, the
 * advertised port ID, whether the port is a source or sink, and a read-only map from 16-bit keys
 * to port IDs. Scalar properties are plain casts around NativeMethods calls on Native. The ID
 * setter passes the ID wrapper's own native pointer, and the map is turned into a managed
 * dictionary by NativeMapConverter on each read. The IDAdvertised getter delegates to
 * GetIDAdvertised instead of calling a native getter directly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Oca.Occ.ConstructionParameters.Workers;

namespace Oca.Occ.ConstructionParameters.Workers.Networking
{
    /// <summary>
    /// This class declares the configurable default properties of the OcaNetworkMediaPort class, so that they can be defined
    /// during construction.
    /// </summary>
    [Serializable]
    public partial class OcaNetworkMediaPortConstructionParameters : OcaWorkerConstructionParameters
    {
        protected OcaNetworkMediaPortConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        private const ulong NativeSize = 128;

        /// <summary>
        /// Builds from a raw native pointer by copy-constructing into a new NativeSize block
        /// through CopyNative.
        /// </summary>
        private protected unsafe OcaNetworkMediaPortConstructionParameters(global::OcaNetworkMediaPortConstructionParameters* native)
        {
            Native = CopyNative(native);
            GC.KeepAlive(this);
        }

        public unsafe OcaNetworkMediaPortConstructionParameters(OcaNetworkMediaPortConstructionParameters source)
        {
            if (source is null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            Native = CopyNative((global::OcaNetworkMediaPortConstructionParameters*)source.Native);
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        public unsafe OcaNetworkMediaPortConstructionParameters()
        {
            Native = CreateNative();
            GC.KeepAlive(this);
        }

        public unsafe Oca.Occ.DataTypes.Framework.OcaONo Network
        {
            get
            {
                var result = (Oca.Occ.DataTypes.Framework.OcaONo)NativeMethods.GetNetworkMediaPortNetwork((global::OcaNetworkMediaPortConstructionParameters*)Native);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                // The object number is passed to native code as a uint.
                NativeMethods.SetNetworkMediaPortNetwork((global::OcaNetworkMediaPortConstructionParameters*)Native, (uint)value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Unlike the scalar properties here, reading goes through GetIDAdvertised rather than a
        /// NativeMethods getter.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaPortID IDAdvertised
        {
            get
            {
                return GetIDAdvertised();
            }
            set
            {
                // value.op_Implicit() yields the ID wrapper's native pointer. GC.KeepAlive(value)
                // keeps that wrapper reachable until the native setter has finished with it.
                NativeMethods.SetNetworkMediaPortIDAdvertised((global::OcaNetworkMediaPortConstructionParameters*)Native, value.op_Implicit());
                GC.KeepAlive(value);
                GC.KeepAlive(this);
            }
        }

        public unsafe Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaSourceOrSink SourceOrSink
        {
            get
            {
                var result = (Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaSourceOrSink)NativeMethods.GetNetworkMediaPortSourceOrSink((global::OcaNetworkMediaPortConstructionParameters*)Native);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                // The managed enum is cast to the native enum, which maps each member by its
                // numeric value.
                NativeMethods.SetNetworkMediaPortSourceOrSink((global::OcaNetworkMediaPortConstructionParameters*)Native, (global::OcaNetworkMediaSourceOrSink)value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Has no setter, so the map can only be read through this property. Each read calls the
        /// native getter and the converter again.
        /// </summary>
        public unsafe IDictionary<Oca.Occ.DataTypes.OcaUint16, Oca.Occ.DataTypes.BlockMatrix.OcaPortID> Map
        {
            get
            {
                IDictionary<Oca.Occ.DataTypes.OcaUint16, Oca.Occ.DataTypes.BlockMatrix.OcaPortID> result =
                    Oca.Occ.DataTypes.Helpers.NativeMapConverter.ConvertNativeToManaged(NativeMethods.GetNetworkMediaPortMap((global::OcaNetworkMediaPortConstructionParameters*)Native));
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Map is a new dictionary on each read, so only its entry count is hashed, which stays
        /// the same between calls for the same settings.
        /// </summary>
        public override int GetHashCode()
        {
            // Each term is a separate native read, and the map term runs a full map read just to
            // take Count. Maps {1→A} and {1→B} therefore hash alike when the other terms match.
            int hash = Network.GetHashCode()
                ^ SourceOrSink.GetHashCode()
                ^ IDAdvertised.GetHashCode()
                ^ Map.Count.GetHashCode()
                ^ base.GetHashCode();
            GC.KeepAlive(this);
            return hash;
        }

        /// <summary>
        /// Returns this instance's own native pointer, not a copy.
        /// </summary>
        internal unsafe global::OcaNetworkMediaPortConstructionParameters* op_Implicit()
        {
            return (global::OcaNetworkMediaPortConstructionParameters*)Native;
        }

        public static unsafe explicit operator OcaNetworkMediaPortConstructionParameters(void* value)
        {
            return new OcaNetworkMediaPortConstructionParameters((global::OcaNetworkMediaPortConstructionParameters*)value);
        }

        /// <summary>
        /// Copy-constructs from source into a fresh NativeSize block. If allocation gives null, it
        /// returns null. If the native constructor throws, the block is deleted and the exception
        /// rethrown.
        /// </summary>
        private static unsafe global::OcaRootConstructionParameters* CopyNative(global::OcaNetworkMediaPortConstructionParameters* source)
        {
            var memory = (global::OcaNetworkMediaPortConstructionParameters*)NativeMethods.New(NativeSize);
            if (memory == null)
            {
                return null;
            }
            try
            {
                return (global::OcaRootConstructionParameters*)NativeMethods.ConstructNetworkMediaPortConstructionParameters(memory, source);
            }
            catch
            {
                NativeMethods.Delete(memory, NativeSize);
                throw;
            }
        }

        /// <summary>
        /// Default-constructs into a fresh block, with the same null and exception handling as
        /// CopyNative.
        /// </summary>
        private static unsafe global::OcaRootConstructionParameters* CreateNative()
        {
            var memory = (global::OcaNetworkMediaPortConstructionParameters*)NativeMethods.New(NativeSize);
            if (memory == null)
            {
                return null;
            }
            try
            {
                return (global::OcaRootConstructionParameters*)NativeMethods.ConstructNetworkMediaPortConstructionParameters(memory);
            }
            catch
            {
                NativeMethods.Delete(memory, NativeSize);
                throw;
            }
        }
    }
}
