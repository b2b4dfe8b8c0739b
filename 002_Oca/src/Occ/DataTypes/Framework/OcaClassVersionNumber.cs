/*
 * Value type that wraps a single OcaUint16 and forwards parsing, formatting, equality, hashing and
 * ordering to it, so two version numbers compare exactly as their underlying 16-bit values do.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes.Framework;

[Serializable]
[DebuggerDisplay("{m_value.m_value}")]
public struct OcaClassVersionNumber : IFormattable, IComparable<OcaClassVersionNumber>, IEquatable<OcaClassVersionNumber>
{
	/// <summary>
	/// The only state; every conversion, comparison and format reads it.
	/// </summary>
	private OcaUint16 m_value;

	/// <summary>
	/// Converting in from ushort needs an explicit cast, while converting back out to ushort is
	/// implicit.
	/// </summary>
	public static explicit operator OcaClassVersionNumber(ushort value)
	{
		OcaClassVersionNumber result = new OcaClassVersionNumber(value);
		return result;
	}

	public static implicit operator ushort(OcaClassVersionNumber value)
	{
		return (ushort)value.m_value;
	}

	/// <summary>
	/// Errors from OcaUint16.Parse, such as a bad format, pass straight through.
	/// </summary>
	public static OcaClassVersionNumber Parse(string s, IFormatProvider formatProvider)
	{
		OcaClassVersionNumber result;
		OcaUint16 value = OcaUint16.Parse(s, formatProvider);
		result.m_value = value;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool TryParse(string s, IFormatProvider formatProvider, out OcaClassVersionNumber result)
	{
		// result receives whatever OcaUint16.TryParse produced even when it returns false, so
		// callers must check the return value before they use result.
		OcaUint16 value;
		bool result2 = OcaUint16.TryParse(s, formatProvider, out OcaUint16 val);
		value = val;
		result.m_value = value;
		return result2;
	}

	public override string ToString()
	{
		return m_value.ToString();
	}

	[return: MarshalAs(UnmanagedType.LPWStr)]
	public string ToString(IFormatProvider formatProvider)
	{
		return m_value.ToString(formatProvider);
	}

	[return: MarshalAs(UnmanagedType.LPWStr)]
	public string ToString(string format, IFormatProvider formatProvider)
	{
		return m_value.ToString(format, formatProvider);
	}

	/// <summary>
	/// Ordering is numeric: version 2 sorts before version 10.
	/// </summary>
	public int CompareTo(OcaClassVersionNumber other)
	{
		return m_value.CompareTo(other.m_value);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool Equals(OcaClassVersionNumber other)
	{
		return m_value.Equals(other.m_value);
	}

	public override int GetHashCode()
	{
		return m_value.GetHashCode();
	}

	/// <summary>
	/// The equality and relational operators all compare the wrapped values directly.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator ==(OcaClassVersionNumber lhs, OcaClassVersionNumber rhs)
	{
		return lhs.m_value == rhs.m_value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator !=(OcaClassVersionNumber lhs, OcaClassVersionNumber rhs)
	{
		return lhs.m_value != rhs.m_value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator <(OcaClassVersionNumber lhs, OcaClassVersionNumber rhs)
	{
		return lhs.m_value < rhs.m_value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator <=(OcaClassVersionNumber lhs, OcaClassVersionNumber rhs)
	{
		return lhs.m_value <= rhs.m_value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator >(OcaClassVersionNumber lhs, OcaClassVersionNumber rhs)
	{
		return lhs.m_value > rhs.m_value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator >=(OcaClassVersionNumber lhs, OcaClassVersionNumber rhs)
	{
		return lhs.m_value >= rhs.m_value;
	}

	/// <summary>
	/// Private constructors: outside code builds values through the explicit conversion or through
	/// parsing.
	/// </summary>
	private OcaClassVersionNumber(OcaUint16 value)
	{
		m_value = value;
	}

	private OcaClassVersionNumber(ushort value)
	{
		OcaUint16 value2 = (OcaUint16)value;
		m_value = value2;
	}
}
