using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;


namespace Oca.Occ.DataTypes.Worker
{
    //
    // OcaFloat32
    //

    /// <summary>
    /// OcaTemperature defines a temperature.
    /// 
    /// This data type is defined in the OCA Control Data Types specification.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{m_value.m_value}")]
    public struct OcaTemperature
        : IFormattable,
          IComparable<OcaTemperature>,
          IEquatable<OcaTemperature>
    {
        /// <SUMMARY>
        /// The minimum allowed value. Unspecified actual types mean that any revision of the actual type may exceed these constraints.
        /// </SUMMARY>
        public static OcaTemperature Minumum
        {
            get
            {
                // A new instance is built on every read. It passes the constructor check because
                // the bound is inclusive.
                return new OcaTemperature(-273.15F);
            }
        }

        //
        // Cast operators
        //

        /// <summary>
        ///  Perform a conversion.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Thrown if <paramref name="value"/> is less than minimum allowed.</exception>
        public static explicit operator OcaTemperature(float value)
        {
            // The range check runs in the constructor, so this explicit cast is where an
            // out-of-range float throws.
            return new OcaTemperature(value);
        }

        /// <summary>
        ///  Perform a conversion.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        public static implicit operator float(OcaTemperature value)
        {
            // This conversion has no range check, because every existing OcaTemperature already
            // satisfies the minimum.
            return value.m_value;
        }

        //
        // Parse functions
        //

        /// <summary>
        /// A string containing a number to convert.
        /// </summary>
        /// <param name="s">The string to parse.</param>
        /// <param name="formatProvider">The formating to use.</param>
        public static OcaTemperature Parse(string s, IFormatProvider formatProvider)
        {
            OcaFloat32 value = OcaFloat32.Parse(s, formatProvider);

            // Parse failures from OcaFloat32.Parse propagate first. A well-formed number then
            // still goes through the temperature range check.
            return new OcaTemperature(value);
        }

        /// <summary>
        /// Converts the string representation of a number to its 32-bit floating-point equivalent.
        /// A return value indicates whether the operation succeeded.
        /// </summary>
        /// <param name="s">A string representing a number to convert.</param>
        /// <param name="formatProvider">Allows to specifiy culture-specific parsing information about s</param>
        /// <param name="result">A 32-bit floating-point value equivalent to the numeric value contained in uString
        /// if the conversion succeeded, or zero if the conversion failed.</param>
        /// <returns>A false value if the conversion failed because the <paramref name="s"/> represents
        /// a value that is outside the range of a OcaFloat32; otherwise, true.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TryParse(string s, IFormatProvider formatProvider, out OcaTemperature result)
        {
            OcaFloat32 value = (OcaFloat32)0;

            // success is taken from OcaFloat32.TryParse and cleared for a value below the minimum.
            // result is assigned on every path, as an out parameter requires.
            bool success = OcaFloat32.TryParse(s, formatProvider, out value);

            if (success && value < -273.15F)
            {
                value = (OcaFloat32)0;
                success = false;
            }

            result = new OcaTemperature(value);

            return success;
        }

        //
        // ToString functions
        //

        /// <summary>
        /// Returns a string representation using the underlying type's <see cref="IFormattable.ToString()" /> implementation.
        /// </summary>
        public override string ToString()
        {
            return m_value.ToString();
        }

        /// <summary>
        /// Returns a string representation using the underlying type's <see cref="IFormattable.ToString(IFormatProvider)" /> implementation.
        /// </summary>
        public string ToString(IFormatProvider formatProvider)
        {
            return m_value.ToString(formatProvider);
        }

        /// <summary>
        /// Returns a string representation using the underlying type's <see cref="IFormattable.ToString(string,IFormatProvider)" /> implementation.
        /// </summary>
        public string ToString(string format,
                               IFormatProvider formatProvider)
        {
            return m_value.ToString(format, formatProvider);
        }

        //
        // IComparable<OcaTemperature> Members
        //

        /// <inheritdoc/>
        public int CompareTo(OcaTemperature other)
        {
            return m_value.CompareTo(other.m_value);
        }

        //
        // IEquatable<OcaTemperature> Members
        //

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaTemperature other)
        {
            // Equality and hashing both come from the wrapped value, so temperatures that compare
            // equal also hash alike.
            return m_value.Equals(other.m_value);
        }

