/*
 * Wraps a 32-byte native OmneoRstpPortStateInformationEx holding per-port values: number, link
 * flag, priority, state, path cost, role and a loop-inconsistent flag. Each getter reads one field
 * through its own Module1 call and converts it to the managed Oca type or enum. No setters are
 * declared, so the values come from a constructor that either copies another instance or takes all
 * seven fields. Equality is decided by Module1.kqi, hashing uses five of the fields, and lxz,
 * reached through Dispose, frees the block.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
namespace Ixdalin.Omneo.DataTypes
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Helpers;

	[Serializable]
	public sealed partial class OmneoRstpPortStateInformationEx : ISerializable, IEquatable<OmneoRstpPortStateInformationEx>
	{
		/// <summary>
		/// This is the owned native block. It is null before construction and after lxz.
		/// </summary>
		[SecurityCritical]
		private unsafe global::OmneoRstpPortStateInformationEx* m_native;

		public unsafe OcaUint8 PortNumber
		{
			get
			{
				// The byte from Module1.kqb is turned into OcaUint8 by an explicit conversion. The
				// bool and ushort getters below do the same with their own types.
				byte num = Module1.kqb(m_native);
				OcaUint8 result = (OcaUint8)num;
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe OcaBoolean LinkUp
		{
			get
			{
				bool num = Module1.kqc(m_native);
				OcaBoolean result = (OcaBoolean)num;
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe OcaUint16 Priority
		{
			get
			{
				ushort num = Module1.kqd(m_native);
				OcaUint16 result = (OcaUint16)num;
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe OmneoRstpPortStateEx PortState
		{
			get
			{
				// The value from Module1.kqe is assigned to OmneoRstpPortStateEx directly, with no
				// explicit conversion step. PortRole below works the same way.
				OmneoRstpPortStateEx result = Module1.kqe(m_native);
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe OcaUint32 PortPathCost
		{
			get
			{
				OcaUint32 result = (OcaUint32)Module1.kqf(m_native);
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe OmneoRstpPortRoleEx PortRole
		{
			get
			{
				OmneoRstpPortRoleEx result = Module1.kqg(m_native);
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe OcaBoolean LoopInconsistent
		{
			get
			{
				bool num = Module1.kqh(m_native);
				OcaBoolean result = (OcaBoolean)num;
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe OmneoRstpPortStateInformationEx(OmneoRstpPortStateInformationEx source)
		{
			m_native = (global::OmneoRstpPortStateInformationEx*)0L;
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			// This allocates 32 bytes and passes them to jku together with the native pointer of
			// source. If jku throws, flag stays false and the finally block frees the 32 bytes.
			global::OmneoRstpPortStateInformationEx* ptr = (global::OmneoRstpPortStateInformationEx*)Module1.@new(32uL);
			global::OmneoRstpPortStateInformationEx* native;
			bool flag = false;
			global::OmneoRstpPortStateInformationEx* native2;
			try
			{
				if (ptr != null)
				{
					native = Module1.jku(ptr, source.m_native);
					flag = true;
				}
				else
				{
					native = (global::OmneoRstpPortStateInformationEx*)0L;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr, 32uL);
				}
			}
			native2 = native;
			m_native = native2;
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		public unsafe OmneoRstpPortStateInformationEx(OcaUint8 portNumber, OcaBoolean linkUp, OcaUint16 priority, OmneoRstpPortStateEx state, OcaUint32 portPathCost, OmneoRstpPortRoleEx role, OcaBoolean loopInconsistent)
		{
			m_native = (global::OmneoRstpPortStateInformationEx*)0L;
			// Unlike the copy constructor, this one has no null check. The numeric and enum
			// arguments are cast to their native forms, and all seven values go to the jku
			// overload in parameter order.
			global::OmneoRstpPortStateInformationEx* ptr = (global::OmneoRstpPortStateInformationEx*)Module1.@new(32uL);
			global::OmneoRstpPortStateInformationEx* native;
			bool flag = false;
			global::OmneoRstpPortStateInformationEx* native2;
			try
			{
				if (ptr != null)
				{
					native = Module1.jku(ptr, (byte)portNumber, linkUp, (ushort)priority, (global::OmneoRstpPortStateEx)state, (uint)portPathCost, (global::OmneoRstpPortRoleEx)role, loopInconsistent);
					flag = true;
				}
				else
				{
					// A null block from Module1.@new leaves m_native null rather than throwing.
					native = (global::OmneoRstpPortStateInformationEx*)0L;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr, 32uL);
				}
			}
			native2 = native;
			m_native = native2;
			// Only this needs GC.KeepAlive, because no argument reaches jku through a managed
			// wrapper's pointer.
			GC.KeepAlive(this);
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public sealed override bool Equals(object obj)
		{
			// The as-cast maps other types to null, so they compare unequal. Non-null instances go
			// through ==.
			OmneoRstpPortStateInformationEx omneoRstpPortStateInformationEx = obj as OmneoRstpPortStateInformationEx;
			return Equals(omneoRstpPortStateInformationEx);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OmneoRstpPortStateInformationEx other)
		{
			int num;
			if (null == (object)other)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			bool obj = (byte)num != 0;
			if (obj)
			{
				obj = this == other;
			}
			return obj;
		}

		public sealed override int GetHashCode()
		{
			// The hashes of PortNumber, LinkUp, Priority, PortPathCost and LoopInconsistent are
			// XORed, which takes five native reads. PortState and PortRole are not included, so
			// objects that differ only in those two fields hash alike.
			OcaUint8 portNumber = PortNumber;
			OcaBoolean linkUp = LinkUp;
			OcaUint16 priority = Priority;
			OcaUint32 portPathCost = PortPathCost;
			OcaBoolean loopInconsistent = LoopInconsistent;
			int num = loopInconsistent.GetHashCode() ^ portPathCost.GetHashCode();
			int num2 = priority.GetHashCode() ^ num;
			int num3 = linkUp.GetHashCode() ^ num2;
			int num4 = portNumber.GetHashCode() ^ num3;
			GC.KeepAlive(this);
			return num4;
		}

		[SecurityCritical]
		public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (null == info)
			{
				throw new ArgumentNullException("info");
			}
			SerializationWriter serializationWriter = new SerializationWriter();
			try
			{
				// Module1.jkw receives the native object and the writer, and the buffer is stored
				// under "byteStream". The finally block disposes the writer even if jkw throws.
				Module1.jkw(m_native, SerializationWriter.Destination, (IOcaWriter*)serializationWriter.Writer);
				string name = "byteStream";
				info.AddValue(name, serializationWriter.GetBuffer());
			}
			finally
			{
				serializationWriter?.Dispose();
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The pointer stays owned by this object and is invalid once lxz has run.
		/// </summary>
		[SpecialName]
		internal unsafe global::OmneoRstpPortStateInformationEx* op_Implicit()
		{
			return m_native;
		}

		public static unsafe explicit operator OmneoRstpPortStateInformationEx(void* value)
		{
			return new OmneoRstpPortStateInformationEx((global::OmneoRstpPortStateInformationEx*)value);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator ==(OmneoRstpPortStateInformationEx lhs, OmneoRstpPortStateInformationEx rhs)
		{
			// Two null operands give true and exactly one null gives false. Otherwise Module1.kqi
			// compares the two native objects.
			bool flag = false;
			if (null != (object)lhs)
			{
				if (null != (object)rhs)
				{
					flag = Module1.kqi(lhs.m_native, rhs.m_native);
				}
			}
			else
			{
				bool num;
				if (null != (object)rhs)
				{
					num = flag;
				}
				else
				{
					num = true;
				}
				flag = num;
			}
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return flag;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool operator !=(OmneoRstpPortStateInformationEx lhs, OmneoRstpPortStateInformationEx rhs)
		{
			// This is the negation of ==, so two nulls give false here.
			return (byte)(!(lhs == rhs) ? 1 : 0) != 0;
		}

		private unsafe void lxz()
		{
			// Module1.jkv runs on the block before Module1.delete frees the 32 bytes. m_native is
			// then nulled, so a repeated Dispose does nothing.
			global::OmneoRstpPortStateInformationEx* ptr = m_native;
			if (ptr != null)
			{
				Module1.jkv(ptr);
				Module1.delete(ptr, 32uL);
			}
			m_native = (global::OmneoRstpPortStateInformationEx*)0L;
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
		{
			// A_0 is ignored, and lxz runs on every call.
			lxz();
		}
	}
}
