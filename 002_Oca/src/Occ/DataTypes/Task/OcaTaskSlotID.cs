/*
 * Wraps a 16-bit unsigned task-slot number in a value type that converts explicitly from ushort
 * and implicitly back to it. Parse and TryParse build it from text, and formatting, equality and
 * hashing all defer to the inner OcaUint16, so two slot IDs are equal exactly when their numbers
 * are.
 */
using System;
using System.Diagnostics;

namespace Oca.Occ.DataTypes.Task
{
	[Serializable]
	[DebuggerDisplay("{m_value.m_value}")]
	public struct OcaTaskSlotID : IFormattable, IEquatable<OcaTaskSlotID>
	{
		private OcaUint16 m_value;

		#region Constructors


		private OcaTaskSlotID(OcaUint16 value)
		{
			m_value = value;
		}


		private OcaTaskSlotID(ushort value)
		{
			OcaUint16 __mcpp = (OcaUint16)value;
			m_value = __mcpp;
		}
		#endregion

		#region Explicit Operators


		public static explicit operator OcaTaskSlotID(ushort value)
		{
			// Writes the field directly, so any ushort value, 0 included, becomes a valid slot ID
			// with no check.
			OcaTaskSlotID _s;
			OcaUint16 __v = (OcaUint16)value;
			_s.m_value = __v;
			return _s;
		}


		public static implicit operator ushort(OcaTaskSlotID value)
		{
			return (ushort)value.m_value;
		}
		#endregion

		#region Public Methods


		public static OcaTaskSlotID Parse(string s, IFormatProvider formatProvider)
		{
			OcaTaskSlotID __vp_return_value;
			// Exceptions from OcaUint16.Parse, for malformed or out-of-range text, are not caught
			// here.
			OcaUint16 __v = OcaUint16.Parse(s, formatProvider);
			__vp_return_value.m_value = __v;
			return __vp_return_value;
		}


		public static bool TryParse(string s, IFormatProvider formatProvider, out OcaTaskSlotID result)
		{
			OcaUint16 __v;
			bool __bool_value;
			OcaUint16 _resAlias = (OcaUint16)(ushort)0;
			// The out value is copied into result whether or not parsing succeeded, so only the
			// returned flag says whether result holds a parsed number.
			__bool_value = OcaUint16.TryParse(s, formatProvider, out _resAlias);
			__v = _resAlias;
			OcaTaskSlotID _re;
			_re.m_value = __v;
			result = _re;
			return __bool_value;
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


		public bool Equals(OcaTaskSlotID other)
		{
			return m_value.Equals(other.m_value);
		}
		#endregion

		#region Overrides


		public override int GetHashCode()
		{
			return m_value.GetHashCode();
		}
		#endregion

		#region Operators


		public static bool operator ==(OcaTaskSlotID lhs, OcaTaskSlotID rhs)
		{
			return lhs.m_value == rhs.m_value;
		}


		public static bool operator !=(OcaTaskSlotID lhs, OcaTaskSlotID rhs)
		{
			return lhs.m_value != rhs.m_value;
		}
		#endregion

	}
}
