/*
 * Wraps a native OcaPropertyID, built from two 16-bit values, in a 16-byte block of unmanaged
 * memory reached through m_native. The constructors allocate the block and construct in place,
 * freeing it if construction throws. The getters, equality and serialization pass m_native to
 * NativeMethods and then call GC.KeepAlive. Dispose calls cleanup, which destructs the object,
 * frees the block and clears the pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.Framework {
	[Serializable]
	public sealed partial class OcaPropertyID : ISerializable, IEquatable<OcaPropertyID> {
		/// <summary>
		/// Owned pointer. The size 16 passed to New must match the size passed to Delete in the
		/// constructors and in cleanup.
		/// </summary>
		[SecurityCritical]
		private unsafe global::OcaPropertyID* m_native;

		unsafe public OcaPropertyID(OcaPropertyID source) {
			m_native = null;
			if (source == null)
				throw new ArgumentNullException("source");
			var memory = (global::OcaPropertyID*)NativeMethods.New(16ul);
			var constructed = false;
			try {
				m_native = (null != memory) ? NativeMethods.OcaPropertyID_Construct(memory, source.m_native) : null;
				constructed = true;
			} finally {
				if (!constructed)
					NativeMethods.Delete(memory, 16ul);
			}
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Neither argument is null-checked; both are converted to ushort and passed by value.
		/// </summary>
		unsafe public OcaPropertyID(OcaUint16 defLevel,OcaUint16 propertyIndex) {
			m_native = null;
			var memory = (global::OcaPropertyID*)NativeMethods.New(16ul);
			var constructed = false;
			try {
				// If New returns a null block, m_native stays null and no exception is thrown.
				m_native = (null != memory) ? NativeMethods.OcaPropertyID_Construct(memory, (ushort)defLevel, (ushort)propertyIndex) : null;
				constructed = true;
			} finally {
				if (!constructed)
					NativeMethods.Delete(memory, 16ul);
			}
			GC.KeepAlive(this);
		}

		[SpecialName]
		unsafe internal global::OcaPropertyID* op_Implicit() {
			return m_native;
		}

		unsafe public static explicit operator OcaPropertyID(void* value) {
			return new OcaPropertyID((global::OcaPropertyID*)value);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool operator ==(OcaPropertyID lhs, OcaPropertyID rhs) {
			bool ret = false;
			// Two nulls are equal and exactly one null is unequal; only two non-null wrappers are
			// compared natively.
			if (null != (object)lhs) {
				if (null != (object)rhs)
					ret = NativeMethods.OcaPropertyID_Equals(lhs.m_native, rhs.m_native);
			} else
				ret = (null == (object)rhs);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(OcaPropertyID lhs, OcaPropertyID rhs) {
			return !(lhs == rhs);
		}

		unsafe public OcaUint16 DefLevel {
			get {
				var ret = (OcaUint16)NativeMethods.OcaPropertyID_GetDefLevel(m_native);
				GC.KeepAlive(this);
				return ret;
			}
		}

		unsafe public OcaUint16 PropertyIndex {
			get {
				var ret = (OcaUint16)NativeMethods.OcaPropertyID_GetPropertyIndex(m_native);
				GC.KeepAlive(this);
				return ret;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		override sealed public bool Equals(Object obj) {
			var that = obj as OcaPropertyID;
			// Any obj that is not an OcaPropertyID becomes null and yields false.
			return Equals(that);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OcaPropertyID other) {
			var x = (null != (object)other);
			if(x)
				x = (this == other);
			return x;
		}

		override sealed public int GetHashCode() {
			// XOR of the two field hash codes, each read through a native getter.
			var ret = DefLevel.GetHashCode() ^ PropertyIndex.GetHashCode();
			GC.KeepAlive(this);
			return ret;
		}

		[SecurityCritical]
		public unsafe void GetObjectData(SerializationInfo info,StreamingContext context) {
			if (null == info)
				throw new ArgumentNullException("info");
			using (var writer = new SerializationWriter()) {
				// The native object writes itself into the writer's buffer, which is stored as one
				// byte array under the key byteStream.
				NativeMethods.OcaPropertyID_Serialize(m_native, SerializationWriter.Destination, writer.Writer);
				info.AddValue("byteStream", writer.GetBuffer());
			}
			GC.KeepAlive(this);
		}

		unsafe private void cleanup() {
			var that = m_native;
			if(null != that) {
				NativeMethods.OcaPropertyID_Destruct(that);
				NativeMethods.Delete(that, 16ul);
			}
			// Setting the pointer to null makes a repeated cleanup do nothing.
			m_native = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			cleanup();
		}
	}
}
