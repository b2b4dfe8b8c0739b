/*
 * Wraps a 16-byte native level that pairs an OcaDB value with an OcaDBz reference, and exposes an
 * ActualLevel read back from native code. Construction, field reads, equality, ordering and
 * serialization are all delegated to Native functions on m_native. Memory comes from
 * Native.OperatorNew, is freed if construction throws, and is destructed and freed by Release.
 * Equality accepts null, but the four ordering operators throw ArgumentNullException on a null
 * operand. CompareTo checks for null before it uses them.
 */
using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Oca.Occ.DataTypes.Helpers;
using System.Runtime.ExceptionServices;
using System.Security;

namespace Oca.Occ.DataTypes.Worker
{
	[Serializable]
	public sealed partial class OcaDBr : ISerializable, IComparable<OcaDBr>, IEquatable<OcaDBr>
	{
		/// <summary>
		/// Owns the native level. It is null if allocation failed, and again after Release.
		/// </summary>
		[SecurityCritical]
		private unsafe global::OcaDBr* m_native;
		public unsafe OcaDBr(OcaDBr source)
		{
			m_native = null;
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			// The 16 passed here must match the size given to OperatorDelete in both free sites.
			global::OcaDBr* native = (global::OcaDBr*)Native.OperatorNew(16ul);
			bool constructed = false;
			global::OcaDBr* result;
			try
			{
				if (native != null)
				{
					result = Native.OcaDBr_Construct(native, source.m_native);
				}
				else
				{
					result = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Native.OperatorDelete(native, 16ul);
				}
			}
			m_native = result;
			// Keeps source reachable until the native copy has been made.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}
		public unsafe OcaDBr(OcaDB value, OcaDBz @ref)
		{
			m_native = null;
			global::OcaDBr* native = (global::OcaDBr*)Native.OperatorNew(16ul);
			bool constructed = false;
			global::OcaDBr* result;
			try
			{
				if (native != null)
				{
					// Both arguments are converted to float for the native constructor.
					result = Native.OcaDBr_Construct(native, (float)value, (float)@ref);
				}
				else
				{
					result = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Native.OperatorDelete(native, 16ul);
				}
			}
			m_native = result;
			GC.KeepAlive(this);
		}
		public unsafe OcaDB Value
		{
			get
			{
				OcaDB value = (OcaDB)Native.OcaDBr_GetValue(m_native);
				GC.KeepAlive(this);
				return value;
			}
		}
		public unsafe OcaDBz Ref
		{
			get
			{
				OcaDBz reference = (OcaDBz)Native.OcaDBr_GetRef(m_native);
				GC.KeepAlive(this);
				return reference;
			}
		}
		/// <summary>
		/// Read from the native object on every access, like Value and Ref, but it is not one of
		/// the constructor arguments.
		/// </summary>
		public unsafe OcaDBz ActualLevel
		{
			get
			{
				OcaDBz actualLevel = (OcaDBz)Native.OcaDBr_GetActualLevel(m_native);
				GC.KeepAlive(this);
				return actualLevel;
			}
		}
		/// <summary>
		/// A null other sorts first, so the result is 1. Otherwise the native &lt; is tried first,
		/// then &gt;, and 0 is returned when neither holds. For example, if a &lt; b is true,
		/// CompareTo returns -1 without evaluating &gt;.
		/// </summary>
		public int CompareTo(OcaDBr other)
		{
			// The result starts at 1 so that a null other returns 1 with no native call.
			int retVal = 1;
			if (null != (object)other)
			{
				retVal = 0;
				if (this < other)
				{
					retVal = -1;
				}
				else
				{
					if (this > other)
					{
						retVal = 1;
					}
				}
			}
			return retVal;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool Equals(object obj)
		{
			// Any argument that is not an OcaDBr becomes null here, so Equals returns false.
			OcaDBr other = obj as OcaDBr;
			return Equals(other);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OcaDBr other)
		{
			bool retVal = (null != (object)other);
			if (retVal)
			{
				retVal = (this == other);
			}
			return retVal;
		}
		public sealed override int GetHashCode()
		{
			OcaDB value = Value;
			OcaDBz _ref = Ref;
			// Mixes only value and reference; ActualLevel does not take part in the hash.
			int hashCode = _ref.GetHashCode() ^ value.GetHashCode();
			GC.KeepAlive(this);
			return hashCode;
		}
		[SecurityCritical]
		public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (null == info)
			{
				throw new ArgumentNullException("info");
			}
			SerializationWriter sw = new SerializationWriter();
			try
			{
				Native.OcaDBr_GetObjectData(m_native, SerializationWriter.Destination, sw.Writer);
				// The serialized form is one byte array, stored under the name byteStream.
				info.AddValue("byteStream", sw.GetBuffer());
			}
			finally
			{
				((IDisposable)sw).Dispose();
			}
			GC.KeepAlive(this);
		}
		[SpecialName]
		internal unsafe global::OcaDBr* op_Implicit()
		{
			return m_native;
		}
		public static unsafe explicit operator OcaDBr(void* value)
		{
			return new OcaDBr((global::OcaDBr*)value);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator ==(OcaDBr lhs, OcaDBr rhs)
		{
			// When both operands are null the result is true, and when exactly one is null it is
			// false. Unlike the ordering operators, this one never throws.
			bool retVal = false;
			if (null != (object)lhs)
			{
				if (null != (object)rhs)
				{
					retVal = Native.OcaDBr_Equal(lhs.m_native, rhs.m_native);
				}
			}
			else
			{
				if (null == (object)rhs)
				{
					retVal = true;
				}
			}
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return retVal;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(OcaDBr lhs, OcaDBr rhs)
		{
			return !(lhs == rhs);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator <(OcaDBr lhs, OcaDBr rhs)
		{
			// The ordering operators reject null rather than placing it in the order, which is why
			// CompareTo filters null first.
			if (null == (object)lhs)
			{
				throw new ArgumentNullException("lhs");
			}
			if (null == (object)rhs)
			{
				throw new ArgumentNullException("rhs");
			}
			// The native result is read before the KeepAlive calls, which hold both wrappers until
			// the comparison is finished.
			bool isLess = Native.OcaDBr_Less(lhs.m_native, rhs.m_native);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return isLess;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator <=(OcaDBr lhs, OcaDBr rhs)
		{
			if (null == (object)lhs)
			{
				throw new ArgumentNullException("lhs");
			}
			if (null == (object)rhs)
			{
				throw new ArgumentNullException("rhs");
			}
			// Delegated to its own native function rather than built from < and ==.
			bool isLessOrEqual = Native.OcaDBr_LessEqual(lhs.m_native, rhs.m_native);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return isLessOrEqual;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator >(OcaDBr lhs, OcaDBr rhs)
		{
			if (null == (object)lhs)
			{
				throw new ArgumentNullException("lhs");
			}
			if (null == (object)rhs)
			{
				throw new ArgumentNullException("rhs");
			}
			bool isGreater = Native.OcaDBr_Greater(lhs.m_native, rhs.m_native);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return isGreater;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator >=(OcaDBr lhs, OcaDBr rhs)
		{
			if (null == (object)lhs)
			{
				throw new ArgumentNullException("lhs");
			}
			if (null == (object)rhs)
			{
				throw new ArgumentNullException("rhs");
			}
			// Also delegated to a dedicated native function rather than derived from > and ==.
			bool isGreaterOrEqual = Native.OcaDBr_GreaterEqual(lhs.m_native, rhs.m_native);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return isGreaterOrEqual;
		}
		private unsafe void Release()
		{
			global::OcaDBr* native = m_native;
			if (null != native)
			{
				Native.OcaDBr_Destruct(native);
				Native.OperatorDelete(native, 16ul);
			}
			// Clearing the pointer makes a second Release harmless.
			m_native = null;
		}
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The disposing flag is ignored; the native level is released on every call.
			Release();
		}
	}
}
