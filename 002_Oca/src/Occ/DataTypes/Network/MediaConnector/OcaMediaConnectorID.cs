using System;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.DataTypes.Network.MediaConnector
{
	/// <summary>
	/// Used as identifier of a particular Media Connector.
	/// </summary>
	/// <remarks>
	/// This class has more semantical constraints than OcaUint16.
	/// </remarks>
	[Serializable]
	[DebuggerDisplay("{m_value.m_value}")]
	public struct OcaMediaConnectorID
		: IFormattable
		, IEquatable<OcaMediaConnectorID>
	{
		// This machinery is used internally by struct. Do not modify any names.
		// ReSharper disable once InconsistentNaming
		private OcaUint16 m_value;

		/// <summary>
		/// Used as identifier of a particular Media Connector.
		/// <para> This class has more semantical constraints than OcaUint16.</para>
		/// </summary>
		/// <param name="value"> Primitive value that the new struct instance will represent.</param>
		/// <returns>The new struct instance.</returns>
		public static explicit operator OcaMediaConnectorID(UInt16 value)
		{
			// This machinery is used internally by struct. Do not modify any names.
			OcaMediaConnectorID sResult;
			// Every UInt16, 0 included, is accepted; no connector-specific constraint is enforced
			// here.
			OcaUint16 boxed_value = (OcaUint16)value;
			sResult.m_value = boxed_value;

			return sResult;
		}

		/// <summary>
		/// Used as identifier of a particular Media Connector.
		/// <para> This class has more semantical constraints than OcaUint16.</para>
		/// </summary>
		/// <param name="value"> Struct instance that the conversion is advised to operate on.</param>
		/// <returns>Primitive value that the struct instance represents.</returns>
		public static implicit operator UInt16(OcaMediaConnectorID value)
		{
			// This machinery is used internally by struct. Do not modify any names.
			return (UInt16)value.m_value;
		}

		/// <summary>
		/// Converts the value of a specified string to the equivalent struct instance.
		/// </summary>
		/// <param name="s"> String representation of the struct to convert.</param>
		/// <param name="formatProvider"> An object that supplies culture-specific formatting information about s.</param>
		/// <returns>Struct instance that is equivalent to the specified string.</returns>
		public static OcaMediaConnectorID Parse(String s, IFormatProvider formatProvider)
		{
			// This machinery is used internally by struct. Do not modify any names.
			OcaMediaConnectorID result;
			// Invalid text throws from OcaUint16.Parse; no partial result is returned.
			OcaUint16 r = OcaUint16.Parse(s, formatProvider);
			result.m_value = r;

			return result;
		}

		/// <summary>
		/// Converts the value of a specified string to the equivalent struct instance.
		/// </summary>
		/// <param name="s"> String representation of the struct to convert.</param>
		/// <param name="formatProvider"> An object that supplies culture-specific formatting information about s.</param>
		/// <param name="result"> Struct instance that is equivalent to the specified string. This parameter is passed uninitialized; any value originally supplied in result will be overwritten.</param>
		/// <returns>True if the s parameter was converted successfully; otherwise, false.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TryParse(String s, IFormatProvider formatProvider, out OcaMediaConnectorID result)
		{
			// This machinery is used internally by struct. Do not modify any names.
			bool bResult;
			// Initialized so result has a defined value whatever TryParse reports.
			OcaUint16 uint_result = new OcaUint16();
			// On failure result still holds whatever OcaUint16.TryParse wrote, so callers must
			// check the returned flag.
			bResult = OcaUint16.TryParse(s, formatProvider, out uint_result);
			OcaMediaConnectorID boxed_result;
			// Assigning the only field definitely assigns the local struct before copying it out.
			boxed_result.m_value = uint_result;
			result = boxed_result;

			return bResult;
		}

		/// <summary>
		/// Returns a string that represents the struct instance.
		/// </summary>
		/// <returns>String that represents the struct instance.</returns>
		public override String ToString()
		{
			String sResult;
			// String form equals that of the wrapped OcaUint16, so it round-trips through Parse.
			sResult = m_value.ToString();

			return sResult;
		}

		/// <summary>
		/// Returns a string that represents the struct instance. The provided format provider supplies culture-specific formatting information for the string that is returned.
		/// </summary>
		/// <param name="formatProvider"> Format provider object that converts the struct instance into a string.</param>
		/// <returns>String that represents the struct instance.</returns>
		public String ToString(IFormatProvider formatProvider)
		{
			String sResult;
			sResult = m_value.ToString(formatProvider);

			return sResult;
		}

		/// <summary>
		/// Returns a string that represents the struct instance, using the specified format and format provider.
		/// </summary>
		/// <param name="format">Format string.</param>
		/// <param name="formatProvider">Format provider object that converts the struct instance into a string representation.</param>
		/// <returns>String that represents the struct instance.</returns>
		public String ToString(String format, IFormatProvider formatProvider)
		{
			String sResult;
			// Format handling is entirely delegated to OcaUint16.
			sResult = m_value.ToString(format, formatProvider);
			return sResult;
		}

		/// <summary>
		/// Determines whether this struct instance and another struct instance, which is specified by value, have the same value.
		/// </summary>
		/// <param name="other">Struct instance that is to be compared with this struct instance.</param>
		/// <returns>True if struct instances are equal; otherwise, false.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public Boolean Equals(OcaMediaConnectorID other)
		{
			// This machinery is used internally by struct. Do not modify any names.
			Boolean bReturn;
			// Two IDs are equal exactly when their wrapped values are equal.
			bReturn = m_value.Equals(other.m_value);

			return bReturn;
		}

		/// <summary>
		/// Computes a hash code for the struct instance.
		/// </summary>
		/// <returns>Hash code of struct instance.</returns>
		public override int GetHashCode()
		{
			// This machinery is used internally by struct. Do not modify any names.
			int iReturn;
			// Hash equals the wrapped value's hash, consistent with Equals.
			iReturn = m_value.GetHashCode();

			return iReturn;
		}

		/// <summary>
		/// Checks if two struct instances have equal properties.
		/// </summary>
		/// <param name="lhs">struct instance with same type, to compare from.</param>
		/// <param name="rhs">struct instance with same type, to compare to.</param>
		/// <returns>True if the struct instances are equal; otherwise, false.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static Boolean operator ==(OcaMediaConnectorID lhs, OcaMediaConnectorID rhs)
		{
			// This machinery is used internally by struct. Do not modify any names.
			Boolean bReturn = lhs.m_value == rhs.m_value;
			return bReturn;
		}

		/// <summary>
		/// Checks if two struct instances have unequal properties.
		/// </summary>
		/// <param name="lhs">struct instance with same type, to compare from.</param>
		/// <param name="rhs">struct instance with same type, to compare to.</param>
		/// <returns>True if the struct instances are not equal; otherwise, false.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static Boolean operator !=(OcaMediaConnectorID lhs, OcaMediaConnectorID rhs)
		{
			// This machinery is used internally by struct. Do not modify any names.
			Boolean bReturn = lhs.m_value != rhs.m_value;
			return bReturn;
		}

		/// <summary>
		/// Initializes a new instance of the struct.
		/// </summary>
		/// <param name="value">Primitive value that the new struct instance will represent.</param>
		OcaMediaConnectorID(OcaUint16 value)
		{
			m_value = value;
		}

		/// <summary>
		/// Initializes a new instance of the struct.
		/// </summary>
		/// <param name="value">Primitive value that the new struct instance will represent.</param>
		OcaMediaConnectorID(UInt16 value)
		{
			// Same conversion as the explicit operator, giving identical instances.
			OcaUint16 sValue = (OcaUint16)value;
			m_value = sValue;
		}
	}
}
