/*
 * Wraps a 56-byte natively allocated model identifier in a managed class whose constructors,
 * properties, comparisons and serialization all forward to Module1 functions that take m_native.
 * An instance is built by copying another instance or from an OcaString or an OcaUint64. Reads
 * return the manufacturer and model codes either as fixed-length blobs or as 32-bit values, and
 * ToUint64 returns the whole identifier. Equality goes through Module1.fxt on the two native
 * pointers, while GetHashCode combines the two code blobs. A GC.KeepAlive follows each native call
 * so the owner stays reachable while its pointer is in use, and Dispose frees the block through
 * DestroyNative.
 */
namespace Oca.Occ.DataTypes.Management {
	using global::System;
	using global::System.Diagnostics;
	using global::System.Diagnostics.CodeAnalysis;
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
	using global::Oca.Occ.DataTypes.Helpers;

	[Serializable]
	public sealed partial class OcaModelGUID : ISerializable, IEquatable<OcaModelGUID> {

		/// <summary>
		/// Owned 56-byte native model identifier; it is freed only in DestroyNative.
		/// </summary>
		[SecurityCritical]
		unsafe global::OcaModelGUID* m_native;

		/// <summary>
		/// Every constructor follows the same pattern: allocate 56 bytes, construct natively, and
		/// free the block if construction throws.
		/// </summary>
		public unsafe OcaModelGUID(OcaModelGUID source) {

			m_native = null;

			if (null == (object)source) {

				throw new ArgumentNullException("source");}

			global::OcaModelGUID* list0 = (global::OcaModelGUID*) Module1.@new(56);

			bool moveElisionOk = false;

			global::OcaModelGUID* value;

			try {

				if (null != list0) {

					// Copies from the native object of source into the raw block; if the
					// allocation returned null, value becomes null and m_native stays null.
					value = Module1.fle(list0, source.m_native);}

				else {

					value = null;}

				// If the native call throws, control skips this line and the assignment to
				// m_native, so the field keeps its null.
				moveElisionOk = true;}

			finally {

				if (!moveElisionOk) {

					Module1.delete(list0, 56);}}

			m_native = value;

			// Without this, source could become unreachable while its native pointer is still
			// being read by the copy.
			GC.KeepAlive(source);

			GC.KeepAlive(this);}

		/// <summary>
		/// The null check comes before the native allocation, so a null string allocates nothing.
		/// </summary>
		public unsafe OcaModelGUID(OcaString guidString) {

			m_native = null;

			if (null == (object)guidString) {

				throw new ArgumentNullException("guidString");}

			// This overload has an empty body, so any non-null string goes on to the native
			// constructor.
			CheckConstructorArguments(guidString);

			global::OcaModelGUID* list0 = (global::OcaModelGUID*) Module1.@new(56);

			bool moveElisionOk = false;

			global::OcaModelGUID* value;

			try {

				if (null != list0) {

					// op_Implicit hands over the string's own native pointer, so guidString must
					// stay alive until this call returns.
					value = Module1.fle(list0, guidString.op_Implicit());}

				else {

					value = null;}

				moveElisionOk = true;}

			finally {

				if (!moveElisionOk) {

					Module1.delete(list0, 56);}}

			m_native = value;

			// Keeps guidString alive until the native constructor has finished reading its native
			// pointer.
			GC.KeepAlive(guidString);

			GC.KeepAlive(this);}

		public unsafe OcaModelGUID(OcaUint64 guid) {

			m_native = null;

			// The matching overload is empty, so every value is accepted before the cast to ulong
			// supplies the native argument.
			CheckConstructorArguments(guid);

			global::OcaModelGUID* list0 = (global::OcaModelGUID*) Module1.@new(56);

			bool moveElisionOk = false;

			global::OcaModelGUID* value;

			try {

				if (null != list0) {

					value = Module1.fle(list0, (ulong)guid);}

				else {

					value = null;}

				moveElisionOk = true;}

			finally {

				if (!moveElisionOk) {

					Module1.delete(list0, 56);}}

			m_native = value;

			GC.KeepAlive(this);}

		/// <summary>
		/// A new managed blob is built from native data on each read.
		/// </summary>
		public unsafe OcaBlobFixedLen MfrCode {

			get {

			OcaBlobFixedLen retVal;

				// MfrCodeConverter turns the result of Module1.fxp into the managed blob that is
				// returned.
				retVal = MfrCodeConverter.ConvertNativeToManaged(Module1.fxp(m_native));

				GC.KeepAlive(this);

				return retVal;}}

		public unsafe OcaBlobFixedLen ModelCode {

			get {

			OcaBlobFixedLen retVal;

				retVal = ModelCodeConverter.ConvertNativeToManaged(Module1.fxq(m_native));

				GC.KeepAlive(this);

				return retVal;}}

