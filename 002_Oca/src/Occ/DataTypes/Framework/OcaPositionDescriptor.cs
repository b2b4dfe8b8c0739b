/*
 * Wraps a 40-byte native position descriptor that holds a coordinate system, field flags and six
 * float values. The copy constructor allocates raw memory and has native code copy the source into
 * it. The getters, GetValues, the comparison operators and GetObjectData all pass m_native to
 * native functions. Equals, CompareTo and GetHashCode are built on top of those members. After
 * each native call the wrapper calls GC.KeepAlive on the objects involved, so they stay reachable
 * until native code has finished with their pointers.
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
	public sealed partial class OcaPositionDescriptor : ISerializable, IComparable<OcaPositionDescriptor>, IEquatable<OcaPositionDescriptor> {

		/// <summary>
		/// Owned 40-byte native descriptor; it is freed only in DestroyNative.
		/// </summary>
		[SecurityCritical]
		unsafe global::OcaPositionDescriptor* m_native;

		/// <summary>
		/// Converts the plain float array with FloatArrayCasts.CastArray, then hands it to the
		/// constructor that takes OcaFloat32 values.
		/// </summary>
		public OcaPositionDescriptor(OcaPositionCoordinateSystem coordinateSystem, OcaPositionDescriptorFieldFlags fieldFlags, params float[] values)
			: this(coordinateSystem, fieldFlags, FloatArrayCasts.CastArray(values)) {

			GC.KeepAlive(this);}

		/// <summary>
		/// Deep-copies the native descriptor; the allocation is freed if the copy throws before it
		/// is stored.
		/// </summary>
		public unsafe OcaPositionDescriptor(OcaPositionDescriptor source) {

			// Cleared before the null check, so a null source throws with nothing allocated.
			m_native = null;

			if (null == (object)source) {

				throw new ArgumentNullException("source");}

			// This size of 40 must match both delete calls, the one in the finally block and the
			// one in DestroyNative.
			global::OcaPositionDescriptor* list0 = (global::OcaPositionDescriptor*) Module1.@new(40);

			bool moveElisionOk = false;

			global::OcaPositionDescriptor* value;

			try {

				// If the allocation returns null, value is null and m_native stays null instead of
				// throwing.
				if (null != list0) {

					value = Module1.fkc(list0, source.m_native);}

				else {

					value = null;}

				// Set only after fkc returns. If fkc throws, the finally block frees the raw block
				// so it does not leak.
				moveElisionOk = true;}

			finally {

				if (!moveElisionOk) {

					Module1.delete(list0, 40);}}

			m_native = value;

			// Keeps source reachable until fkc has finished reading its native pointer.
			GC.KeepAlive(source);

			GC.KeepAlive(this);}

		public unsafe OcaPositionCoordinateSystem CoordinateSystem {

			get {

			OcaPositionCoordinateSystem retVal;

				retVal = Module1.gbb(m_native);

				GC.KeepAlive(this);

				return retVal;}}

		public unsafe OcaPositionDescriptorFieldFlags FieldFlags {

			get {

			OcaPositionDescriptorFieldFlags retVal;

				retVal = Module1.gbc(m_native);

				GC.KeepAlive(this);

				return retVal;}}

		/// <summary>
		/// Always copies six values out of native memory, matching the six-element rule in
		/// CheckConstructorArguments.
		/// </summary>
		public unsafe OcaFloat32[] GetValues() {

		OcaFloat32[] retVal;

			// Returns a managed copy, so changing the array does not touch the native values.
			retVal = FloatArrayCasts.Copy(Module1.gbd(m_native), 6);

			GC.KeepAlive(this);

			return retVal;}

		/// <summary>
		/// A null other sorts before this instance (returns 1); otherwise -1, 0 or 1 follow the
		/// native less-than and greater-than tests.
		/// </summary>
		public int CompareTo(OcaPositionDescriptor other) {

			int retVal = 1;

			if (null != (object)other) {

				retVal = 0;

				if (this < other) {

					retVal = -1;}

				else {

		int value;

					// When neither less-than nor greater-than holds, the descriptors compare equal
					// and retVal stays 0.
					if (!(this > other)) {

						value = retVal;}

					else {

						value = 1;}

					retVal = value;}}

			return retVal;}

		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool Equals(object obj) {

			OcaPositionDescriptor other = obj as OcaPositionDescriptor;

			return Equals(other);}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OcaPositionDescriptor other) {

			int value0;

			if (null == (object)other) {

				value0 = 0;}

			else {

				value0 = 1;}

			// A null other gives false here and never reaches the == operator.
			bool retVal = (byte)value0 != 0;

			if (retVal) {

				// Defers to ==, so equality is decided by the native gbe comparison.
				retVal = this == other;}

			return retVal;}

		/// <summary>
		/// Mixes the field flags, the coordinate system and up to ten of the six values; since
		/// there are only six, every value counts.
		/// </summary>
		public sealed override int GetHashCode() {

		int value;

		OcaFloat32[] value0;

			// The seed is the flags hash XORed with the coordinate system hash. Because XOR
			// cancels pairs, two equal values in the array contribute nothing together.
			int hc = ((OcaPositionDescriptorFieldFlags)FieldFlags).GetHashCode() ^ ((OcaPositionCoordinateSystem)CoordinateSystem).GetHashCode();

			value0 = GetValues();

			value = 0;

			// With six values, Math.Min(10, 6) is 6, so the loop runs six times. An empty array
			// would skip it.
			if (0 < Math.Min(10, value0.Length)) {

				do {

					hc ^= value0[value].GetHashCode();

					++value;}

				while (value < Math.Min(10, value0.Length));}

			GC.KeepAlive(this);

			return hc;}

		/// <summary>
		/// Stores the natively serialized bytes under a single "byteStream" entry instead of
		/// separate fields.
		/// </summary>
		[SecurityCritical]
		public unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {

			if (null == info) {

				throw new ArgumentNullException("info");}

			SerializationWriter value = new SerializationWriter();

			try {

				// gbk writes the native encoding into the writer, and GetBuffer then reads that
				// encoding back out.
				Module1.gbk(m_native, SerializationWriter.Destination, value.Writer);

				info.AddValue("byteStream", value.GetBuffer());}

			finally {

				// Runs even if gbk throws, so the writer is always disposed.
				if (null != value) {

					((IDisposable)value).Dispose();}}

			GC.KeepAlive(this);}

		[SpecialName]
		internal unsafe global::OcaPositionDescriptor* op_Implicit() {

			return m_native;}

		public static unsafe explicit operator OcaPositionDescriptor(void* value) {

			return new OcaPositionDescriptor((global::OcaPositionDescriptor*)value);}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator ==(OcaPositionDescriptor lhs, OcaPositionDescriptor rhs) {

			bool retVal = false;

			if (null != (object)lhs) {

				// Two nulls give true and exactly one null gives false. Only two non-null
				// descriptors reach the native gbe.
				if (null != (object)rhs) {

					retVal = Module1.gbe(lhs.m_native, rhs.m_native);}}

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
		public static bool operator !=(OcaPositionDescriptor lhs, OcaPositionDescriptor rhs) {

			// Negates ==, so two null operands give false.
			return (byte)(!(lhs == rhs) ? 1 : 0) != 0;}

		/// <summary>
		/// Ordering operators throw on null operands, unlike == and !=, which accept null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator <(OcaPositionDescriptor lhs, OcaPositionDescriptor rhs) {

		bool retVal;

			if (null == (object)lhs) {

				throw new ArgumentNullException("lhs");}

			if (null == (object)rhs) {

				throw new ArgumentNullException("rhs");}

			// The null checks come first because the native call dereferences both m_native
			// pointers.
			retVal = Module1.gbf(lhs.m_native, rhs.m_native);

			GC.KeepAlive(lhs);

			GC.KeepAlive(rhs);

			return retVal;}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator <=(OcaPositionDescriptor lhs, OcaPositionDescriptor rhs) {

		bool retVal;

			if (null == (object)lhs) {

				throw new ArgumentNullException("lhs");}

			if (null == (object)rhs) {

				throw new ArgumentNullException("rhs");}

			retVal = Module1.gbg(lhs.m_native, rhs.m_native);

			GC.KeepAlive(lhs);

			GC.KeepAlive(rhs);

			return retVal;}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator >(OcaPositionDescriptor lhs, OcaPositionDescriptor rhs) {

		bool retVal;

			if (null == (object)lhs) {

				throw new ArgumentNullException("lhs");}

			if (null == (object)rhs) {

				throw new ArgumentNullException("rhs");}

			retVal = Module1.gbh(lhs.m_native, rhs.m_native);

			GC.KeepAlive(lhs);

			GC.KeepAlive(rhs);

			return retVal;}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator >=(OcaPositionDescriptor lhs, OcaPositionDescriptor rhs) {

		bool retVal;

			if (null == (object)lhs) {

				throw new ArgumentNullException("lhs");}

			if (null == (object)rhs) {

				throw new ArgumentNullException("rhs");}

			retVal = Module1.gbi(lhs.m_native, rhs.m_native);

			GC.KeepAlive(lhs);

			GC.KeepAlive(rhs);

			return retVal;}

		unsafe void DestroyNative() {

			global::OcaPositionDescriptor* value;

			value = m_native;

			if (null != value) {

				// Runs the native destructor first, then frees the 40 bytes allocated in the copy
				// constructor.
				Module1.fkd(value);

				Module1.delete(value, 40);}

			// Clearing the field makes a second call do nothing.
			m_native = null;}

		/// <summary>
		/// A position descriptor needs exactly six floats whatever the coordinate system or flags.
		/// </summary>
		static void CheckConstructorArguments(OcaPositionCoordinateSystem coordinateSystem, OcaPositionDescriptorFieldFlags fieldFlags, params OcaFloat32[] values) {

			// For example, passing five values throws an ArgumentException that names "values".
			if (6 != values.Length) {

				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The length of the array should be exactly {0}.", 6), "values");}}

		/// <summary>
		/// Releases native memory only when the argument is false.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) {

			// Calls DestroyNative for either value of the argument. DestroyNative's null check
			// keeps a repeat call harmless.
			DestroyNative();}
	}
}
