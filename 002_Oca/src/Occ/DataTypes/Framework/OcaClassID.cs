/*
 * Managed wrapper that owns a 48-byte native class-ID object through m_native and sends every
 * query, comparison and serialization to NativeMethods calls on that pointer. The copy constructor
 * allocates and copy-constructs the native object, and ReleaseNative, reached from Dispose,
 * destroys and frees it, so the pointer is usable only between those two points. Each member that
 * touches m_native ends with GC.KeepAlive, which keeps the wrapper reachable until the native call
 * has returned. Equality, ordering and hashing rest on the native comparison functions, with
 * CompareTo and Equals built over the operators.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.Framework;

[Serializable]
public sealed partial class OcaClassID : ISerializable, IComparable<OcaClassID>, IEquatable<OcaClassID>
{
	/// <summary>
	/// Owned native object, passed to each NativeMethods call in this class; null after
	/// ReleaseNative or when the native allocation returned null.
	/// </summary>
	[SecurityCritical]
	private unsafe global::OcaClassID* m_native;

	public static OcaUint16 ProprietaryClassFieldMask => (OcaUint16)32768;

	public static OcaUint16 ProprietaryTestClassFieldMask => (OcaUint16)65280;

	public static OcaUint16 ProprietaryClassField => (OcaUint16)65535;

	/// <summary>
	/// Converts the ushort array with ArrayCasting and delegates to the OcaUint16[] constructor;
	/// the KeepAlive keeps this object reachable until construction has finished.
	/// </summary>
	public OcaClassID(ushort[] fields) : this(ArrayCasting.CastArray(fields))
	{
		GC.KeepAlive(this);
	}

	public unsafe OcaClassID(OcaClassID source)
	{
		m_native = null;
		if (null == source)
		{
			throw new ArgumentNullException("source");
		}
		// The 48-byte size must match the size ReleaseNative frees.
		global::OcaClassID* value = (global::OcaClassID*)NativeMethods.@new(48uL);
		bool flag = false;
		global::OcaClassID* native;
		try
		{
			if (value != null)
			{
				global::OcaClassID* other = source.m_native;
				native = NativeMethods.CopyConstructClassID(value, other);
				flag = true;
			}
			else
			{
				// A null allocation leaves the wrapper holding a null m_native instead of
				// throwing.
				native = null;
				flag = true;
			}
		}
		finally
		{
			// flag becomes true only after copy construction returns, so if CopyConstructClassID
			// throws, the raw allocation is freed here instead of leaking.
			if (!flag)
			{
				NativeMethods.delete(value, 48uL);
			}
		}
		m_native = native;
		GC.KeepAlive(source);
		GC.KeepAlive(this);
	}

	public unsafe OcaUint16[] GetFields()
	{
		// Takes the native field buffer and hands FieldCount to ArrayCasting.Copy as the number of
		// entries to read.
		ushort* fields = NativeMethods.GetClassIDFields(m_native);
		OcaUint16 fieldCount = FieldCount;
		OcaUint16[] result = ArrayCasting.Copy(fields, (ushort)fieldCount);
		GC.KeepAlive(this);
		return result;
	}

	public unsafe OcaUint16 FieldCount
	{
		get
		{
			ushort num = NativeMethods.GetClassIDFieldCount(m_native);
			OcaUint16 result = (OcaUint16)num;
			GC.KeepAlive(this);
			return result;
		}
	}

	public unsafe OcaUint16 DefLevel
	{
		get
		{
			ushort num = NativeMethods.GetClassIDDefLevel(m_native);
			OcaUint16 result = (OcaUint16)num;
			GC.KeepAlive(this);
			return result;
		}
	}

	public unsafe OcaBoolean IsValid
	{
		get
		{
			bool flag = NativeMethods.IsClassIDValid(m_native);
			OcaBoolean result = (OcaBoolean)flag;
			GC.KeepAlive(this);
			return result;
		}
	}

	public unsafe bool StartsWith(OcaClassID rhs)
	{
		if (null == rhs)
		{
			throw new ArgumentNullException("rhs");
		}
		bool result = NativeMethods.ClassIDStartsWith(m_native, rhs.m_native);
		GC.KeepAlive(rhs);
		GC.KeepAlive(this);
		return result;
	}

	public int CompareTo(OcaClassID other)
	{
		// A null other gives 1, so null sorts first; otherwise the native < and > decide, and when
		// neither holds, as for two equal IDs, the result stays 0.
		int result = 1;
		if (null != other)
		{
			result = 0;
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
		return Equals(obj as OcaClassID);
	}

	public bool Equals(OcaClassID other)
	{
		int num;
		// A null other gives false without any native call; otherwise the answer comes from the
		// native comparison in operator ==.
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
		// Seeds the hash with the field count and XORs in the hashes of at most the first 10
		// fields, so two IDs that have the same count and differ only after field 10 get the same
		// hash.
		OcaUint16 fieldCount = FieldCount;
		int num = fieldCount.GetHashCode();
		OcaUint16[] fields = GetFields();
		int num2 = 0;
		if (0 < Math.Min(10, fields.Length))
		{
			do
			{
				num ^= fields[num2].GetHashCode();
				num2++;
			}
			while (num2 < Math.Min(10, fields.Length));
		}
		GC.KeepAlive(this);
		return num;
	}

	[SecurityCritical]
	public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		if (null == info)
		{
			throw new ArgumentNullException("info");
		}
		using SerializationWriter serializationWriter = new SerializationWriter();
		// Writes the native object through the serialization writer and stores the bytes under the
		// key byteStream, which any reader must use; the using block disposes the writer after the
		// buffer has been taken.
		NativeMethods.WriteClassID(m_native, SerializationWriter.Destination, serializationWriter.Writer);
		info.AddValue("byteStream", serializationWriter.GetBuffer());
		GC.KeepAlive(this);
	}

	public static bool TryParse(string s, out OcaClassID result)
	{
		// Only ArgumentNullException and FormatException from Parse become false with a null
		// result; any other exception propagates.
		result = null;
		bool result2 = false;
		try
		{
			result = Parse(s);
			result2 = true;
		}
		catch (ArgumentNullException)
		{
		}
		catch (FormatException)
		{
		}
		return result2;
	}

	/// <summary>
	/// Returns the owned pointer itself, which stops being valid once ReleaseNative has run.
	/// </summary>
	[SpecialName]
	internal unsafe global::OcaClassID* op_Implicit()
	{
		return m_native;
	}

	/// <summary>
	/// Hands the raw pointer to the pointer-taking constructor.
	/// </summary>
	public static unsafe explicit operator OcaClassID(void* value)
	{
		return new OcaClassID((global::OcaClassID*)value);
	}

	public static unsafe bool operator ==(OcaClassID lhs, OcaClassID rhs)
	{
		// The casts to object prevent recursion into this operator. Two nulls are equal, a single
		// null is unequal, and two instances are compared natively.
		bool flag = false;
		if (null != (object)lhs)
		{
			if (null != (object)rhs)
			{
				flag = NativeMethods.ClassIDEquals(lhs.m_native, rhs.m_native);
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

	public static bool operator !=(OcaClassID lhs, OcaClassID rhs)
	{
		// Defined as the negation of ==, so it treats null the same way.
		return (byte)((!(lhs == rhs)) ? 1u : 0u) != 0;
	}

	/// <summary>
	/// Unlike ==, the ordering operators throw ArgumentNullException when either side is null,
	/// which is why CompareTo checks for null before using them.
	/// </summary>
	public static unsafe bool operator <(OcaClassID lhs, OcaClassID rhs)
	{
		if (null == lhs)
		{
			throw new ArgumentNullException("lhs");
		}
		if (null == rhs)
		{
			throw new ArgumentNullException("rhs");
		}
		bool result = NativeMethods.ClassIDLess(lhs.m_native, rhs.m_native);
		GC.KeepAlive(lhs);
		GC.KeepAlive(rhs);
		return result;
	}

	public static unsafe bool operator <=(OcaClassID lhs, OcaClassID rhs)
	{
		if (null == lhs)
		{
			throw new ArgumentNullException("lhs");
		}
		if (null == rhs)
		{
			throw new ArgumentNullException("rhs");
		}
		bool result = NativeMethods.ClassIDLessOrEqual(lhs.m_native, rhs.m_native);
		GC.KeepAlive(lhs);
		GC.KeepAlive(rhs);
		return result;
	}

	public static unsafe bool operator >(OcaClassID lhs, OcaClassID rhs)
	{
		if (null == lhs)
		{
			throw new ArgumentNullException("lhs");
		}
		if (null == rhs)
		{
			throw new ArgumentNullException("rhs");
		}
		bool result = NativeMethods.ClassIDGreater(lhs.m_native, rhs.m_native);
		GC.KeepAlive(lhs);
		GC.KeepAlive(rhs);
		return result;
	}

	public static unsafe bool operator >=(OcaClassID lhs, OcaClassID rhs)
	{
		if (null == lhs)
		{
			throw new ArgumentNullException("lhs");
		}
		if (null == rhs)
		{
			throw new ArgumentNullException("rhs");
		}
		bool result = NativeMethods.ClassIDGreaterOrEqual(lhs.m_native, rhs.m_native);
		GC.KeepAlive(lhs);
		GC.KeepAlive(rhs);
		return result;
	}

	private unsafe void ReleaseNative()
	{
		// Runs the native destructor before freeing the 48 bytes allocated by the copy
		// constructor; clearing m_native afterwards makes a second call do nothing.
		global::OcaClassID* num = m_native;
		if (num != null)
		{
			NativeMethods.DestroyClassID(num);
			NativeMethods.delete(num, 48uL);
		}
		m_native = null;
	}

	private static void CheckConstructorArguments(OcaUint16[] fields)
	{
		// An empty array passes; a non-empty one must begin with 1, so {1, 4} is accepted and {2,
		// 4} throws.
		if (fields.Length > 0 && (OcaUint16)1 != fields[0])
		{
			throw new ArgumentOutOfRangeException("fields", "First field should be 1");
		}
	}

	/// <summary>
	/// Releases the native object whether disposing is true or false.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		ReleaseNative();
	}
}
