/*
 * Stores a voltage as a single OcaFloat32 and passes parsing, formatting, comparison, equality and
 * hashing straight to that field. Converting from float is explicit and converting back to float
 * is implicit. Creating a voltage therefore needs a cast, while reading one as a float does not.
 * The debugger display shows the wrapped field's own m_value.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes.Worker
{
	[Serializable]
	[DebuggerDisplay("{m_value.m_value}")]
	public struct OcaVoltage : IFormattable, IComparable<OcaVoltage>, IEquatable<OcaVoltage>
	{
		/// <summary>
		/// The only state. A default-constructed voltage holds the default OcaFloat32.
		/// </summary>
		private OcaFloat32 m_value;
		public static explicit operator OcaVoltage(float value)
		{
			// value is a float, so this picks the private float overload below.
			OcaVoltage voltage = new OcaVoltage(value);
			return voltage;
		}
		public static implicit operator float(OcaVoltage value)
		{
			return (float)value.m_value;
		}
		/// <summary>
		/// Parse failures surface unchanged from OcaFloat32.Parse, with no range check specific to
		/// voltage.
		/// </summary>
		public static OcaVoltage Parse(string s, IFormatProvider formatProvider)
		{
			OcaVoltage result;
			OcaFloat32 value = OcaFloat32.Parse(s, formatProvider);
			result.m_value = value;
			return result;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TryParse(string s, IFormatProvider formatProvider, out OcaVoltage result)
		{
			OcaFloat32 value;
			bool retVal;
			OcaFloat32 tmpValue = (OcaFloat32)0f;
			retVal = OcaFloat32.TryParse(s, formatProvider, out tmpValue);
			value = tmpValue;
			OcaVoltage tmpResult;
			tmpResult.m_value = value;
			result = tmpResult;
			return retVal;
		}
		public override string ToString()
		{
			return m_value.ToString();
		}
		public string ToString(IFormatProvider formatProvider)
		{
			return m_value.ToString(formatProvider);
		}
		public string ToString(string format, IFormatProvider formatProvider)
		{
			return m_value.ToString(format, formatProvider);
		}
		/// <summary>
		/// Ordering follows OcaFloat32.CompareTo, so the voltage adds no rules of its own.
		/// </summary>
		public int CompareTo(OcaVoltage other)
		{
			return m_value.CompareTo(other.m_value);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OcaVoltage other)
		{
			return m_value.Equals(other.m_value);
		}
		public override int GetHashCode()
		{
			return m_value.GetHashCode();
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator <(OcaVoltage lhs, OcaVoltage rhs)
		{
			return lhs.m_value < rhs.m_value;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator <=(OcaVoltage lhs, OcaVoltage rhs)
		{
			return lhs.m_value <= rhs.m_value;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator >(OcaVoltage lhs, OcaVoltage rhs)
		{
			return lhs.m_value > rhs.m_value;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator >=(OcaVoltage lhs, OcaVoltage rhs)
		{
			return lhs.m_value >= rhs.m_value;
		}
		/// <summary>
		/// Stores an already converted value. Parse and TryParse set the field directly instead of
		/// calling this.
		/// </summary>
		private OcaVoltage(OcaFloat32 value)
		{
			m_value = value;
		}
		/// <summary>
		/// Goes through the explicit conversion from float to OcaFloat32. The explicit operator
		/// above relies on this overload.
		/// </summary>
		private OcaVoltage(float value)
		{
			OcaFloat32 converted = (OcaFloat32)value;
			m_value = converted;
		}
	}
}
