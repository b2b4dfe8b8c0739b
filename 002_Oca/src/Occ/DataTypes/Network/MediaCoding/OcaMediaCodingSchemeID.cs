using System;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.DataTypes.Network.MediaCoding
{
	/// <summary>
	/// Describes the API name of the encoding schemes that are preferred by a particular OCA device or one of its properties containing value in the form of this data type. Every OCS encoding scheme has a distinct identifier of this type.
	/// Encoding Schemes are standardized in the OCS module described in <see cref="OcaMediaCoding"/> class.
	/// <para> </para>
	/// </summary>
	/// <example>
	/// Many OCA devices preconfigured with audio coding schemes should reserve 0x0001 to PCM coding.
	/// </example>
	[Serializable]
	[DebuggerDisplay("{m_value.m_value}")]
	public struct OcaMediaCodingSchemeID
		: IFormattable
		, IEquatable<OcaMediaCodingSchemeID>
	{
		// This machinery is used internally by struct. Do not modify any names.
		// ReSharper disable once InconsistentNaming
		private OcaUint16 m_value;

		/// <summary>
		/// Describes the API name of the encoding schemes that are preferred by a particular OCA device or one of its properties containing value in the form of this data type. Every OCS encoding scheme has a distinct identifier of this type.
		/// Encoding Schemes are standardized in the OCS module described in <see cref="OcaMediaCoding"/> class.
		/// <para> </para>
		/// </summary>
		/// <example>
		/// Many OCA devices preconfigured with audio coding schemes should reserve 0x0001 to PCM coding.
		/// </example>
		/// <param name="value"> Primitive value that the new struct instance will represent.</param>
		/// <returns>The new struct instance.</returns>
		public static explicit operator OcaMediaCodingSchemeID(UInt16 value)
		{
			// This machinery is used internally by struct. Do not modify any names.
			OcaMediaCodingSchemeID sResult = new OcaMediaCodingSchemeID(value);

			// The UInt16 is wrapped as OcaUint16, so every 16-bit value including 0 converts
			// without a range check.
			return sResult;
		}

		/// <summary>
		/// Describes the API name of the encoding schemes that are preferred by a particular OCA device or one of its properties containing value in the form of this data type. Every OCS encoding scheme has a distinct identifier of this type.
		/// Encoding Schemes are standardized in the OCS module described in <see cref="OcaMediaCoding"/> class.
		/// <para> </para>
		/// </summary>
		/// <example>
		/// Many OCA devices preconfigured with audio coding schemes should reserve 0x0001 to PCM coding.
		/// </example>
		/// <param name="value"> Struct instance that the conversion is advised to operate on.</param>
		/// <returns>Primitive value that the struct instance represents.</returns>
		public static implicit operator UInt16(OcaMediaCodingSchemeID value)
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
		public static OcaMediaCodingSchemeID Parse(String s, IFormatProvider formatProvider)
		{
			// This machinery is used internally by struct. Do not modify any names.
			OcaMediaCodingSchemeID result;
			// Parse failures surface as whatever exception OcaUint16.Parse raises; no fallback
			// value is produced.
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
		public static bool TryParse(String s, IFormatProvider formatProvider, out OcaMediaCodingSchemeID result)
		{
			// This machinery is used internally by struct. Do not modify any names.
			bool bResult;
			// Initialized so that result is assigned on every path, whether or not the parse
			// succeeds.
			OcaUint16 uint_result = new OcaUint16();
			// The returned flag is the only signal of failure; result is still written with
			// whatever OcaUint16.TryParse left in uint_result.
			bResult = OcaUint16.TryParse(s, formatProvider, out uint_result);
			OcaMediaCodingSchemeID boxed_result;
			// Written field by field on a local first, which definitely assigns the struct before
			// it is copied to the out parameter.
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
			// Text form is exactly that of the wrapped OcaUint16, so Parse of this string gives
			// back an equal identifier.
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
			// Format and provider are passed straight through, so any format OcaUint16 accepts
			// works here.
			sResult = m_value.ToString(format, formatProvider);
			return sResult;
		}

		/// <summary>
		/// Determines whether this struct instance and another struct instance, which is specified by value, have the same value.
		/// </summary>
		/// <param name="other">Struct instance that is to be compared with this struct instance.</param>
		/// <returns>True if struct instances are equal; otherwise, false.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public Boolean Equals(OcaMediaCodingSchemeID other)
		{
			// This machinery is used internally by struct. Do not modify any names.
			Boolean bReturn;
			// Equality and hashing both go through the single wrapped value, keeping equal
			// instances at equal hash codes.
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
			// Hash matches the wrapped value's hash, so it stays consistent with Equals and ==.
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
		public static Boolean operator ==(OcaMediaCodingSchemeID lhs, OcaMediaCodingSchemeID rhs)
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
		public static Boolean operator !=(OcaMediaCodingSchemeID lhs, OcaMediaCodingSchemeID rhs)
		{
			// This machinery is used internally by struct. Do not modify any names.
			Boolean bReturn = lhs.m_value != rhs.m_value;
			return bReturn;
		}

		/// <summary>
		/// Initializes a new instance of the struct.
		/// </summary>
		/// <param name="value">Primitive value that the new struct instance will represent.</param>
		OcaMediaCodingSchemeID(OcaUint16 value)
		{
			m_value = value;
		}

		/// <summary>
		/// Initializes a new instance of the struct.
		/// </summary>
		/// <param name="value">Primitive value that the new struct instance will represent.</param>
		OcaMediaCodingSchemeID(UInt16 value)
		{
			// Same conversion as the explicit operator, so both construction paths give identical
			// instances.
			OcaUint16 sValue = (OcaUint16)value;
			m_value = sValue;
		}
	}
}
