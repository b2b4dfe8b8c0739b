/*
 * Wraps a native OcaMediaStreamParameters object held through a raw pointer, so managed code can
 * create, read and compare it. The constructors allocate 32 bytes of native storage and fill them
 * with Module1.fuq, either from another wrapper's native object or from an OcaBlob's native
 * pointer. Value reads the contents back as an OcaBlob through Module1.fwo, and equality hands
 * both native pointers to Module1.fwp. Calls into native code are followed by GC.KeepAlive, so a
 * wrapper stays reachable until the native call that uses its pointer has returned.
 */
namespace Oca.Occ.DataTypes.Network.MediaStream
{
    [System.Serializable]
    public partial class OcaMediaStreamParameters : System.Runtime.Serialization.ISerializable, System.IEquatable<OcaMediaStreamParameters>
    {
        /// <summary>
        /// Native object behind this wrapper; it stays zero when the protected constructor is used
        /// or native allocation fails, and Value, equality and Native all read it directly.
        /// </summary>
        [System.Security.SecurityCritical]
        private unsafe global::OcaMediaStreamParameters* m_native;

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool A_0)
        {

            // A_0 is not consulted; every call goes to gws.
            this.gws();
        }

        // Null constructor to support untouched native objects
        protected unsafe OcaMediaStreamParameters()
        {
            this.m_native = (global::OcaMediaStreamParameters*)0;
        }

        public unsafe OcaMediaStreamParameters(OcaMediaStreamParameters source)
        {
            this.m_native = (global::OcaMediaStreamParameters*)0;
            // Casting to object makes this a plain reference check, so the overloaded == operator,
            // which calls into native code, is not run.
            if (null == (object)source)
            {
                throw new System.ArgumentNullException("source");
            }

            // allocate memory for copy constructor manually so that we can rollback in exception case
            global::OcaMediaStreamParameters* __storage = (global::OcaMediaStreamParameters*)Module1.@new((ulong)32);
            bool __committed = false;
            global::OcaMediaStreamParameters* __intermediate;
            try
            {
                // A null allocation result is treated as committed, leaving the wrapper with a
                // zero native pointer rather than throwing.
                if (__storage != null)
                {
                    __intermediate = Module1.fuq(__storage, source.m_native);
                    __committed = true;
                }
                else
                {
                    __intermediate = (global::OcaMediaStreamParameters*)0;
                    __committed = true;
                }
            }
            finally
            {
                if (!__committed)
                {
                    Module1.delete((void*)__storage, (ulong)32);
                }
            }

            // m_native is set only after the try block succeeds, so on an exception it keeps the
            // zero assigned at the top.
            this.m_native = __intermediate;
            // Keeps source reachable until fuq has finished reading its native pointer.
            System.GC.KeepAlive((object)source);
            System.GC.KeepAlive((object)this);
        }

        public unsafe OcaMediaStreamParameters(OcaBlob value)
        {
            this.m_native = (global::OcaMediaStreamParameters*)0;
            if (null == (object)value)
            {
                throw new System.ArgumentNullException("value");
            }

            // allocate memory for copy constructor manually so that we can rollback in exception case
            global::OcaMediaStreamParameters* __storage = (global::OcaMediaStreamParameters*)Module1.@new((ulong)32);
            bool __committed = false;
            global::OcaMediaStreamParameters* __intermediate;
            try
            {
                if (__storage != null)
                {
                    // Builds from the blob's own native pointer, obtained through its op_Implicit,
                    // instead of from another parameters object.
                    __intermediate = Module1.fuq(__storage, value.op_Implicit());
                    __committed = true;
                }
                else
                {
                    __intermediate = (global::OcaMediaStreamParameters*)0;
                    __committed = true;
                }
            }
            finally
            {
                if (!__committed)
                {
                    Module1.delete((void*)__storage, (ulong)32);
                }
            }

            this.m_native = __intermediate;
            System.GC.KeepAlive((object)value);
            System.GC.KeepAlive((object)this);
        }

        public unsafe OcaBlob Value
        {
            get
            {
                OcaBlob result = (OcaBlob)Module1.fwo(this.m_native);
                System.GC.KeepAlive((object)this);
                return result;
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // The as-cast turns objects of other types into null, which the typed overload reports
            // as not equal.
            OcaMediaStreamParameters otherAsThisType = obj as OcaMediaStreamParameters;
            return this.Equals(otherAsThisType);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool Equals(OcaMediaStreamParameters other)
        {
            bool result = null != (object)other ? true : false;
            if (result)
            {
                // With other known to be non-null, the overloaded == decides by comparing the
                // native objects.
                result = this == other;
            }

            return result;
        }

        public override int GetHashCode()
        {
            // The hash comes from the blob read through Value, so each call goes through fwo.
            int result = this.Value.GetHashCode();
            System.GC.KeepAlive((object)this);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaMediaStreamParameters* op_Implicit()
        {
            return this.m_native;
        }

        /// <summary>
        /// The raw pointer goes to the pointer constructor as is; this operator does not check it
        /// for zero.
        /// </summary>
        public static unsafe explicit operator OcaMediaStreamParameters(void* value)
        {
            return new OcaMediaStreamParameters((global::OcaMediaStreamParameters*)value);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool operator ==(OcaMediaStreamParameters lhs, OcaMediaStreamParameters rhs)
        {
            // Both null gives true; exactly one null gives false; two non-null wrappers compare
            // through fwp on their native pointers.
            bool result = null != (object)lhs ? null != (object)rhs ? Module1.fwp(lhs.m_native, rhs.m_native) : false : null == (object)rhs;
            System.GC.KeepAlive((object)lhs);
            System.GC.KeepAlive((object)rhs);
            return result;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator !=(OcaMediaStreamParameters lhs, OcaMediaStreamParameters rhs)
        {
            // Returns the negation of ==, so the null rules and the native comparison match.
            return (byte)(lhs == rhs ? 0 : 1) != 0;
        }

        /// <summary>
        /// Exposes the same pointer as op_Implicit, but only to derived classes in this assembly.
        /// </summary>
        private protected unsafe global::OcaMediaStreamParameters* Native
        {
            get
            {
                return this.m_native;
            }

        }
    }
}
