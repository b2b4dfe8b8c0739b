/*
 * Wraps an organization ID as a fixed-length blob that also owns one 16-byte native object reached
 * through m_native. The copy constructor builds a new native object from the source's. Equality is
 * decided by passing both native pointers to Module1.dof. Hash codes come from the base class,
 * which hashes the blob bytes. DestroyNative, called from Dispose, releases the native object.
 */
namespace Oca.Occ.DataTypes.Framework {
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
	public sealed partial class OcaOrganizationID : OcaBlobFixedLen, IEquatable<OcaOrganizationID> {

		/// <summary>
		/// Owned native object; it is null after DestroyNative, or when allocation returned null.
		/// </summary>
		[SecurityCritical]
		unsafe global::OcaOrganizationID* m_native;

		/// <summary>
		/// The bytes are converted to OcaUint8 by ByteArrayCasts.CastArray before they reach the
		/// chained overload.
		/// </summary>
		public OcaOrganizationID(params byte[] value)
			: this(ByteArrayCasts.CastArray(value)) {

			GC.KeepAlive(this);}

		public unsafe OcaOrganizationID(OcaOrganizationID source)
			: base(source) {

			m_native = null;

			if (null == (object)source) {

				throw new ArgumentNullException("source");}

			// Allocates the 16-byte block that will hold this instance's native copy.
			global::OcaOrganizationID* list0 = (global::OcaOrganizationID*) Module1.@new(16);

			// Stays false if Module1.fka throws, so the finally block frees the block instead of
			// leaking it; once it is set, ownership of the result passes to m_native.
			bool moveElisionOk = false;

			global::OcaOrganizationID* value;

			try {

				if (null != list0) {

					value = Module1.fka(list0, source.m_native);}

				else {

					value = null;}

				moveElisionOk = true;}

			finally {

				if (!moveElisionOk) {

					Module1.delete(list0, 16);}}

			m_native = value;

			// Keeps both objects reachable until the native work is finished.
			GC.KeepAlive(source);

			GC.KeepAlive(this);}

		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool Equals(object obj) {

			// An object of any other type becomes null here, which makes the result false.
			OcaOrganizationID other = obj as OcaOrganizationID;

			return Equals(other);}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OcaOrganizationID other) {

			int value0;

			if (null == (object)other) {

				value0 = 0;}

			else {

				value0 = 1;}

			bool retVal = (byte)value0 != 0;

			if (retVal) {

				retVal = this == other;}

			return retVal;}

		public sealed override int GetHashCode() {

			return base.GetHashCode();}

		[SpecialName]
		internal unsafe global::OcaOrganizationID* op_Implicit() {

			return m_native;}

		public static unsafe explicit operator OcaOrganizationID(void* value) {

			return new OcaOrganizationID((global::OcaOrganizationID*)value);}

		/// <summary>
		/// Two nulls are equal and exactly one null is unequal; otherwise Module1.dof compares the
		/// two native objects and decides.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator ==(OcaOrganizationID lhs, OcaOrganizationID rhs) {

			bool retVal = false;

			if (null != (object)lhs) {

				if (null != (object)rhs) {

					retVal = Module1.dof((global::NativeOrganizationId*)lhs.m_native, (global::NativeOrganizationId*)rhs.m_native);}}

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
		public static bool operator !=(OcaOrganizationID lhs, OcaOrganizationID rhs) {

			return (byte)(!(lhs == rhs) ? 1 : 0) != 0;}

		unsafe void DestroyNative() {

			global::OcaOrganizationID* value;

			value = m_native;

			// Module1.fkb runs before the 16-byte block is freed; setting m_native to null
			// afterwards makes a second call do nothing.
			if (null != value) {

				Module1.fkb(value);

				Module1.delete(value, 16);}

			m_native = null;}

		/// <summary>
		/// Accepts only exactly three elements; any other count throws ArgumentException naming
		/// value.
		/// </summary>
		static void CheckConstructorArguments(params OcaUint8[] value) {

		int value0;

			value0 = 3;

			if (value.Length != value0) {

				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The length of the array should be exactly {0}.", (ushort)3), "value");}}

		/// <summary>
		/// Releases the native object whatever the flag is; later calls find m_native null and do
		/// nothing.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) {

			DestroyNative();}
	}
}
