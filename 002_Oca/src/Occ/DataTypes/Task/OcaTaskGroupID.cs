/*
 * Wraps a 16-bit unsigned task-group number in a value type, so a plain number needs an explicit
 * cast to become one. Values come in through that cast or through Parse and TryParse, and leave
 * through an implicit conversion back to ushort. Formatting, equality and hashing all defer to the
 * inner OcaUint16.
 */
using System;
using System.Diagnostics;

namespace Oca.Occ.DataTypes.Task
{
	[Serializable]
	[DebuggerDisplay("{m_value.m_value}")]
	public struct OcaTaskGroupID : IFormattable, IEquatable<OcaTaskGroupID>
	{
		private OcaUint16 m_value;

		#region Constructors


		private OcaTaskGroupID(OcaUint16 value)
		{
			m_value = value;
		}


		private OcaTaskGroupID(ushort value)
		{
			OcaUint16 __mcpp = (OcaUint16)value;
			m_value = __mcpp;
		}
		#endregion

		#region Explicit Operators


		public static explicit operator OcaTaskGroupID(ushort value)
		{
			// Fills the field directly, so every ushort from 0 to 65535 is accepted without a
			// range check.
			OcaTaskGroupID _s;
			OcaUint16 __v = (OcaUint16)value;
			_s.m_value = __v;
			return _s;
		}


		public static implicit operator ushort(OcaTaskGroupID value)
		{
			return (ushort)value.m_value;
		}
		#endregion

		#region Public Methods


		public static OcaTaskGroupID Parse(string s, IFormatProvider formatProvider)
		{
			OcaTaskGroupID __vp_return_value;
			// Any exception thrown by OcaUint16.Parse reaches the caller unchanged.
			OcaUint16 __v = OcaUint16.Parse(s, formatProvider);
			__vp_return_value.m_value = __v;
			return __vp_return_value;
		}


		public static bool TryParse(string s, IFormatProvider formatProvider, out OcaTaskGroupID result)
		{
			OcaUint16 __v;
			bool __bool_value;
			OcaUint16 _resAlias = (OcaUint16)(ushort)0;
			// result is assigned on both outcomes from whatever OcaUint16.TryParse wrote, so
			// callers must check the returned flag before using it.
			__bool_value = OcaUint16.TryParse(s, formatProvider, out _resAlias);
			__v = _resAlias;
			OcaTaskGroupID _re;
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


		public bool Equals(OcaTaskGroupID other)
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


		public static bool operator ==(OcaTaskGroupID lhs, OcaTaskGroupID rhs)
		{
			return lhs.m_value == rhs.m_value;
		}


		public static bool operator !=(OcaTaskGroupID lhs, OcaTaskGroupID rhs)
		{
			return lhs.m_value != rhs.m_value;
		}
		#endregion

	}
}
