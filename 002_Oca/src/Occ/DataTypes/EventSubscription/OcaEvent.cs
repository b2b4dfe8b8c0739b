/*
 * Wraps a 32-byte native event object, reached through m_native, that pairs an emitter object
 * number with an event ID. Construction, field reads, equality and serialization are all passed to
 * Native entry points. Each constructor allocates raw memory with Native.OperatorNew and builds
 * the object in place. If construction throws, the block is freed. Release later destructs the
 * object and frees it with the same size. Every member that touches m_native ends with
 * GC.KeepAlive, so the wrapper stays reachable until the native call has returned.
 */
using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Oca.Occ.DataTypes.Helpers;
using System.Runtime.ExceptionServices;
using System.Security;
using Oca.Occ.DataTypes.Framework;
namespace Oca.Occ.DataTypes.EventSubscription
{
	using OcaEventID = Oca.Occ.DataTypes.Framework.OcaEventID;
	[Serializable]
	public sealed partial class OcaEvent : ISerializable, IEquatable<OcaEvent>
	{
		/// <summary>
		/// Owns the native object. It is null if OperatorNew returned null, and again after
		/// Release.
		/// </summary>
		[SecurityCritical]
		private unsafe global::OcaEvent* m_native;
		public unsafe OcaEvent(OcaEvent source)
		{
			m_native = null;
			// The reference check is done on object so that the overloaded == below is not
			// invoked.
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			// The 32 passed here must match the size given to OperatorDelete at every free site in
			// this class.
			global::OcaEvent* native = (global::OcaEvent*)Native.OperatorNew(32ul);
			// Stays false only when Construct throws. In that case the finally block returns the
			// raw block instead of leaking it.
			bool constructed = false;
			global::OcaEvent* result;
			try
			{
				if (native != null)
				{
					result = Native.OcaEvent_Construct(native, source.m_native);
				}
				else
				{
					// A failed allocation does not throw here; the wrapper simply holds a null
					// pointer.
					result = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Native.OperatorDelete(native, 32ul);
				}
			}
			m_native = result;
			// Keeps source reachable until its native object has been copied, so the collector
			// cannot reclaim it during the call.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}
		public unsafe OcaEvent(OcaONo emitterONo, OcaEventID eventID)
		{
			m_native = null;
			// Only eventID is checked, because emitterONo is a value type and is passed as a plain
			// uint.
			if (null == (object)eventID)
			{
				throw new ArgumentNullException("eventID");
			}
			global::OcaEvent* native = (global::OcaEvent*)Native.OperatorNew(32ul);
			bool constructed = false;
			global::OcaEvent* result;
			try
			{
				if (native != null)
				{
					// The event ID crosses into native code as its own native pointer, obtained
					// through op_Implicit.
					result = Native.OcaEvent_Construct(native, (uint)emitterONo, eventID.op_Implicit());
				}
				else
				{
					result = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Native.OperatorDelete(native, 32ul);
				}
			}
			m_native = result;
			GC.KeepAlive(eventID);
			GC.KeepAlive(this);
		}
		public unsafe OcaONo EmitterONo
		{
			get
			{
				OcaONo emitterONo = (OcaONo)Native.OcaEvent_GetEmitterONo(m_native);
				GC.KeepAlive(this);
				return emitterONo;
			}
		}
		public unsafe OcaEventID EventID
		{
			get
			{
				OcaEventID eventID = (OcaEventID)Native.OcaEvent_GetEventID(m_native);
				GC.KeepAlive(this);
				return eventID;
			}
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool Equals(object obj)
		{
			// Any argument that is not an OcaEvent becomes null here, so the comparison comes out
			// unequal.
			OcaEvent other = obj as OcaEvent;
			return Equals(other);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OcaEvent other)
		{
			bool retVal = (null != (object)other);
			if (retVal)
			{
				retVal = (this == other);
			}
			return retVal;
		}
		public sealed override int GetHashCode()
		{
			OcaONo emitterONo = EmitterONo;
			// XORs the hashes of the two fields read back from the native object. Objects that are
			// equal under == therefore hash alike only if the native equality compares these same
			// two fields.
			int hashCode = EventID.GetHashCode() ^ emitterONo.GetHashCode();
			GC.KeepAlive(this);
			return hashCode;
		}
		[SecurityCritical]
		public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (null == info)
			{
				throw new ArgumentNullException("info");
			}
			SerializationWriter sw = new SerializationWriter();
			try
			{
				Native.OcaEvent_GetObjectData(m_native, SerializationWriter.Destination, sw.Writer);
				// The whole serialized form is one byte array, stored under the name byteStream.
				info.AddValue("byteStream", sw.GetBuffer());
			}
			finally
			{
				((IDisposable)sw).Dispose();
			}
			GC.KeepAlive(this);
		}
		[SpecialName]
		internal unsafe global::OcaEvent* op_Implicit()
		{
			return m_native;
		}
		public static unsafe explicit operator OcaEvent(void* value)
		{
			return new OcaEvent((global::OcaEvent*)value);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator ==(OcaEvent lhs, OcaEvent rhs)
		{
			// When both operands are null the result is true. When exactly one is null it is
			// false. Otherwise the native comparison decides.
			bool retVal = false;
			if (null != (object)lhs)
			{
				if (null != (object)rhs)
				{
					retVal = Native.OcaEvent_Equal(lhs.m_native, rhs.m_native);
				}
			}
			else
			{
				if (null == (object)rhs)
				{
					retVal = true;
				}
			}
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return retVal;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(OcaEvent lhs, OcaEvent rhs)
		{
			return !(lhs == rhs);
		}
		private unsafe void Release()
		{
			global::OcaEvent* native = m_native;
			if (null != native)
			{
				Native.OcaEvent_Destruct(native);
				Native.OperatorDelete(native, 32ul);
			}
			// Clearing the pointer turns a second Release into a no-op instead of a second free.
			m_native = null;
		}
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The disposing flag is ignored, so the native memory is released on every call.
			Release();
		}
	}
}
