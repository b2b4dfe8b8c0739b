/*
 * Wraps a native string object in a managed class that can be serialized, compared and ordered. An
 * instance is built either from a .NET string through NativeMethods.CreateNativeString or as a
 * copy of another OcaString in a fresh 32-byte block. Each member then passes m_native to a
 * NativeMethods function and calls GC.KeepAlive afterwards, so the owner outlives the call.
 * Equality and the four ordering operators delegate to native comparisons, CompareTo is built from
 * < and >, and ToString and GetHashCode go through Value. ReleaseNative, reached through Dispose,
 * destroys the native string and frees its block.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes;

[Serializable]
public sealed partial class OcaString : ISerializable, IComparable<OcaString>, IEquatable<OcaString>
{
	/// <summary>
	/// Owned native string, freed by ReleaseNative.
	/// </summary>
	[SecurityCritical]
	private unsafe global::OcaString* m_native;

	public unsafe OcaString(string value)
	{
		m_native = null;
		if (null == value)
		{
			throw new ArgumentNullException("value");
		}
		// The native copy is made only after the null check, so a null value allocates nothing.
		m_native = NativeMethods.CreateNativeString(value);
		// Keeps this reachable until the native pointer has been stored.
		GC.KeepAlive(this);
	}

	public unsafe OcaString(OcaString source)
	{
		m_native = null;
		if (null == source)
		{
			throw new ArgumentNullException("source");
		}
		// Raw 32-byte allocation; it is freed in finally if the copy constructor throws.
		global::OcaString* value = (global::OcaString*)NativeMethods.@new(32uL);
		bool flag = false;
		global::OcaString* native;
		try
		{
			if (value != null)
			{
				global::OcaString* other = source.m_native;
				// Builds the copy inside the raw block from the native string of source.
				native = NativeMethods.CopyConstructString(value, other);
				flag = true;
			}
			else
			{
				// A null block leaves native null, and so m_native stays null.
				native = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				NativeMethods.delete(value, 32uL);
			}
		}
		m_native = native;
		GC.KeepAlive(source);
		GC.KeepAlive(this);
	}

	public unsafe OcaUint16 Length
	{
		get
		{
			// The native length arrives as a ushort, so it ranges from 0 to 65535.
			ushort num = NativeMethods.GetStringLength(m_native);
			OcaUint16 result = (OcaUint16)num;
			GC.KeepAlive(this);
			return result;
		}
	}

	public int CompareTo(OcaString other)
	{
		// A null other sorts before this instance.
		int result = 1;
		if (null != other)
		{
			result = 0;
			// The result is -1 when this < other, 1 when this > other, and 0 when neither holds,
			// such as for two strings the native side orders as equal.
			if (this < other)
			{
				result = -1;
			}
			else
			{
				result = ((!(this > other)) ? result : 1);
			}
		}
		return result;
	}

	public sealed override bool Equals(object obj)
	{
		// Anything that is not an OcaString becomes null here and compares unequal.
		return Equals(obj as OcaString);
	}

	public bool Equals(OcaString other)
	{
		int num;
		if (null == other)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		bool flag = (byte)num != 0;
		if (flag)
		{
			flag = this == other;
		}
		return flag;
	}

	public sealed override int GetHashCode()
	{
		// Hashes the managed text, so it agrees with equality only as far as StringEquals matches
		// text equality.
		int hashCode = Value.GetHashCode();
		GC.KeepAlive(this);
		return hashCode;
	}

	public sealed override string ToString()
	{
		// Returns the same managed text that GetHashCode hashes.
		return Value;
	}

	[SecurityCritical]
	public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		if (null == info)
		{
			throw new ArgumentNullException("info");
		}
		using SerializationWriter serializationWriter = new SerializationWriter();
		// The using declaration disposes the writer even if WriteString throws, and the written
		// bytes are stored under byteStream.
		NativeMethods.WriteString(m_native, SerializationWriter.Destination, serializationWriter.Writer);
		info.AddValue("byteStream", serializationWriter.GetBuffer());
		GC.KeepAlive(this);
	}

	[SpecialName]
	internal unsafe global::OcaString* op_Implicit()
	{
		// Returns the owned pointer without passing on ownership, so this instance must stay alive
		// while the pointer is used.
		return m_native;
	}

	public static unsafe explicit operator OcaString(void* value)
	{
		return new OcaString((global::OcaString*)value);
	}

	public static unsafe bool operator ==(OcaString lhs, OcaString rhs)
	{
		bool flag = false;
		// Two nulls are equal; a null and a non-null are not.
		if (null != (object)lhs)
		{
			if (null != (object)rhs)
			{
				flag = NativeMethods.StringEquals(lhs.m_native, rhs.m_native);
			}
		}
		else
		{
			bool flag2;
			if (null != (object)rhs)
			{
				flag2 = flag;
			}
			else
			{
				flag2 = true;
			}
			flag = flag2;
		}
		GC.KeepAlive(lhs);
		GC.KeepAlive(rhs);
		return flag;
	}

	public static bool operator !=(OcaString lhs, OcaString rhs)
	{
		// Negates ==, so two nulls are not unequal.
		return (byte)((!(lhs == rhs)) ? 1u : 0u) != 0;
	}

	public static unsafe bool operator <(OcaString lhs, OcaString rhs)
	{
		// The ordering operators reject null instead of ordering it; CompareTo checks other for
		// null first, so it never triggers these throws through other.
		if (null == lhs)
		{
			throw new ArgumentNullException("lhs");
		}
		if (null == rhs)
		{
			throw new ArgumentNullException("rhs");
		}
		bool result = NativeMethods.StringLess(lhs.m_native, rhs.m_native);
		GC.KeepAlive(lhs);
		GC.KeepAlive(rhs);
		return result;
	}

	public static unsafe bool operator <=(OcaString lhs, OcaString rhs)
	{
		if (null == lhs)
		{
			throw new ArgumentNullException("lhs");
		}
		if (null == rhs)
		{
			throw new ArgumentNullException("rhs");
		}
		bool result = NativeMethods.StringLessOrEqual(lhs.m_native, rhs.m_native);
		GC.KeepAlive(lhs);
		GC.KeepAlive(rhs);
		return result;
	}

	public static unsafe bool operator >(OcaString lhs, OcaString rhs)
	{
		if (null == lhs)
		{
			throw new ArgumentNullException("lhs");
		}
		if (null == rhs)
		{
			throw new ArgumentNullException("rhs");
		}
		bool result = NativeMethods.StringGreater(lhs.m_native, rhs.m_native);
		GC.KeepAlive(lhs);
		GC.KeepAlive(rhs);
		return result;
	}

	public static unsafe bool operator >=(OcaString lhs, OcaString rhs)
	{
		if (null == lhs)
		{
			throw new ArgumentNullException("lhs");
		}
		if (null == rhs)
		{
			throw new ArgumentNullException("rhs");
		}
		bool result = NativeMethods.StringGreaterOrEqual(lhs.m_native, rhs.m_native);
		GC.KeepAlive(lhs);
		GC.KeepAlive(rhs);
		return result;
	}

	private unsafe void ReleaseNative()
	{
		global::OcaString* num = m_native;
		if (num != null)
		{
			// Destructor first, then the 32 bytes are freed; the pointer is cleared afterwards so
			// a repeat call does nothing.
			NativeMethods.DestroyString(num);
			NativeMethods.delete(num, 32uL);
		}
		m_native = null;
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// The flag is never read, so every call releases the native string.
		ReleaseNative();
	}
}
