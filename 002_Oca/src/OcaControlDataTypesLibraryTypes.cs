/*
 * Wraps a bool and a float in small serializable structs so each can be carried as its own type
 * while still converting easily to and from the built-in value. Going into a wrapper takes an
 * explicit cast, and coming back out is implicit, so a wrapper can be passed anywhere a bool or
 * float is expected. Parsing, formatting, equality and hashing all hand off to the wrapped
 * built-in type. OcaFloat32 also offers comparison and arithmetic in two forms: methods that
 * change the value in place, and operators that return a new value.
 */
namespace Oca
{
    namespace Occ
    {
        namespace DataTypes
        {
            [System.Serializable]
            [System.Diagnostics.DebuggerDisplay("{m_value}")]
            public struct OcaBoolean : System.IFormattable, System.IEquatable<OcaBoolean>
            {
                /// <summary>
                /// The cast must be written out, as in (OcaBoolean)true, while the reverse
                /// conversion below happens on its own.
                /// </summary>
                public static explicit operator OcaBoolean(bool value)
                {
                    OcaBoolean result = new OcaBoolean(value);
                    return result;
                }

                public static implicit operator bool(OcaBoolean value)
                {
                    return value.m_value;
                }

                /// <summary>
                /// bool.Parse accepts "True" or "False" in any case, with surrounding whitespace.
                /// Any other text throws FormatException and null throws ArgumentNullException.
                /// </summary>
                public static OcaBoolean Parse(string s)
                {
                    OcaBoolean result;
                    result.m_value = bool.Parse(s);
                    return result;
                }

                /// <summary>
                /// Never throws. For null or text it does not recognise, it returns false and
                /// result holds false.
                /// </summary>
                public static bool TryParse(string s, out OcaBoolean result)
                {
                    bool success;
                    bool value;
                    success = bool.TryParse(s, out value);

                    // Setting the only field is enough to fully assign the struct, so no
                    // constructor call is needed.
                    OcaBoolean resultValue;
                    resultValue.m_value = value;
                    result = resultValue;

                    return success;
                }

                public override string ToString()
                {
                    return m_value.ToString();
                }

                public string ToString(System.IFormatProvider formatProvider)
                {
                    return m_value.ToString(formatProvider);
                }

                /// <summary>
                /// bool has no format strings, so format is not used and only the provider is
                /// passed on.
                /// </summary>
                public string ToString(string format, System.IFormatProvider formatProvider)
                {
                    return m_value.ToString(formatProvider);
                }

                public bool Equals(OcaBoolean other)
                {
                    return m_value.Equals(other.m_value);
                }

                /// <summary>
                /// Uses the bool's hash, so two wrappers that compare equal also hash the same.
                /// </summary>
                public override int GetHashCode()
                {
                    return m_value.GetHashCode();
                }

                public static bool operator ==(OcaBoolean lhs, OcaBoolean rhs)
                {
                    return lhs.m_value == rhs.m_value;
                }

                public static bool operator !=(OcaBoolean lhs, OcaBoolean rhs)
                {
                    return lhs.m_value != rhs.m_value;
                }

                private OcaBoolean(bool value)
                {
                    m_value = value;
                }

                /// <summary>
                /// A default(OcaBoolean) holds false.
                /// </summary>
                private bool m_value;
            }

            [System.Serializable]
            [System.Diagnostics.DebuggerDisplay("{m_value}")]
            public struct OcaFloat32 : System.IFormattable, System.IComparable<OcaFloat32>, System.IEquatable<OcaFloat32>
            {
                public static explicit operator OcaFloat32(float value)
                {
                    OcaFloat32 result = new OcaFloat32(value);
                    return result;
                }

                public static implicit operator float(OcaFloat32 value)
                {
                    return value.m_value;
                }

                /// <summary>
                /// NumberStyles.Float allows surrounding whitespace, a leading sign, a decimal
                /// point and an exponent, but not thousands separators. For example, "1.5e3" with
                /// the invariant culture gives 1500. A null provider means the current culture is
                /// used.
                /// </summary>
                public static OcaFloat32 Parse(string s, System.IFormatProvider formatProvider)
                {
                    OcaFloat32 result;

                    float value = float.Parse(
                        s, System.Globalization.NumberStyles.Float, formatProvider);
                    result.m_value = value;

                    return result;
                }

                /// <summary>
                /// On failure float.TryParse leaves value at 0, so result holds 0 and the method
                /// returns false.
                /// </summary>
                public static bool TryParse(string s, System.IFormatProvider formatProvider, out OcaFloat32 result)
                {
                    bool success;
                    float value;
                    success = float.TryParse(
                        s, System.Globalization.NumberStyles.Float, formatProvider, out value);

                    OcaFloat32 resultValue;
                    resultValue.m_value = value;
                    result = resultValue;

                    return success;
                }

