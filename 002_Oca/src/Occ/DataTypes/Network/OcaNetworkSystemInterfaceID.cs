/*
 * Wraps a native OcaNetworkSystemInterfaceID, made of a blob handle and a network address, in a
 * 64-byte block of unmanaged memory reached through m_native. Unlike the sealed wrappers, this
 * class can be derived from. A protected constructor leaves m_native null, Native exposes the
 * pointer to derived types, and Dispose and Equals are virtual. The getters and the equality
 * operators pass m_native to NativeMethods and then call GC.KeepAlive on the wrappers involved.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.Network {
	[Obsolete("This data type is no longer used since AES70-2018. It is retained for backwards compatibility.")]
	[Serializable]
	public partial class OcaNetworkSystemInterfaceID : ISerializable, IEquatable<OcaNetworkSystemInterfaceID> {
		/// <summary>
		/// Owned pointer to the native object. It is null after the protected constructor or if New
		/// returned null.
		/// </summary>
		[SecurityCritical]
		private unsafe global::OcaNetworkSystemInterfaceID* m_native;

		/// <summary>
		/// Leaves m_native null, so getters and operators would then pass a null pointer to native
		/// code.
		/// </summary>
		protected unsafe OcaNetworkSystemInterfaceID() {
			m_native = null;
		}

		public unsafe OcaNetworkSystemInterfaceID(OcaNetworkSystemInterfaceID source) {
			m_native = null;
			if (source == null)
				throw new ArgumentNullException("source");
			var memory = (global::OcaNetworkSystemInterfaceID*)NativeMethods.New(64ul);
			var constructed = false;
			try {
				m_native = (null != memory) ? NativeMethods.OcaNetworkSystemInterfaceID_Construct(memory, source.m_native) : null;
				constructed = true;
			} finally {
				if (!constructed)
					NativeMethods.Delete(memory, 64ul);
			}
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		public unsafe OcaNetworkSystemInterfaceID(OcaBlob systemInterfaceHandle, OcaNetworkAddress myNetworkAddress) {
			m_native = null;
			if (null == (object)systemInterfaceHandle)
				throw new ArgumentNullException("systemInterfaceHandle");
			if (null == (object)myNetworkAddress)
				throw new ArgumentNullException("myNetworkAddress");
			var memory = (global::OcaNetworkSystemInterfaceID*)NativeMethods.New(64ul);
			var constructed = false;
			try {
				// Both arguments are passed as their own native pointers, and the finally block
				// frees the block if construction throws.
				m_native = (null != memory) ? NativeMethods.OcaNetworkSystemInterfaceID_Construct(memory, systemInterfaceHandle.op_Implicit(), myNetworkAddress.op_Implicit()) : null;
				constructed = true;
			} finally {
				if (!constructed)
					NativeMethods.Delete(memory, 64ul);
			}
			// Both argument wrappers stay reachable until the native constructor has read through
			// their pointers.
			GC.KeepAlive(systemInterfaceHandle);
			GC.KeepAlive(myNetworkAddress);
			GC.KeepAlive(this);
		}

		unsafe public OcaBlob SystemInterfaceHandle {
			get  {
				// Read from native code on each access; nothing is cached in this wrapper.
				var ret = (OcaBlob)NativeMethods.OcaNetworkSystemInterfaceID_GetSystemInterfaceHandle(m_native);
				GC.KeepAlive(this);
				return ret;
			}
		}

		unsafe public OcaNetworkAddress MyNetworkAddress {
			get  {
				var ret = (OcaNetworkAddress)NativeMethods.OcaNetworkSystemInterfaceID_GetMyNetworkAddress(m_native);
				GC.KeepAlive(this);
				return ret;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(System.Object obj) {
			var that = obj as OcaNetworkSystemInterfaceID;
			return Equals(that);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		virtual public bool Equals(OcaNetworkSystemInterfaceID other) {
			var x = (null != (object)other);
			if(x)
				x = (this == other);
			return x;
		}

		override public int GetHashCode() {
			// Combines the two component hash codes with XOR, each fetched through a native
			// getter.
			var ret = SystemInterfaceHandle.GetHashCode() ^ MyNetworkAddress.GetHashCode();
			GC.KeepAlive(this);
			return ret;
		}

		[SpecialName]
		unsafe internal global::OcaNetworkSystemInterfaceID* op_Implicit() {
			return m_native;
		}

		unsafe public static explicit operator OcaNetworkSystemInterfaceID(void* value) {
			return new OcaNetworkSystemInterfaceID((global::OcaNetworkSystemInterfaceID*)value);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool operator ==(OcaNetworkSystemInterfaceID lhs, OcaNetworkSystemInterfaceID rhs) {
			var ret = false;
			// Null on both sides is equal and null on one side is unequal; two non-null wrappers
			// are compared by native code.
			if (null != (object)lhs) {
				if (null != (object)rhs)
					ret = NativeMethods.OcaNetworkSystemInterfaceID_Equals(lhs.m_native, rhs.m_native);
			} else
				ret = (null == (object)rhs);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(OcaNetworkSystemInterfaceID lhs, OcaNetworkSystemInterfaceID rhs) {
			return !(lhs == rhs);
		}

		/// <summary>
		/// Gives derived types read access to the raw pointer. The field itself stays private and
		/// cannot be reassigned through this property.
		/// </summary>
		unsafe private protected global::OcaNetworkSystemInterfaceID* Native {
			get  {
				return m_native;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			cleanup();
		}
	}
}
