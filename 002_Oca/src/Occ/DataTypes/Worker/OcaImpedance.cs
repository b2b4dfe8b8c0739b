/*
 * Wraps a native OcaImpedance record holding a float magnitude and phase, and adds ordering on top
 * of equality. Construction allocates with Module1.@new and initialises through Module1.fqw, and
 * the getters read the floats back through fqy and fqz. ==, <, <=, > and >= each delegate to their
 * own Module1 function. CompareTo is built only from < and >. FreeNative, reached through Dispose,
 * runs fqx and returns the memory.
 */
#pragma warning disable 1591

#region Oca.Occ.DataTypes.Worker

namespace Oca.Occ.DataTypes.Worker
{
    using System;
    using System.Linq;
        

    [global::System.Serializable()]
    unsafe public sealed partial class OcaImpedance : System.Runtime.Serialization.ISerializable, System.IComparable<OcaImpedance>, System.IEquatable<OcaImpedance>
    {
        /// <summary>
        /// A null source throws before allocation. fqw then receives the new block and source's
        /// pointer.
        /// </summary>
        public OcaImpedance(OcaImpedance source)
        {
            if (null == source)
            {
                throw new global::System.ArgumentNullException("source");
            }
            // Sized by the native struct so the finally path and FreeNative delete exactly this
            // many bytes.
            var native = (global::OcaImpedance*)global::Module1.@new((ulong)sizeof(global::OcaImpedance));
            var constructed = false;
            try
            {
                if (native != null)
                {
                    native = global::Module1.fqw(native, source.m_native);
                }
                // Only reached when fqw returns normally. An exception leaves it false, and the
                // finally block deletes the block.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    global::Module1.delete(native, (ulong)sizeof(global::OcaImpedance));
                }
            }
            m_native = native;

