/*
 * Wraps a natively allocated block-factory construction-parameter object. Each constructor fills
 * the inherited Native pointer in one of two ways: with a default-constructed block from
 * CreateNative, or with a block built from another instance's native data through CopyNative.
 * op_Implicit hands that pointer back to internal callers. The class adds no properties of its
 * own, so its hash is the base hash, and its serialization constructor restores only what the base
 * restores.
 */
using System;
using System.Runtime.CompilerServices;
using Oca.Occ.ConstructionParameters.Workers;

namespace Oca.Occ.ConstructionParameters.Workers.BlockMatrix
{
    /// <summary>
    /// This class declares the configurable default properties of the block factory, so that they can be defined
    /// during construction.
    /// </summary>
    [Serializable]
    public class OcaBlockFactoryConstructionParameters : OcaWorkerConstructionParameters
    {
        protected OcaBlockFactoryConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Byte count passed to both NativeMethods.New and NativeMethods.Delete, so a block is
        /// freed with the same size it was allocated with.
        /// </summary>
        private const ulong NativeSize = 64;

        /// <summary>
        /// Native is set from a construction into a newly allocated block, not to the native
        /// argument itself, so the argument is only read.
        /// </summary>
        private protected unsafe OcaBlockFactoryConstructionParameters(global::OcaBlockFactoryConstructionParameters* native)
        {
            Native = CopyNative(native);
            GC.KeepAlive(this);
        }

        public unsafe OcaBlockFactoryConstructionParameters(OcaBlockFactoryConstructionParameters source)
        {
            if (source is null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            // Reads the source's native block as the copy source. GC.KeepAlive(source) below keeps
            // source reachable until that read has finished.
            Native = CopyNative((global::OcaBlockFactoryConstructionParameters*)source.Native);
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        public unsafe OcaBlockFactoryConstructionParameters()
        {
            Native = CreateNative();
            GC.KeepAlive(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal unsafe global::OcaBlockFactoryConstructionParameters* op_Implicit()
        {
            return (global::OcaBlockFactoryConstructionParameters*)Native;
        }

        /// <summary>
        /// Public way to wrap a raw pointer. It goes through the copying constructor, so the result
        /// holds a block built from value.
        /// </summary>
        public static unsafe explicit operator OcaBlockFactoryConstructionParameters(void* value)
        {
            return new OcaBlockFactoryConstructionParameters((global::OcaBlockFactoryConstructionParameters*)value);
        }

        /// <summary>
        /// Allocates NativeSize bytes and copy-constructs into them. If the allocation yields null,
        /// it returns null with nothing constructed, and the new instance's Native is null.
        /// </summary>
        private static unsafe global::OcaRootConstructionParameters* CopyNative(global::OcaBlockFactoryConstructionParameters* source)
        {
            var memory = (global::OcaBlockFactoryConstructionParameters*)NativeMethods.New(NativeSize);
            if (memory == null)
            {
                return null;
            }
            try
            {
                return (global::OcaRootConstructionParameters*)NativeMethods.ConstructBlockFactoryConstructionParameters(memory, source);
            }
            catch
            {
                // Native construction threw, so the block is freed here before the original
                // exception is rethrown.
                NativeMethods.Delete(memory, NativeSize);
                throw;
            }
        }

        private static unsafe global::OcaRootConstructionParameters* CreateNative()
        {
            var memory = (global::OcaBlockFactoryConstructionParameters*)NativeMethods.New(NativeSize);
            if (memory == null)
            {
                return null;
            }
            try
            {
                return (global::OcaRootConstructionParameters*)NativeMethods.ConstructBlockFactoryConstructionParameters(memory);
            }
            catch
            {
                NativeMethods.Delete(memory, NativeSize);
                throw;
            }
        }
    }
}
