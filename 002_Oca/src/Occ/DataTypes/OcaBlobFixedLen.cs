/*
 * Holds a fixed-length blob: a declared length plus a private array of OcaUint8 elements. The
 * public constructors copy the caller's array, and the element-taking one rejects any array whose
 * size differs from the length. GetValue returns a fresh copy on each call, and equality, hashing
 * and serialization all read through it. Serialization writes and reads the keys "length" and
 * "value".
 */
namespace Oca.Occ.DataTypes {
	using global::System;
	using global::System.Diagnostics;
	using global::System.Globalization;
	using global::System.IO;
	using global::System.Linq;
	using global::System.Runtime.CompilerServices;
	using global::System.Runtime.ExceptionServices;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.Serialization;
	using global::System.Security;
	using global::System.Security.Permissions;
	using global::System.Text;
	using global::System.Threading;
	using global::vc.cppcli.attributes.ap;

	[Serializable]
	public class OcaBlobFixedLen : ISerializable, IEquatable<OcaBlobFixedLen> {

		public OcaUint16 Length {

			get {

				return m_length;}}

		/// <summary>
		/// Restores both fields from the "length" and "value" entries that GetObjectData writes.
		/// </summary>
		protected OcaBlobFixedLen(SerializationInfo info, StreamingContext context) {

			OcaUint16 value = (OcaUint16)(ushort)0;

			m_length = value;

			m_value = null;

			if (null == info) {

				throw new ArgumentNullException("info");}

			ref OcaUint16 length = ref m_length;

			m_length = (OcaUint16)info.GetValue("length", typeof(OcaUint16));

			m_value = (OcaUint8[])info.GetValue("value", typeof(OcaUint8[]));}

		/// <summary>
		/// The bytes are converted to OcaUint8 and then pass the same length check as the element
		/// overload.
		/// </summary>
		public OcaBlobFixedLen(OcaUint16 length, params byte[] value)
			: this(length, global::Oca.Occ.DataTypes.Helpers.ByteArrayCasts.CastArray(value)) {
		}

		/// <summary>
		/// Copies the elements into a new array, so the two instances never share storage.
		/// </summary>
		public OcaBlobFixedLen(OcaBlobFixedLen source) {

			ref OcaUint16 length = ref m_length;

			length = source.m_length;

			m_value = null;

			if (null == source) {

				throw new ArgumentNullException("source");}

			OcaUint8[] value = source.m_value;

			OcaUint8[] value0;

			m_value = value0 = new OcaUint8[value.Length];

			value = source.m_value;

			Array.Copy(value, value0, value.Length);}

		public OcaBlobFixedLen(OcaUint16 length, params OcaUint8[] value) {

			m_length = length;

			m_value = null;

			if (null == value) {

				throw new ArgumentNullException("value");}

			// Example: a length of 3 with four elements throws ArgumentOutOfRangeException before
			// anything is copied.
			CheckConstructorArguments(length, value);

			OcaUint8[] value0 = new OcaUint8[value.Length];

			m_value = value0;

			Array.Copy(value, value0, value.Length);}

		public OcaUint8[] GetValue() {

			// Copies exactly m_length elements; for a length-2 blob holding {7, 9}, each call
			// returns a new {7, 9}.
			OcaUint8[] retVal = new OcaUint8[(int)(ushort)m_length];

			OcaUint16 length = m_length;

			Array.Copy(m_value, retVal, (int)(ushort)length);

			return retVal;}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object obj) {

			// Objects of other types become null here and so compare unequal.
			OcaBlobFixedLen other = obj as OcaBlobFixedLen;

			return Equals(other);}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Equals(OcaBlobFixedLen other) {

			int value0;

			if (null == (object)other) {

				value0 = 0;}

			else {

				value0 = 1;}

			bool retVal = (byte)value0 != 0;

			if (retVal) {

				retVal = this == other;}

			return retVal;}

		/// <summary>
		/// XORs the hashes of at most the first ten elements. An empty blob hashes to 0, and blobs
		/// that differ only after the tenth element share a hash.
		/// </summary>
		public override int GetHashCode() {

			int retVal;

			OcaUint8[] value;

			int hc = 0;

			value = GetValue();

			retVal = 0;

			if (0 < Math.Min(10, value.Length)) {

				do {

					hc ^= value[retVal].GetHashCode();

					++retVal;}

				while (retVal < Math.Min(10, value.Length));}

			return hc;}

		public override string ToString() {

			// Reports only the length, for example "length: 3", and never the bytes.
			OcaUint16 length = m_length;

			string retVal = string.Format(CultureInfo.InvariantCulture, "length: {0}", length);

			GC.KeepAlive(this);

			return retVal;}

		[SecurityCritical]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {

			// Writes the same two keys that the serialization constructor reads back.
			if (null == info) {

				throw new ArgumentNullException("info");}

			OcaUint16 value = Length;

			info.AddValue("length", (object)value);

			info.AddValue("value", GetValue());}

		/// <summary>
		/// Two nulls are equal and one null is unequal. Two blobs are equal when their lengths
		/// match and their GetValue copies hold the same elements in the same order.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(OcaBlobFixedLen lhs, OcaBlobFixedLen rhs) {

			bool retVal = false;

			if (null != (object)lhs) {

				if (null != (object)rhs) {

		int value;

					OcaUint16 length1 = rhs.m_length;

					OcaUint16 length2 = lhs.m_length;

					if (length2.Equals(length1) && lhs.GetValue().SequenceEqual(rhs.GetValue())) {

						value = 1;}

					else {

						value = 0;}

					retVal = (byte)value != 0;}}

			else {

				bool value;

				if (null != (object)rhs) {

					value = retVal;}

				else {

					value = true;}

				retVal = value;}

			return retVal;}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(OcaBlobFixedLen lhs, OcaBlobFixedLen rhs) {

			return (byte)(!(lhs == rhs) ? 1 : 0) != 0;}

		/// <summary>
		/// Rejects any array whose size differs from length, and reports the expected size in the
		/// message.
		/// </summary>
		static void CheckConstructorArguments(OcaUint16 length, params OcaUint8[] value) {

		int value0;

			value0 = (ushort)length;

			if (value.Length != value0) {

				throw new ArgumentOutOfRangeException("value", string.Format(CultureInfo.InvariantCulture, "The length of the array should be exactly {0}", length));}}

		OcaUint16 m_length;

		OcaUint8[] m_value;}}
