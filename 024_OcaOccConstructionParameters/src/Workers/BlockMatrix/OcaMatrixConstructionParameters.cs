/*
 * Exposes matrix construction parameters held in a native block: the minimum and maximum X and Y
 * sizes, and the default ports per channel on input and output. Every getter and setter calls
 * straight into NativeMethods on the inherited Native pointer. No value is cached on the managed
 * side, so each read reflects the native block at that moment. An instance gets its block from
 * CreateNative (defaults) or CopyNative (from another instance or a raw pointer). Both free the
 * allocation if native construction throws.
 */
using System;
using System.Runtime.CompilerServices;
using Oca.Occ.ConstructionParameters.Workers;

namespace Oca.Occ.ConstructionParameters.Workers.BlockMatrix
{
    /// <summary>
    /// This class declares the configurable default properties of the BlockMatrix class, so that they can be defined
    /// during construction.
    /// </summary>
    [Serializable]
    public class OcaMatrixConstructionParameters : OcaWorkerConstructionParameters
    {
        protected OcaMatrixConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        private const ulong NativeSize = 80;

        private protected unsafe OcaMatrixConstructionParameters(global::OcaMatrixConstructionParameters* native)
        {
            Native = CopyNative(native);
            GC.KeepAlive(this);
        }

        public unsafe OcaMatrixConstructionParameters(OcaMatrixConstructionParameters source)
        {
            if (source is null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            Native = CopyNative((global::OcaMatrixConstructionParameters*)source.Native);
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        public unsafe OcaMatrixConstructionParameters()
        {
            Native = CreateNative();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Size getters cast the native result to OcaMatrixCoordinate, and setters cast back to
        /// ushort, so sizes cross the boundary as 16-bit unsigned integers. GC.KeepAlive after each
        /// call keeps this instance reachable until the native call has returned.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.BlockMatrix.OcaMatrixCoordinate MinXSize
        {
            get
            {
                var result = (Oca.Occ.DataTypes.BlockMatrix.OcaMatrixCoordinate)NativeMethods.GetMatrixMinXSize((global::OcaMatrixConstructionParameters*)Native);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                NativeMethods.SetMatrixMinXSize((global::OcaMatrixConstructionParameters*)Native, (ushort)value);
                GC.KeepAlive(this);
            }
        }

        public unsafe Oca.Occ.DataTypes.BlockMatrix.OcaMatrixCoordinate MaxXSize
        {
            get
            {
                var result = (Oca.Occ.DataTypes.BlockMatrix.OcaMatrixCoordinate)NativeMethods.GetMatrixMaxXSize((global::OcaMatrixConstructionParameters*)Native);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                NativeMethods.SetMatrixMaxXSize((global::OcaMatrixConstructionParameters*)Native, (ushort)value);
                GC.KeepAlive(this);
            }
        }

        public unsafe Oca.Occ.DataTypes.BlockMatrix.OcaMatrixCoordinate MinYSize
        {
            get
            {
                var result = (Oca.Occ.DataTypes.BlockMatrix.OcaMatrixCoordinate)NativeMethods.GetMatrixMinYSize((global::OcaMatrixConstructionParameters*)Native);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                NativeMethods.SetMatrixMinYSize((global::OcaMatrixConstructionParameters*)Native, (ushort)value);
                GC.KeepAlive(this);
            }
        }

        public unsafe Oca.Occ.DataTypes.BlockMatrix.OcaMatrixCoordinate MaxYSize
        {
            get
            {
                var result = (Oca.Occ.DataTypes.BlockMatrix.OcaMatrixCoordinate)NativeMethods.GetMatrixMaxYSize((global::OcaMatrixConstructionParameters*)Native);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                NativeMethods.SetMatrixMaxYSize((global::OcaMatrixConstructionParameters*)Native, (ushort)value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Port counts cross the native boundary as a byte through OcaUint8, so only 0 through 255
        /// can be stored.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.OcaUint8 DefaultPortsPerChannelInput
        {
            get
            {
                var result = (Oca.Occ.DataTypes.OcaUint8)NativeMethods.GetMatrixDefaultPortsPerChannelInput((global::OcaMatrixConstructionParameters*)Native);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                NativeMethods.SetMatrixDefaultPortsPerChannelInput((global::OcaMatrixConstructionParameters*)Native, (byte)value);
                GC.KeepAlive(this);
            }
        }

        public unsafe Oca.Occ.DataTypes.OcaUint8 DefaultPortsPerChannelOutput
        {
            get
            {
                var result = (Oca.Occ.DataTypes.OcaUint8)NativeMethods.GetMatrixDefaultPortsPerChannelOutput((global::OcaMatrixConstructionParameters*)Native);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                NativeMethods.SetMatrixDefaultPortsPerChannelOutput((global::OcaMatrixConstructionParameters*)Native, (byte)value);
                GC.KeepAlive(this);
            }
        }

        public override int GetHashCode()
        {
            // XOR of six native reads and the base hash. XOR ignores order and cancels equal terms
            // of the same type. With MinXSize and MaxXSize both 4, those two terms become zero.
            // Swapping MinYSize 2 and MaxYSize 8 leaves the hash unchanged.
            int hash = MinXSize.GetHashCode()
                ^ MaxXSize.GetHashCode()
                ^ MinYSize.GetHashCode()
                ^ MaxYSize.GetHashCode()
                ^ DefaultPortsPerChannelInput.GetHashCode()
                ^ DefaultPortsPerChannelOutput.GetHashCode()
                ^ base.GetHashCode();
            // Keeps the instance reachable until after the last native read in the expression
            // above.
            GC.KeepAlive(this);
            return hash;
        }

        /// <summary>
        /// Hands out the instance's own native pointer rather than a copy, so writes made through
        /// it change what this object's properties return.
        /// </summary>
        internal unsafe global::OcaMatrixConstructionParameters* op_Implicit()
        {
            return (global::OcaMatrixConstructionParameters*)Native;
        }

        public static unsafe explicit operator OcaMatrixConstructionParameters(void* value)
        {
            return new OcaMatrixConstructionParameters((global::OcaMatrixConstructionParameters*)value);
        }

        /// <summary>
        /// Allocates a fresh block and passes source to the native constructor, so the new block
        /// starts from source's values. On an exception the block is deleted and the exception
        /// rethrown.
        /// </summary>
        private static unsafe global::OcaRootConstructionParameters* CopyNative(global::OcaMatrixConstructionParameters* source)
        {
            var memory = (global::OcaMatrixConstructionParameters*)NativeMethods.New(NativeSize);
            if (memory == null)
            {
                return null;
            }
            try
            {
                return (global::OcaRootConstructionParameters*)NativeMethods.ConstructMatrixConstructionParameters(memory, source);
            }
            catch
            {
                NativeMethods.Delete(memory, NativeSize);
                throw;
            }
        }

        /// <summary>
        /// Runs the native default constructor in a fresh NativeSize block. A null allocation
        /// returns null and leaves Native null. An exception frees the bytes and propagates.
        /// </summary>
        private static unsafe global::OcaRootConstructionParameters* CreateNative()
        {
            var memory = (global::OcaMatrixConstructionParameters*)NativeMethods.New(NativeSize);
            if (memory == null)
            {
                return null;
            }
            try
            {
                return (global::OcaRootConstructionParameters*)NativeMethods.ConstructMatrixConstructionParameters(memory);
            }
            catch
            {
                NativeMethods.Delete(memory, NativeSize);
                throw;
            }
        }
    }
}
