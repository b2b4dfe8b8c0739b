/*
 * Wraps a native version record, three unsigned 32-bit numbers and a component value, in a managed
 * class that owns the native object through m_native. The constructors allocate a 24-byte native
 * block and fill it either as a copy of another version or from the four values. The getters,
 * comparisons and serialization each pass m_native to routines in Module1, and the finalizer frees
 * the block through Dispose and ReleaseNative. After each native call the wrapper calls
 * GC.KeepAlive, so the finalizer cannot free the pointer while a call is still using it. Equality
 * and ordering are decided natively, and CompareTo, Equals and GetHashCode are built on those
 * operators.
 */
using System;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Security;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.Framework
{
	[Serializable]
	public sealed unsafe partial class OcaVersion : IComparable<OcaVersion>, ISerializable, IEquatable<OcaVersion>
	{
		#region Constructors
		

		public OcaVersion(OcaVersion source)
		{
			// Starts null so that, if the argument check below throws, the finalizer's
			// ReleaseNative finds a null pointer and frees nothing.
			m_native = unchecked((global::OcaVersion*)0);
			if (null == source)
			{
			    throw new ArgumentNullException("source");
			}
			
			global::OcaVersion* native;
			unsafe
			{
				global::OcaVersion* __ref_ptr_native = unchecked((global::OcaVersion*)global::Module1.@new((ulong)24));
				// Stays true until gjc returns, so if the native copy throws, the finally block
				// frees the 24 bytes just allocated instead of leaking them; the size given to
				// delete must match the one given to new.
				bool __failed = true;
				try
				{
					if (__ref_ptr_native != unchecked((global::OcaVersion*)0))
					{
						native = global::Module1.gjc(__ref_ptr_native, source.m_native);
						__failed = false;
					}
					else
					{
						// When allocation gives back null, no exception is raised here and the
						// wrapper ends up holding a null pointer.
						native = unchecked((global::OcaVersion*)0);
						__failed = false;
					}
				}
				finally
				{
					if (__failed)
					{
						global::Module1.delete(__ref_ptr_native, ((ulong)24));
					}
				}
			}
			m_native = native;
			// Keeps source reachable until gjc has finished reading its native object, so source's
			// finalizer cannot free that object partway through the copy.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}
		

		public OcaVersion(OcaUint32 major, OcaUint32 minor, OcaUint32 build, Oca.Occ.DataTypes.Management.OcaComponent component)
		{
			m_native = unchecked((global::OcaVersion*)0);
			global::OcaVersion* native;
			unsafe
			{
				global::OcaVersion* __ref_ptr_native = unchecked((global::OcaVersion*)global::Module1.@new((ulong)24));
				bool __failed = true;
				try
				{
					if (__ref_ptr_native != unchecked((global::OcaVersion*)0))
					{
						native = global::Module1.gjc(__ref_ptr_native, (uint)major, (uint)minor, (uint)build, (global::OcaComponent)component);
						__failed = false;
					}
					else
					{
						native = unchecked((global::OcaVersion*)0);
						__failed = false;
					}
				}
				finally
				{
					if (__failed)
					{
						global::Module1.delete(__ref_ptr_native, ((ulong)24));
					}
				}
			}
			m_native = native;
			GC.KeepAlive(this);
		}
		#endregion
		

		/// <summary>
		/// Frees the native block through Dispose(false) when the garbage collector finalizes the
		/// wrapper.
		/// </summary>
		~OcaVersion()
		{
			Dispose(false);
		}
		

		#region Properties
		

		public OcaUint32 Major
		{
			get
			{
				OcaUint32 __mptr_return_value;
				unsafe
				{
					// Reads the value from the native object on every access; nothing is cached on
					// the managed side.
					__mptr_return_value = (OcaUint32)global::Module1.gje(m_native);
				}
				GC.KeepAlive(this);
				return __mptr_return_value;
			}
		}
		

		public OcaUint32 Minor
		{
			get
			{
				OcaUint32 __mptr_return_value;
				unsafe
				{
					__mptr_return_value = (OcaUint32)global::Module1.gjf(m_native);
				}
				GC.KeepAlive(this);
				return __mptr_return_value;
			}
		}
		

		public OcaUint32 Build
		{
			get
			{
				OcaUint32 __mptr_return_value;
				unsafe
				{
					__mptr_return_value = (OcaUint32)global::Module1.gjg(m_native);
				}
				GC.KeepAlive(this);
				return __mptr_return_value;
			}
		}
		

		public Oca.Occ.DataTypes.Management.OcaComponent Component
		{
			get
			{
				Oca.Occ.DataTypes.Management.OcaComponent __mptr_return_value;
				unsafe
				{
					__mptr_return_value = global::Module1.gjh(m_native);
				}
				GC.KeepAlive(this);
				return __mptr_return_value;
			}
		}
		#endregion
		

		#region Overrides
		

		/// <summary>
		/// Any instance sorts after null, so a null argument yields 1 without reaching the
		/// operators that throw on null. Otherwise &lt; is tested first and then &gt;, and if
		/// neither holds the result stays 0.
		/// </summary>
		public int CompareTo(OcaVersion other)
		{
			int __int_value = 1;
			if (null != other)
			{
			    __int_value = 0;
			    if (this < other)
			    {
			        __int_value = -1;
			    }
			    else
			    {
			        __int_value = true ? (this > other ? 1 : __int_value) : __int_value;
			    }
			}
			return __int_value;
		}
		

		public sealed override bool Equals(object obj)
		{
			// An argument that is not an OcaVersion becomes null through the as cast, so the call
			// returns false instead of throwing.
			OcaVersion other = obj as OcaVersion;
			return Equals(other);
		}
		

		public bool Equals(OcaVersion other)
		{
			// Null is never equal to an instance; otherwise the answer comes from == and therefore
			// from the native comparison.
			bool __b = (byte)(null == other ? 0 : 1)!=0;
			if (__b)
			{
			    __b = this == other;
			}
			return __b;
		}
		

		public sealed override int GetHashCode()
		{
			unchecked
			{
				// XOR ignores order, so versions that differ only by swapping major and minor,
				// such as 1.2.3 and 2.1.3, get the same hash.
				int __hash_code = Major.GetHashCode();
				__hash_code ^= Minor.GetHashCode();
				__hash_code ^= Build.GetHashCode();
				__hash_code ^= ((int)Component).GetHashCode();
				GC.KeepAlive(this);
				return __hash_code;
			}
		}
		

		[SecurityCritical]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (null == info)
			{
			    throw new ArgumentNullException("info");
			}
			
			using (SerializationWriter writer = new SerializationWriter())
			{
				unsafe
				{
					// The native routine writes the object into the writer, and all of the
					// resulting bytes are stored as one value under the key byteStream; renaming
					// that key changes the serialized form.
					global::Module1.gjo(m_native, SerializationWriter.Destination, writer.Writer);
				}
				info.AddValue("byteStream", writer.GetBuffer());
			}
			GC.KeepAlive(this);
		}
		#endregion
		

		#region Conversions
		

		internal global::OcaVersion* op_Implicit()
		{
			// Returns the owned pointer itself rather than a copy, so the caller must not free it
			// and must keep this wrapper alive while using it.
			return m_native;
		}
		

		public static explicit operator OcaVersion(void* value)
		{
			return new OcaVersion((global::OcaVersion*)value);
		}
		

		public static bool operator ==(OcaVersion lhs, OcaVersion rhs)
		{
			bool cpp_cli_expr_6;
			unsafe
			{
				// Two null references count as equal and a single null as unequal; gji compares
				// the native objects only when both sides are present.
				cpp_cli_expr_6 = null != (object)lhs ? (null != (object)rhs ? global::Module1.gji(lhs.m_native, rhs.m_native) : false) : null == (object)rhs;
			}
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return cpp_cli_expr_6;
		}
		

		public static bool operator !=(OcaVersion lhs, OcaVersion rhs)
		{
			// Defined as the negation of ==, so the same null rules apply.
			return 0 == (byte)(lhs == rhs ? 1 : 0);
		}
		

		public static bool operator <(OcaVersion lhs, OcaVersion rhs)
		{
			// Unlike ==, each ordering operator rejects a null on either side with
			// ArgumentNullException.
			if (null == lhs)
			{
			    throw new ArgumentNullException("lhs");
			}
			if (null == rhs)
			{
			    throw new ArgumentNullException("rhs");
			}
			
			bool cpp_cli_expr_3;
			unsafe
			{
				cpp_cli_expr_3 = global::Module1.gjj(lhs.m_native, rhs.m_native);
			}
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return cpp_cli_expr_3;
		}
		

		public static bool operator <=(OcaVersion lhs, OcaVersion rhs)
		{
			if (null == lhs)
			{
			    throw new ArgumentNullException("lhs");
			}
			if (null == rhs)
			{
			    throw new ArgumentNullException("rhs");
			}
			
			bool cpp_cli_expr_5;
			unsafe
			{
				cpp_cli_expr_5 = global::Module1.gjk(lhs.m_native, rhs.m_native);
			}
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return cpp_cli_expr_5;
		}
		

		public static bool operator >(OcaVersion lhs, OcaVersion rhs)
		{
			if (null == lhs)
			{
			    throw new ArgumentNullException("lhs");
			}
			if (null == rhs)
			{
			    throw new ArgumentNullException("rhs");
			}
			
			bool cpp_cli_expr_7;
			unsafe
			{
				cpp_cli_expr_7 = global::Module1.gjl(lhs.m_native, rhs.m_native);
			}
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return cpp_cli_expr_7;
		}
		

		public static bool operator >=(OcaVersion lhs, OcaVersion rhs)
		{
			if (null == lhs)
			{
			    throw new ArgumentNullException("lhs");
			}
			if (null == rhs)
			{
			    throw new ArgumentNullException("rhs");
			}
			
			bool cpp_cli_expr_8;
			unsafe
			{
				cpp_cli_expr_8 = global::Module1.gjm(lhs.m_native, rhs.m_native);
			}
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return cpp_cli_expr_8;
		}
		#endregion
		/// <summary>
		/// Owns the 24-byte native object created by the constructors; null means there is nothing
		/// to release.
		/// </summary>
		[SecurityCritical]
		private unsafe global::OcaVersion* m_native;
		

		private void ReleaseNative()
		{
			unsafe
			{
				global::OcaVersion* __native_dtor_raw_ptr = m_native;
				if (__native_dtor_raw_ptr != unchecked((global::OcaVersion*)0))
				{
					// Native cleanup runs first, then the memory is returned with the same 24-byte
					// size it was allocated with.
					global::Module1.gjd(__native_dtor_raw_ptr);
					global::Module1.delete(__native_dtor_raw_ptr, ((ulong)24));
				}
			}
			// Clearing the pointer turns a second release into a no-op, so the block is not freed
			// twice.
			m_native = unchecked((global::OcaVersion*)0u);
		}
		
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose(bool disposing)
		{
			// The disposing flag is ignored, so every caller of Dispose releases the native object
			// the same way.
			ReleaseNative();
		}
	}
}