        //
        // Object Member Overrides
        //

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            return m_value.GetHashCode();
        }

        //
        // Comparison Operators
        //

        /// <summary>
        /// Returns true if the left hand parameter is less than the right hand parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <(OcaTemperature lhs,
                                      OcaTemperature rhs)
        {
            // The ordering operators compare the wrapped values directly and give the same order
            // as CompareTo.
            return lhs.m_value < rhs.m_value;
        }

        /// <summary>
        /// Returns true if the left hand parameter is less than or equal to the right hand parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <=(OcaTemperature lhs,
                                       OcaTemperature rhs)
        {
            return lhs.m_value <= rhs.m_value;
        }

        /// <summary>
        /// Returns true if the left hand parameter is greater than the right hand parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >(OcaTemperature lhs,
                                      OcaTemperature rhs)
        {
            return lhs.m_value > rhs.m_value;
        }

        /// <summary>
        /// Returns true if the left hand parameter is greater than or equal to the right hand parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >=(OcaTemperature lhs,
                                       OcaTemperature rhs)
        {
            return lhs.m_value >= rhs.m_value;
        }

        //
        // Constructors
        //

        /// <summary>Initializes a new instance of the <see cref="OcaTemperature"/> class.</summary>
        /// <param name="value">The value.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if <paramref name="value"/> is less than minimum allowed.</exception>
        private OcaTemperature(OcaFloat32 value)
        {
            // The field is assigned before the check, but a throw aborts construction. No instance
            // below the minimum is ever returned.
            m_value = value;

            // The test is a strict less-than, so exactly -273.15F, the value Minumum uses, is
            // accepted.
            if (value < -273.15F)
            {
                // InvariantCulture keeps the message as "-273.15" whatever the current culture's
                // decimal separator is.
                throw new ArgumentOutOfRangeException("value", value, String.Format(CultureInfo.InvariantCulture, "The value should be greater or equal than {0}", -273.15F));
            }
        }

        /// <summary>Initializes a new instance of the <see cref="OcaTemperature"/> class.</summary>
        /// <param name="value">The value.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if <paramref name="value"/> is less than minimum allowed.</exception>
        private OcaTemperature(float value)
        {
            OcaFloat32 v = (OcaFloat32)value;

            m_value = v;

            // The raw float argument is checked here, not the converted OcaFloat32. The bound is
            // the same single-precision literal that Minumum uses.
            if (value < -273.15F)
            {
                throw new ArgumentOutOfRangeException("value", value, String.Format(CultureInfo.InvariantCulture, "The value should be greater or equal than {0}", -273.15F));
            }
        }

        //
        // Private Members
        //

        private OcaFloat32 m_value;
    }

    //
    // NTP
    //

    /// <summary>
    /// OcaTimeNTP defines the Unix-format compatible NTP time format.
    /// 
    /// This class performs UTC time stamps that differ slightly from plain NTP:
    ///   because of existing software conventions, the uint32 NTP seconds within this
    ///   class are referred to the origin (1970-01-01 00:00.00Z)  of Unix/Linux systems
    ///   rather than the standard NTP origin of (1900-01-01 00:00.00Z).
    /// Copy from OCP1. No longer within AES70.
    /// </summary>
    [Serializable, Obsolete("This data type is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    [DebuggerDisplay("{m_value.m_value}")]
    public partial struct OcaTimeNTP
        : IFormattable,
        IComparable<OcaTimeNTP>,
        IEquatable<OcaTimeNTP>

    {
        /// <summary>
        ///  Perform a conversion.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        public static explicit operator OcaTimeNTP(ulong value)
        {
            // The raw 64-bit value is taken as is, with no validation. A round trip through ulong
            // gives back the same bits.
            return new OcaTimeNTP(value);
        }

        /// <summary>
        ///  Perform a conversion.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        public static implicit operator ulong(OcaTimeNTP value)
        {
            // This returns the encoded 64-bit value, not a count of seconds.
            return value.m_value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaTimeNTP"/> class.
        /// </summary>
        /// <param name="value">The unsigned 64-bit integer value.</param>
        private OcaTimeNTP(OcaUint64 value)
        {
            m_value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaTimeNTP"/> class.
        /// </summary>
        /// <param name="value">The unsigned 64-bit integer value.</param>
        private OcaTimeNTP(ulong value)
        {
            OcaUint64 v = (OcaUint64)value;

            m_value = v;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaTimeNTP"/> class.
        /// </summary>
        /// <param name="seconds">The 32-bit unsigned integer seconds since 1970-01-01 00:00:00Z.</param>
        /// <param name="nanoSeconds">The 32-bit unsigned integer fractional second (10exp-9 seconds).</param>
        public OcaTimeNTP(OcaUint32 seconds, OcaUint32 nanoSeconds)
        {
            // The 64-bit encoding is produced by CreateTimeNTP. seconds is counted from 1970-01-01
            // 00:00:00Z, not from the standard NTP origin.
            OcaUint64 v = Occ.Managed.Private.OcaMethodDispatcher.CreateTimeNTP(seconds, nanoSeconds);

            m_value = v;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaTimeNTP"/> class.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        public OcaTimeNTP(DateTime dateTime)
        {
            // The field gets a value before the range check can throw.
            m_value = (OcaUint64)0UL;

            // ToLocalTime treats a Kind of Unspecified as UTC and leaves Local unchanged. The
            // calendar fields passed below are therefore local wall-clock values, not UTC ones.
            dateTime = dateTime.ToLocalTime();

            // The lower bound is checked in UTC. For example, 1970-01-01 00:30 local at UTC+1 is
            // 1969-12-31 23:30 UTC, so it throws even though the local year is 1970.
            DateTime timeUtc = dateTime.ToUniversalTime();

            if (timeUtc.Year < 1970)
            {
                throw new ArgumentOutOfRangeException("dateTime", String.Format(CultureInfo.InvariantCulture, "Year should be {0} or later", 1970));
            }

            OcaUint64 v = Occ.Managed.Private.OcaMethodDispatcher.CreateTimeNTP(
                (UInt16)dateTime.Year,
                (Byte)dateTime.Month,
                (Byte)dateTime.Day,
                (Byte)dateTime.Hour,
                (Byte)dateTime.Minute,
                (Byte)dateTime.Second,
                (UInt32)(dateTime.Millisecond * 1000000));

            m_value = v;
        }

        /// <summary>
        /// Gets the date time UTC.
        /// </summary>
        /// <value>
        /// The date time UTC.
        /// </value>
        public DateTime DateTimeUtc
        {
            get
            {
                // This is derived from DateTimeLocal rather than from the raw value, so the local
                // and UTC views always describe the same instant.
                return DateTimeLocal.ToUniversalTime();
            }
        }

        //
        // Parse functions
        //

        /// <summary>
        /// A string containing a number to convert.
        /// </summary>
        /// <param name="s">The string to parse.</param>
        /// <param name="formatProvider">The formating to use.</param>
        public static OcaTimeNTP Parse(string s, IFormatProvider formatProvider)
        {
            OcaTimeNTP mt;

            OcaUint64 value = OcaUint64.Parse(s, formatProvider);

            // Assigning the only field makes mt fully assigned, so no constructor call is needed.
            // Exceptions from OcaUint64.Parse propagate unchanged.
            mt.m_value = value;

            return mt;
        }

        /// <summary>
        /// Converts the string representation of a number to its 64-bit unsigned integer equivalent.
        /// A return value indicates whether the operation succeeded.
        /// </summary>
        /// <param name="s">A string representing a number to convert.</param>
        /// <param name="formatProvider">Allows to specifiy culture-specific parsing information about s</param>
        /// <param name="result">A 64-bit unsigned integer value equivalent to the numeric value contained in uString
        /// if the conversion succeeded, or zero if the conversion failed.</param>
        /// <returns>A false value if the conversion failed because the <paramref name="s"/> represents
        /// a value that is outside the range of a OcaUint64; otherwise, true.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TryParse(string s, IFormatProvider formatProvider, out OcaTimeNTP result)
        {
            OcaUint64 value = (OcaUint64)0UL;

            // Callers must check the returned flag. result is set whatever the outcome, from the
            // value OcaUint64.TryParse left in value.
            bool success = OcaUint64.TryParse(s, formatProvider, out value);

            OcaTimeNTP mt;

            // No range or date validation is done here. Any 64-bit value that parses is accepted.
            mt.m_value = value;

            result = mt;

            return success;
        }

        //
        // ToString functions
        //

        /// <summary>
        /// Returns a string representation using the underlying type's <see cref="ToString()" /> implementation.
        /// </summary>
        public override string ToString()
        {
            return m_value.ToString();
        }

        /// <summary>
        /// Returns a string representation using the underlying type's <see cref="ToString(IFormatProvider)" /> implementation.
        /// </summary>
        public string ToString(IFormatProvider formatProvider)
        {
            return m_value.ToString(formatProvider);
        }

        /// <summary>
        /// Returns a string representation using the underlying type's <see cref="ToString(string,IFormatProvider)" /> implementation.
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return m_value.ToString(format, formatProvider);
        }

        //
        // IComparable<OcaTimeNTP> Members
        //

        /// <inheritdoc/>
        public int CompareTo(OcaTimeNTP other)
        {
            // Ordering and equality use the raw encoded value, so they agree with ==, !=, < and
            // the other operators below.
            return m_value.CompareTo(other.m_value);
        }

        //
        // IEquatable<OcaTimeNTP> Members
        //

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaTimeNTP other)
        {
            return m_value.Equals(other.m_value);
        }

        //
        // Object Member Overrides
        //

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from the same field that Equals and == compare, so equal values hash
            // alike.
            return m_value.GetHashCode();
        }

        //
        // Equality Operators
        //

        /// <summary>
        /// Returns true if the left hand parameter is equal to the right hand parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OcaTimeNTP lhs, OcaTimeNTP rhs)
        {
            return (lhs.m_value == rhs.m_value);
        }

        /// <summary>
        /// Returns true if the left hand parameter is not equal to the right hand parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaTimeNTP lhs, OcaTimeNTP rhs)
        {
            return (lhs.m_value != rhs.m_value);
        }

        //
        // Comparison Operators
        //

        /// <summary>
        /// Returns true if the left hand parameter is less than the right hand parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <(OcaTimeNTP lhs, OcaTimeNTP rhs)
        {
            return lhs.m_value < rhs.m_value;
        }

        /// <summary>
        /// Returns true if the left hand parameter is less than or equal to the right hand parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <=(OcaTimeNTP lhs, OcaTimeNTP rhs)
        {
            return lhs.m_value <= rhs.m_value;
        }

        /// <summary>
        /// Returns true if the left hand parameter is greater than the right hand parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >(OcaTimeNTP lhs, OcaTimeNTP rhs)
        {
            return lhs.m_value > rhs.m_value;
        }

        /// <summary>
        /// Returns true if the left hand parameter is greater than or equal to the right hand parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >=(OcaTimeNTP lhs, OcaTimeNTP rhs)
        {
            return lhs.m_value >= rhs.m_value;
        }

        //
        // DATA
        //

        private OcaUint64 m_value;
    }
}
