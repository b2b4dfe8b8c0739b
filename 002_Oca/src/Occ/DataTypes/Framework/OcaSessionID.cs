/*
 * Represents a session ID as a 16-bit value held in a struct, with 0 as Invalid and 1 as Local.
 * Parsing, formatting, hashing and equality all delegate to the wrapped OcaUint16, and ushort
 * converts in both directions.
 */
namespace Oca.Occ.DataTypes.Framework {
	using global::System;
	using global::System.Diagnostics;
	using global::System.Globalization;
	using global::System.IO;
	using global::System.Runtime.CompilerServices;
	using global::System.Runtime.ExceptionServices;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.Serialization;
	using global::System.Security;
	using global::System.Security.Permissions;
	using global::System.Text;
	using global::System.Threading;

	 

	/// <summary>
	/// The debugger shows the raw number held inside the OcaUint16 field.
	/// </summary>
	[DebuggerDisplay("{m_value.m_value}")]
	[Serializable]
	public struct OcaSessionID : IFormattable, IEquatable<OcaSessionID> {

		/// <summary>
		/// A fresh value is built on each read: Invalid is 0 and Local is 1.
		/// </summary>
		public static OcaSessionID Invalid {

			get {

				OcaSessionID retVal = new OcaSessionID(0);

				return retVal;}}

		public static OcaSessionID Local {

			get {

				OcaSessionID retVal = new OcaSessionID(1);

				return retVal;}}

		/// <summary>
		/// Every ushort is accepted, because no range check is made.
		/// </summary>
		public static explicit operator OcaSessionID(ushort value) {

			OcaSessionID retVal = new OcaSessionID(value);

			return retVal;}

		public static implicit operator ushort(OcaSessionID value) {

			return (ushort)value.m_value;}

		public static OcaSessionID Parse(string s, IFormatProvider formatProvider) {

			OcaSessionID retVal;

			OcaUint16 value = OcaUint16.Parse(s, formatProvider);

			retVal.m_value = value;

			return retVal;}

		/// <summary>
		/// result is assigned even when parsing fails, so callers must check the return value
		/// before using it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TryParse(string s, IFormatProvider formatProvider, out OcaSessionID result) {

			OcaUint16 value;

			bool retVal;

			OcaUint16 value0 = (OcaUint16)(ushort)0;

			retVal = OcaUint16.TryParse(s, formatProvider, out value0);

			value = value0;

			OcaSessionID value2;

			value2.m_value = value;

			result = value2;

			return retVal;}

		public override string ToString() {

			return m_value.ToString();}

		public string ToString(IFormatProvider formatProvider) {

			return m_value.ToString(formatProvider);}

		public string ToString(string format, IFormatProvider formatProvider) {

			return m_value.ToString(format, formatProvider);}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OcaSessionID other) {

			return m_value.Equals(other.m_value);}

		public override int GetHashCode() {

			return m_value.GetHashCode();}

		/// <summary>
		/// Compares only the wrapped values, so (OcaSessionID)1 == Local is true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(OcaSessionID lhs, OcaSessionID rhs) {

			return lhs.m_value == rhs.m_value;}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(OcaSessionID lhs, OcaSessionID rhs) {

			return lhs.m_value != rhs.m_value;}

		/// <summary>
		/// These constructors are private, so outside code gets values through the properties, the
		/// ushort cast or parsing.
		/// </summary>
		OcaSessionID(OcaUint16 value) {

			m_value = value;}

		OcaSessionID(ushort value) {

			OcaUint16 value0 = (OcaUint16)value;

			m_value = value0;}

		/// <summary>
		/// This is the sole field and carries the whole identity of the value.
		/// </summary>
		OcaUint16 m_value;}}