		public unsafe OcaUint32 MfrCodeAsUInt32 {

			get {

			OcaUint32 retVal;

				// The result of Module1.fxr is cast straight to OcaUint32, with no converter
				// involved.
				retVal = (OcaUint32)Module1.fxr(m_native);

				GC.KeepAlive(this);

				return retVal;}}

		public unsafe OcaUint32 ModelCodeAsUInt32 {

			get {

			OcaUint32 retVal;

				retVal = (OcaUint32)Module1.fxs(m_native);

				GC.KeepAlive(this);

				return retVal;}}

		public unsafe OcaUint64 ToUint64() {

		OcaUint64 retVal;

			retVal = (OcaUint64)Module1.fxv(m_native);

			GC.KeepAlive(this);

			return retVal;}

		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool Equals(object obj) {

			// The as cast yields null for any object that is not an OcaModelGUID, so such
			// arguments compare unequal.
			OcaModelGUID other = obj as OcaModelGUID;

			return Equals(other);}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OcaModelGUID other) {

			int value0;

			if (null == (object)other) {

				value0 = 0;}

			else {

				value0 = 1;}

			// retVal starts true only for a non-null other, and then == decides through the native
			// comparison.
			bool retVal = (byte)value0 != 0;

			if (retVal) {

				retVal = this == other;}

			return retVal;}

		/// <summary>
		/// The hash is built from both code blobs, which means two native-to-managed conversions on
		/// every call.
		/// </summary>
		public sealed override int GetHashCode() {

			// XOR is symmetric, so two identifiers whose manufacturer and model blobs are swapped
			// give the same hash.
			int retVal = MfrCode.GetHashCode() ^ ModelCode.GetHashCode();

			GC.KeepAlive(this);

			return retVal;}

		/// <summary>
		/// Serializes through the native writer into one "byteStream" entry.
		/// </summary>
		[SecurityCritical]
		public unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {

			if (null == info) {

				throw new ArgumentNullException("info");}

			SerializationWriter value = new SerializationWriter();

			try {

				// Module1.fxx writes the native object into the writer, and GetBuffer then
				// supplies the bytes stored under byteStream; the finally disposes the writer even
				// if writing throws.
				Module1.fxx(m_native, SerializationWriter.Destination, value.Writer);

				info.AddValue("byteStream", value.GetBuffer());}

			finally {

				if (null != value) {

					((IDisposable)value).Dispose();}}

			GC.KeepAlive(this);}

		[SpecialName]
		internal unsafe global::OcaModelGUID* op_Implicit() {

			// Ownership stays with this instance, so callers must keep it alive for as long as
			// they use the pointer.
			return m_native;}

		public static unsafe explicit operator OcaModelGUID(void* value) {

			return new OcaModelGUID((global::OcaModelGUID*)value);}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator ==(OcaModelGUID lhs, OcaModelGUID rhs) {

			// Two nulls give true, exactly one null gives false, and two instances are decided by
			// Module1.fxt.
			bool retVal = false;

			if (null != (object)lhs) {

				if (null != (object)rhs) {

					retVal = Module1.fxt(lhs.m_native, rhs.m_native);}}

			else {

				bool value;

				if (null != (object)rhs) {

					value = retVal;}

				else {

					value = true;}

				retVal = value;}

			GC.KeepAlive(lhs);

			GC.KeepAlive(rhs);

			return retVal;}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(OcaModelGUID lhs, OcaModelGUID rhs) {

			// Negates ==, so the same null rules apply.
			return (byte)(!(lhs == rhs) ? 1 : 0) != 0;}

		unsafe void DestroyNative() {

			global::OcaModelGUID* value;

			value = m_native;

			// Module1.flf runs on the object before its 56 bytes are returned; clearing m_native
			// afterwards makes a second call do nothing.
			if (null != value) {

				Module1.flf(value);

				Module1.delete(value, 56);}

			m_native = null;}

		static void CheckConstructorArguments(OcaString guidString) {
		}

		static void CheckConstructorArguments(OcaUint64 guid) {
		}

		/// <summary>
		/// The manufacturer code must be exactly three bytes and the model code exactly four bytes;
		/// a wrong mfrCode throws before modelCode is checked.
		/// </summary>
		static void CheckConstructorArguments(OcaBlobFixedLen mfrCode, OcaBlobFixedLen modelCode) {

			{OcaUint16 length;

			OcaUint16 length0 = mfrCode.Length;

			// The lengths are compared as ushort; for example, a 4-byte mfrCode fails here with
			// the message "Length should be 3".
			if (3 != (ushort)length0) {

				throw new ArgumentOutOfRangeException("mfrCode", string.Format(CultureInfo.InvariantCulture, "Length should be {0}", (ushort)3));}

			length = modelCode.Length;

			if (4 != (ushort)length) {

				throw new ArgumentOutOfRangeException("modelCode", string.Format(CultureInfo.InvariantCulture, "Length should be {0}", (ushort)4));}}}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) {

			// The flag is never read, so every call goes to DestroyNative, and repeat calls do
			// nothing.
			DestroyNative();}}
}