            global::System.GC.KeepAlive(source);
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Neither value is checked. Both are narrowed to System.Single by explicit casts, and
        /// since fqw receives no managed reference, only this needs KeepAlive.
        /// </summary>
        public OcaImpedance(OcaFloat32 magnitude, OcaFloat32 phase)
        {
            var native = (global::OcaImpedance*)global::Module1.@new((ulong)sizeof(global::OcaImpedance));
            var constructed = false;
            try
            {
                if (native != null)
                {
                    // If allocation returned null, this call is skipped and m_native stays null.
                    native = global::Module1.fqw(native, (System.Single)(magnitude), (System.Single)(phase));
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    global::Module1.delete(native, (ulong)sizeof(global::OcaImpedance));
                }
            }
            m_native = native;

            global::System.GC.KeepAlive(this);
        }
        public OcaFloat32 Magnitude
        {
            get
            {
                // The raw float is read before KeepAlive(this), so the record stays alive across
                // the native read. It is then wrapped as OcaFloat32.
                global::System.Single __ret = global::Module1.fqy(m_native);
                var __result0 = ((OcaFloat32)(__ret));
                global::System.GC.KeepAlive(this);
                return __result0;
            }
        }
        public OcaFloat32 Phase
        {
            get
            {
                global::System.Single __ret = global::Module1.fqz(m_native);
                var __result0 = ((OcaFloat32)(__ret));
                global::System.GC.KeepAlive(this);
                return __result0;
            }
        }
        /// <summary>
        /// A null other gives 1. Otherwise the result is -1 when &lt; holds, 1 when &gt; holds, and
        /// 0 when neither does. Checking other first keeps the relational operators, which throw on
        /// null, from being reached.
        /// </summary>
        public int CompareTo(OcaImpedance other)
        {
            int __ret = 1;
            if (null != other)
            {
                __ret = 0;
                if (this < other)
                {
                    __ret = -1;
                }
                else
                {
                    // > is evaluated only after < has returned false. If it is false too, the
                    // preset 0 is kept.
                    __ret = this > other ? 1 : __ret;
                }
            }
            return __ret;
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            // A non-OcaImpedance obj becomes null and therefore compares unequal.
            var t = obj as global::Oca.Occ.DataTypes.Worker.OcaImpedance;
            return Equals(t);
        }
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(OcaImpedance other)
        {
            // A null other gives false without a native call. Otherwise fra decides through ==.
            var __ret = null != other ? true : false;
            __ret = __ret && this == other;
            return __ret;
        }
        /// <summary>
        /// XORs the two float hashes. For example, Phase hash 9 and Magnitude hash 3 give 9 ^ 3 =
        /// 10. Swapping magnitude and phase values yields the same hash.
        /// </summary>
        public sealed override int GetHashCode()
        {
            int __ret;
            OcaFloat32 __0 = this.Magnitude;
            OcaFloat32 __1 = this.Phase;
            __ret = __1.GetHashCode() ^ __0.GetHashCode();
            global::System.GC.KeepAlive(this);
            return __ret;
        }
        [global::System.Security.SecurityCritical()]
        unsafe public void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            if (null == info)
            {
                throw new global::System.ArgumentNullException("info");
            }
            // frg writes the record into the writer's stream, and the result is stored under the
            // single key "byteStream".
            using (global::Oca.Occ.DataTypes.Helpers.SerializationWriter writer = new global::Oca.Occ.DataTypes.Helpers.SerializationWriter())
            {
                global::Module1.frg(m_native, global::Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Lends the owned pointer for native calls. Ownership stays with this wrapper, which must
        /// outlive the use.
        /// </summary>
        internal unsafe global::OcaImpedance* op_Implicit()
        {
            return m_native;
        }

        /// <summary>
        /// Adopts an existing native pointer without allocation. The resulting wrapper frees it in
        /// its own FreeNative.
        /// </summary>
        public static unsafe explicit operator global::Oca.Occ.DataTypes.Worker.OcaImpedance(void* value)
        {
            return new global::Oca.Occ.DataTypes.Worker.OcaImpedance((global::OcaImpedance*)value);
        }

        /// <summary>
        /// Unlike the ordering operators, == accepts nulls. Two nulls are equal, one null is
        /// unequal, and two live wrappers go to fra.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool operator ==(OcaImpedance lhs, OcaImpedance rhs)
        {
            var __ret = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
                    __ret = global::Module1.fra(lhs.m_native, rhs.m_native);
                }
            }
            else
            {
                __ret = null == (object)rhs ? true : false;
            }

            global::System.GC.KeepAlive(lhs);
            global::System.GC.KeepAlive(rhs);

            return __ret;
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator !=(OcaImpedance lhs, OcaImpedance rhs)
        {
            return !(lhs == rhs);
        }
        /// <summary>
        /// The ordering operators reject null with ArgumentNullException rather than ranking it,
        /// which is why CompareTo tests for null itself.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool operator <(OcaImpedance lhs, OcaImpedance rhs)
        {
            if (null == lhs)
            {
                throw new global::System.ArgumentNullException("lhs");
            }
            if (null == rhs)
            {
                throw new global::System.ArgumentNullException("rhs");
            }
            // frb compares the two native records. The KeepAlive calls below keep both wrappers
            // reachable until it returns.
            var __ret = global::Module1.frb(lhs.m_native, rhs.m_native);
            global::System.GC.KeepAlive(lhs);
            global::System.GC.KeepAlive(rhs);
            return __ret;
        }
        /// <summary>
        /// Has its own native function, frc, rather than being derived from &lt; and ==.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool operator <=(OcaImpedance lhs, OcaImpedance rhs)
        {
            if (null == lhs)
            {
                throw new global::System.ArgumentNullException("lhs");
            }
            if (null == rhs)
            {
                throw new global::System.ArgumentNullException("rhs");
            }
            var __ret = global::Module1.frc(lhs.m_native, rhs.m_native);
            global::System.GC.KeepAlive(lhs);
            global::System.GC.KeepAlive(rhs);
            return __ret;
        }
        /// <summary>
        /// Uses frd directly rather than swapping operands into &lt;. CompareTo calls it only after
        /// &lt; has returned false.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool operator >(OcaImpedance lhs, OcaImpedance rhs)
        {
            if (null == lhs)
            {
                throw new global::System.ArgumentNullException("lhs");
            }
            if (null == rhs)
            {
                throw new global::System.ArgumentNullException("rhs");
            }
            var __ret = global::Module1.frd(lhs.m_native, rhs.m_native);
            global::System.GC.KeepAlive(lhs);
            global::System.GC.KeepAlive(rhs);
            return __ret;
        }
        /// <summary>
        /// Also delegates to a separate native function, fre, after the same null checks.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool operator >=(OcaImpedance lhs, OcaImpedance rhs)
        {
            if (null == lhs)
            {
                throw new global::System.ArgumentNullException("lhs");
            }
            if (null == rhs)
            {
                throw new global::System.ArgumentNullException("rhs");
            }
            var __ret = global::Module1.fre(lhs.m_native, rhs.m_native);
            global::System.GC.KeepAlive(lhs);
            global::System.GC.KeepAlive(rhs);
            return __ret;
        }

        /// <summary>
        /// fqx runs on the record, then its memory is deleted with the allocation size. m_native is
        /// cleared so repeating the call is harmless.
        /// </summary>
        private unsafe void FreeNative()
        {
            var native = m_native;
            if (native != null)
            {
                global::Module1.fqx(native);
                global::Module1.delete(native, (ulong)sizeof(global::OcaImpedance));
            }
            m_native = null;
        }

        /// <summary>
        /// The disposing flag is unused; every call frees the record.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            FreeNative();
        }

        /// <summary>
        /// Used only by the void* conversion. It stores x with no allocation or check.
        /// </summary>
        private OcaImpedance(global::OcaImpedance* x) { m_native = x; }

        /// <summary>
        /// The owned native record; null after FreeNative or when allocation returned null.
        /// </summary>
        [global::System.Security.SecurityCritical()]
        private unsafe global::OcaImpedance* m_native;
    }
}

#endregion
#pragma warning restore 1591
