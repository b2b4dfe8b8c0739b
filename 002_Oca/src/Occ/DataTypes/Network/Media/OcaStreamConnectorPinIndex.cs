using System;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.DataTypes.Network.Media
{
	/// <summary>
	/// This data type is no longer used since AES70-2018. It is retained for backwards compatibility.
	/// <para>Index in each Stream of a member of a StreamConnector.</para>
	/// <para> </para>
	/// </summary>
	[Serializable]
	[DebuggerDisplay("{m_value.m_value}")]
	[Obsolete("This data type is no longer used since AES70-2018. It is retained for backwards compatibility.")]
	public struct OcaStreamConnectorPinIndex
		: IFormattable
		, IEquatable<OcaStreamConnectorPinIndex>
	{
		// This machinery is used internally by struct. Do not modify any names.
		// ReSharper disable once InconsistentNaming
		private OcaUint16 m_value;

		/// <summary>
		/// This data type is no longer used since AES70-2018. It is retained for backwards compatibility.
		/// <para>Index in each Stream of a member of a StreamConnector.</para>
		/// <para> </para>
		/// </summary>
		/// <param name="value"> Primitive value that the new struct instance will represent.</param>
		/// <returns>The new struct instance.</returns>
		public static explicit operator OcaStreamConnectorPinIndex(UInt16 value)
		{
			// This machinery is used internally by struct. Do not modify any names.
			OcaStreamConnectorPinIndex sResult;
			// No range check; every UInt16, 0 included, is a valid index here.
			OcaUint16 boxed_value = (OcaUint16)value;
			sResult.m_value = boxed_value;

			return sResult;
		}

		/// <summary>
		/// This data type is no longer used since AES70-2018. It is retained for backwards compatibility.
		/// <para>Index in each Stream of a member of a StreamConnector.</para>
		/// <para> </para>
		/// </summary>
		/// <param name="value"> Struct instance that the conversion is advised to operate on.</param>
		/// <returns>Primitive value that the struct instance represents.</returns>
		public static implicit operator UInt16(OcaStreamConnectorPinIndex value)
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
		public static OcaStreamConnectorPinIndex Parse(String s, IFormatProvider formatProvider)
		{
			// This machinery is used internally by struct. Do not modify any names.
			OcaStreamConnectorPinIndex result;
			// Invalid text throws from OcaUint16.Parse.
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
		public static bool TryParse(String s, IFormatProvider formatProvider, out OcaStreamConnectorPinIndex result)
		{
			// This machinery is used internally by struct. Do not modify any names.
			bool bResult;
			// Keeps result defined even when parsing fails.
			OcaUint16 uint_result = new OcaUint16();
			// Callers must check the returned flag; result is written either way.
			bResult = OcaUint16.TryParse(s, formatProvider, out uint_result);
			OcaStreamConnectorPinIndex boxed_result;
			// The only field is set, definitely assigning the struct before it is copied out.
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
			// Same text as the wrapped OcaUint16, so it parses back to an equal index.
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
			// Formatting is fully delegated to OcaUint16.
			sResult = m_value.ToString(format, formatProvider);
			return sResult;
		}

		/// <summary>
		/// Determines whether this struct instance and another struct instance, which is specified by value, have the same value.
		/// </summary>
		/// <param name="other">Struct instance that is to be compared with this struct instance.</param>
		/// <returns>True if struct instances are equal; otherwise, false.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public Boolean Equals(OcaStreamConnectorPinIndex other)
		{
			// This machinery is used internally by struct. Do not modify any names.
			Boolean bReturn;
			// Indexes compare equal exactly when their wrapped values do.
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
			// Hash follows the wrapped value, keeping it consistent with Equals.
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
		public static Boolean operator ==(OcaStreamConnectorPinIndex lhs, OcaStreamConnectorPinIndex rhs)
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
		public static Boolean operator !=(OcaStreamConnectorPinIndex lhs, OcaStreamConnectorPinIndex rhs)
		{
			// This machinery is used internally by struct. Do not modify any names.
			Boolean bReturn = lhs.m_value != rhs.m_value;
			return bReturn;
		}

		/// <summary>
		/// Initializes a new instance of the struct.
		/// </summary>
		/// <param name="value">Primitive value that the new struct instance will represent.</param>
		OcaStreamConnectorPinIndex(OcaUint16 value)
		{
			m_value = value;
		}

		/// <summary>
		/// Initializes a new instance of the struct.
		/// </summary>
		/// <param name="value">Primitive value that the new struct instance will represent.</param>
		OcaStreamConnectorPinIndex(UInt16 value)
		{
			// Same conversion as the explicit operator.
			OcaUint16 sValue = (OcaUint16)value;
			m_value = sValue;
		}
	}
}
