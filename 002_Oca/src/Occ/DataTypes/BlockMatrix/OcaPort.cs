/*
 * Wraps one native OcaPort object that lives in a 64-byte block of unmanaged memory and is reached
 * only through m_native. The constructors allocate the block with NativeMethods.New and build the
 * object in place. The getters, equality, ordering and serialization each pass m_native to a
 * matching NativeMethods call. Each method that hands m_native to native code then calls
 * GC.KeepAlive, so the wrapper stays reachable until that call returns. Dispose runs cleanup,
 * which destructs the object, frees the block and clears the pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.BlockMatrix {
	[Serializable]
	public sealed partial class OcaPort : ISerializable, IComparable<OcaPort>, IEquatable<OcaPort> {
		/// <summary>
		/// Owned pointer to the native object. It is null if New returned null or after cleanup,
		/// and it is freed only in cleanup, with the same 64-byte size used to allocate it.
		/// </summary>
		[SecurityCritical]
		private unsafe global::OcaPort* m_native;

		unsafe public OcaPort(OcaPort source) {
			m_native = null;
			if (source == null)
				throw new ArgumentNullException("source");
			var memory = (global::OcaPort*)NativeMethods.New(64ul);
			// If construction throws, constructed stays false and the finally block frees the raw
			// block; on success, ownership passes to m_native.
			var constructed = false;
			try {
				m_native = (null != memory) ? NativeMethods.OcaPort_Construct(memory, source.m_native) : null;
				constructed = true;
			} finally {
				if (!constructed)
					NativeMethods.Delete(memory, 64ul);
			}
			// Keeps source reachable so its native object is not released while it is being
			// copied.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		unsafe public OcaPort(OcaONo owner, OcaPortID id, OcaString name) {
			m_native = null;
			if (null == (object)id)
				throw new ArgumentNullException("id");
			if (null == (object)name)
				throw new ArgumentNullException("name");
			var memory = (global::OcaPort*)NativeMethods.New(64ul);
			var constructed = false;
			try {
				// Only id and name are null-checked; owner is converted to uint, while id and name
				// are passed as their native pointers.
				m_native = (null != memory) ? NativeMethods.OcaPort_Construct(memory, (uint)owner, id.op_Implicit(), name.op_Implicit()) : null;
				constructed = true;
			} finally {
				if (!constructed)
					NativeMethods.Delete(memory, 64ul);
			}
			GC.KeepAlive(id);
			GC.KeepAlive(name);
			GC.KeepAlive(this);
		}

		unsafe public OcaONo Owner {
			get  {
				var ret = (OcaONo)NativeMethods.OcaPort_GetOwner(m_native);
				GC.KeepAlive(this);
				return ret;
			}
		}

		unsafe public OcaPortID ID {
			get  {
				var ret = (OcaPortID)NativeMethods.OcaPort_GetID(m_native);
				GC.KeepAlive(this);
				return ret;
			}
		}

		unsafe public OcaString Name {
			get  {
				var ret = (OcaString)NativeMethods.OcaPort_GetName(m_native);
				GC.KeepAlive(this);
				return ret;
			}
		}

		public int CompareTo(OcaPort other) {
			int diff = 1;
			// A null other orders before this, so the result is 1; otherwise two native
			// comparisons choose -1 or 1, and the result is 0 when neither holds.
			if (null != (object)other) {
				diff = 0;
				if (this < other)
					diff = -1;
				else if (this > other)
					diff = 1;
			}
			return diff;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		override sealed public bool Equals(Object obj) {
			// An obj that is null or not an OcaPort becomes null here, and Equals(OcaPort) then
			// returns false.
			var that = obj as OcaPort;
			return Equals(that);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OcaPort other) {
			var x = (null != (object)other);
			if(x)
				x = (this == other);
			return x;
		}

		override sealed public int GetHashCode() {
			// Each getter makes its own native call, and the three hash codes are combined with
			// XOR.
			var ret = Owner.GetHashCode() ^ ID.GetHashCode() ^ Name.GetHashCode();
			GC.KeepAlive(this);
			return ret;
		}

		[SecurityCritical]
		public unsafe void GetObjectData(SerializationInfo info,StreamingContext context) {
			if (null == info)
				throw new ArgumentNullException("info");
			using (var writer = new SerializationWriter()) {
				NativeMethods.OcaPort_Serialize(m_native, SerializationWriter.Destination, writer.Writer);
				info.AddValue("byteStream", writer.GetBuffer());
			}
			GC.KeepAlive(this);
		}

		[SpecialName]
		unsafe internal global::OcaPort* op_Implicit() {
			return m_native;
		}

		unsafe public static explicit operator OcaPort(void* value) {
			return new OcaPort((global::OcaPort*)value);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool operator ==(OcaPort lhs, OcaPort rhs) {
			bool ret = false;
			// Two nulls compare equal and exactly one null compares unequal; only two non-null
			// operands reach the native equality test.
			if (null != (object)lhs) {
				if (null != (object)rhs)
					ret = NativeMethods.OcaPort_Equals(lhs.m_native, rhs.m_native);
			} else
				ret = (null == (object)rhs);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(OcaPort lhs, OcaPort rhs) {
			return !(lhs == rhs);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool operator <(OcaPort lhs, OcaPort rhs) {
			// Unlike ==, the ordering operators throw on a null operand instead of returning
			// false.
			if (null == (object)lhs)
				throw new ArgumentNullException("lhs");
			if (null == (object)rhs)
				throw new ArgumentNullException("rhs");
			bool ret = NativeMethods.OcaPort_LessThan(lhs.m_native, rhs.m_native);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool operator <=(OcaPort lhs, OcaPort rhs) {
			if (null == (object)lhs)
				throw new ArgumentNullException("lhs");
			if (null == (object)rhs)
				throw new ArgumentNullException("rhs");
			bool ret = NativeMethods.OcaPort_LessThanOrEqual(lhs.m_native, rhs.m_native);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool operator >(OcaPort lhs, OcaPort rhs) {
			if (null == (object)lhs)
				throw new ArgumentNullException("lhs");
			if (null == (object)rhs)
				throw new ArgumentNullException("rhs");
			bool ret = NativeMethods.OcaPort_GreaterThan(lhs.m_native, rhs.m_native);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool operator >=(OcaPort lhs, OcaPort rhs) {
			if (null == (object)lhs)
				throw new ArgumentNullException("lhs");
			if (null == (object)rhs)
				throw new ArgumentNullException("rhs");
			bool ret = NativeMethods.OcaPort_GreaterThanOrEqual(lhs.m_native, rhs.m_native);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return ret;
		}

		unsafe private void cleanup() {
			var that = m_native;
			if(null != that) {
				NativeMethods.OcaPort_Destruct(that);
				NativeMethods.Delete(that, 64ul);
			}
			// Clearing the pointer makes a second cleanup do nothing instead of freeing the block
			// twice.
			m_native = null;
		}

		/// <summary>
		/// The disposing flag is ignored; both paths run cleanup.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			cleanup();
		}
	}
}