                public bool IsNaN
                {
                    get
                    {
                        return float.IsNaN(m_value);
                    }
                }

                public bool IsInfinity
                {
                    get
                    {
                        return float.IsInfinity(m_value);
                    }
                }

                public bool IsPositiveInfinity
                {
                    get
                    {
                        return float.IsPositiveInfinity(m_value);
                    }
                }

                public bool IsNegativeInfinity
                {
                    get
                    {
                        return float.IsNegativeInfinity(m_value);
                    }
                }

                /// <summary>
                /// Changes this instance in place. When called on a struct held in a readonly
                /// field, or on a value returned from a property, only a copy changes, and the
                /// original keeps its old value.
                /// </summary>
                public void Add(OcaFloat32 value)
                {
                    float rhs = value.m_value;
                    m_value += rhs;
                }

                public void Subtract(OcaFloat32 value)
                {
                    float rhs = value.m_value;
                    m_value -= rhs;
                }

                public void Multiply(OcaFloat32 value)
                {
                    float rhs = value.m_value;
                    m_value *= rhs;
                }

                /// <summary>
                /// Follows float rules and does not throw on a zero divisor. For example, 1 / 0
                /// gives positive infinity and 0 / 0 gives NaN, which IsInfinity and IsNaN can then
                /// detect.
                /// </summary>
                public void Divide(OcaFloat32 value)
                {
                    float rhs = value.m_value;
                    m_value /= rhs;
                }

                public override string ToString()
                {
                    return m_value.ToString();
                }

                public string ToString(System.IFormatProvider formatProvider)
                {
                    return m_value.ToString(formatProvider);
                }

                public string ToString(
                    string format, System.IFormatProvider formatProvider)
                {
                    return m_value.ToString(format, formatProvider);
                }

                /// <summary>
                /// float.CompareTo sorts NaN below every other value and treats two NaNs as equal,
                /// so sorting is well defined even though the &lt; and &gt; operators return false
                /// whenever NaN is involved.
                /// </summary>
                public int CompareTo(OcaFloat32 other)
                {
                    return m_value.CompareTo(other.m_value);
                }

                /// <summary>
                /// float.Equals counts NaN as equal to NaN, unlike the == operator. This keeps
                /// equality and hashing consistent when values are used as dictionary keys.
                /// </summary>
                public bool Equals(OcaFloat32 other)
                {
                    return m_value.Equals(other.m_value);
                }

                public override int GetHashCode()
                {
                    return m_value.GetHashCode();
                }

                /// <summary>
                /// Uses plain IEEE comparison, so NaN == NaN is false, while 0.0 == -0.0 is true.
                /// </summary>
                public static bool operator ==(OcaFloat32 lhs, OcaFloat32 rhs)
                {
                    return lhs.m_value == rhs.m_value;
                }

                public static bool operator !=(OcaFloat32 lhs, OcaFloat32 rhs)
                {
                    return lhs.m_value != rhs.m_value;
                }

                public static bool operator <(OcaFloat32 lhs, OcaFloat32 rhs)
                {
                    return lhs.m_value < rhs.m_value;
                }

                public static bool operator <=(OcaFloat32 lhs, OcaFloat32 rhs)
                {
                    return lhs.m_value <= rhs.m_value;
                }

                public static bool operator >(OcaFloat32 lhs, OcaFloat32 rhs)
                {
                    return lhs.m_value > rhs.m_value;
                }

                public static bool operator >=(OcaFloat32 lhs, OcaFloat32 rhs)
                {
                    return lhs.m_value >= rhs.m_value;
                }

                /// <summary>
                /// Unlike Add and the other in-place methods, these operators leave both operands
                /// unchanged and return a new wrapper.
                /// </summary>
                public static OcaFloat32 operator +(OcaFloat32 lhs, OcaFloat32 rhs)
                {
                    OcaFloat32 result;
                    result.m_value = lhs.m_value + rhs.m_value;
                    return result;
                }

                public static OcaFloat32 operator -(OcaFloat32 lhs, OcaFloat32 rhs)
                {
                    OcaFloat32 result;
                    result.m_value = lhs.m_value - rhs.m_value;
                    return result;
                }

                public static OcaFloat32 operator *(OcaFloat32 lhs, OcaFloat32 rhs)
                {
                    OcaFloat32 result;
                    result.m_value = lhs.m_value * rhs.m_value;
                    return result;
                }

                public static OcaFloat32 operator /(OcaFloat32 lhs, OcaFloat32 rhs)
                {
                    OcaFloat32 result;
                    result.m_value = lhs.m_value / rhs.m_value;
                    return result;
                }

                private OcaFloat32(float value)
                {
                    m_value = value;
                }

                /// <summary>
                /// A default(OcaFloat32) holds 0.
                /// </summary>
                private float m_value;
            }
        }
    }
}
