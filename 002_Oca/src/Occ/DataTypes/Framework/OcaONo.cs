/*
 * Value type that holds one OcaUint32 object number. Parsing, formatting, hashing, equality and
 * ordering all forward to that wrapped value, and the value 0 is exposed as Invalid.
 */
using System;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes.Framework;

[Serializable]
[System.Diagnostics.DebuggerDisplay("{m_value.m_value}")]
public struct OcaONo : IFormattable, IComparable<OcaONo>, IEquatable<OcaONo>
{
	/// <summary>
	/// The only state; every comparison and conversion reads it.
	/// </summary>
	private OcaUint32 m_value;

	/// <summary>
	/// Built from 0 on each access, so Invalid == (OcaONo)0u holds.
	/// </summary>
	public static OcaONo Invalid
	{
		[return: MarshalAs(UnmanagedType.Struct)]
		get
		{
			return new OcaONo(0u);
		}
	}

	/// <summary>
	/// Creating a value from a uint needs an explicit cast, while reading it back as a uint is
	/// implicit.
	/// </summary>
	public static explicit operator OcaONo(uint value)
	{
		return new OcaONo(value);
	}

	public static implicit operator uint(OcaONo value)
	{
		return (uint)value.m_value;
	}

	/// <summary>
	/// Errors from OcaUint32.Parse propagate unchanged.
	/// </summary>
	public static OcaONo Parse(string s, IFormatProvider formatProvider)
	{
		OcaONo result;
		OcaUint32 value = OcaUint32.Parse(s, formatProvider);
		result.m_value = value;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool TryParse(string s, IFormatProvider formatProvider, out OcaONo result)
	{
		// result takes OcaUint32.TryParse's output even on failure, so callers should check the
		// return value first.
		OcaUint32 value;
		bool result2 = OcaUint32.TryParse(s, formatProvider, out OcaUint32 val);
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
	/// Numeric ordering: object number 5 sorts before 300.
	/// </summary>
	public int CompareTo(OcaONo other)
	{
		return m_value.CompareTo(other.m_value);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool Equals(OcaONo other)
	{
		return m_value.Equals(other.m_value);
	}

	public override int GetHashCode()
	{
		return m_value.GetHashCode();
	}

	/// <summary>
	/// The operators compare the wrapped OcaUint32 values directly.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator ==(OcaONo lhs, OcaONo rhs)
	{
		return lhs.m_value == rhs.m_value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator !=(OcaONo lhs, OcaONo rhs)
	{
		return lhs.m_value != rhs.m_value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator <(OcaONo lhs, OcaONo rhs)
	{
		return lhs.m_value < rhs.m_value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator <=(OcaONo lhs, OcaONo rhs)
	{
		return lhs.m_value <= rhs.m_value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator >(OcaONo lhs, OcaONo rhs)
	{
		return lhs.m_value > rhs.m_value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator >=(OcaONo lhs, OcaONo rhs)
	{
		return lhs.m_value >= rhs.m_value;
	}

	/// <summary>
	/// Private constructors limit creation to the explicit conversion, Parse, TryParse and Invalid.
	/// </summary>
	private OcaONo(OcaUint32 value)
	{
		m_value = value;
	}

	private OcaONo(uint value)
	{
		OcaUint32 value2 = (OcaUint32)value;
		m_value = value2;
	}
}
