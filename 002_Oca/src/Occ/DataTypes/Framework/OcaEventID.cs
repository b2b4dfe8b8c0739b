/*
 * Wraps a 16-byte native event identifier made of two 16-bit unsigned parts, a definition level
 * and an event index. Each constructor allocates raw memory with Native.OperatorNew, builds the
 * identifier in place, and frees the block if construction throws. Release destructs the
 * identifier and frees it with the same size. Getters, equality, hashing and serialization all
 * read m_native through Native functions, then call GC.KeepAlive so the wrapper outlives each
 * native call.
 */
using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Oca.Occ.DataTypes.Helpers;
using System.Runtime.ExceptionServices;
using System.Security;

namespace Oca.Occ.DataTypes.Framework
{
	[Serializable]
	public sealed partial class OcaEventID : ISerializable, IEquatable<OcaEventID>
	{
		/// <summary>
		/// Owns the native identifier. It is null if allocation failed, and again after Release.
		/// </summary>
		[SecurityCritical]
		private unsafe global::OcaEventID* m_native;
		public unsafe OcaEventID(OcaEventID source)
		{
			m_native = null;
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			// The 16 passed here must match the size passed to OperatorDelete in the failure path
			// and in Release.
			global::OcaEventID* native = (global::OcaEventID*)Native.OperatorNew(16ul);
			bool constructed = false;
			global::OcaEventID* result;
			try
			{
				if (native != null)
				{
					result = Native.OcaEventID_Construct(native, source.m_native);
				}
				else
				{
					result = null;
				}
				// Reached only when Construct returned normally, so the finally block frees memory
				// only on an exception.
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Native.OperatorDelete(native, 16ul);
				}
			}
			m_native = result;
			// Keeps source reachable while its native identifier is being copied.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Takes only value-type arguments, so unlike the copy constructor there is nothing to
		/// null-check.
		/// </summary>
		public unsafe OcaEventID(OcaUint16 defLevel, OcaUint16 eventIndex)
		{
			m_native = null;
			global::OcaEventID* native = (global::OcaEventID*)Native.OperatorNew(16ul);
			bool constructed = false;
			global::OcaEventID* result;
			try
			{
				if (native != null)
				{
					// Both parts are narrowed to ushort before they cross into native code.
					result = Native.OcaEventID_Construct(native, (ushort)defLevel, (ushort)eventIndex);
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
					Native.OperatorDelete(native, 16ul);
				}
			}
			m_native = result;
			GC.KeepAlive(this);
		}
		public unsafe OcaUint16 DefLevel
		{
			get
			{
				OcaUint16 defLevel = (OcaUint16)Native.OcaEventID_GetDefLevel(m_native);
				GC.KeepAlive(this);
				return defLevel;
			}
		}
		public unsafe OcaUint16 EventIndex
		{
			get
			{
				OcaUint16 eventIndex = (OcaUint16)Native.OcaEventID_GetEventIndex(m_native);
				GC.KeepAlive(this);
				return eventIndex;
			}
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool Equals(object obj)
		{
			// A non-OcaEventID argument becomes null here and so compares unequal.
			OcaEventID other = obj as OcaEventID;
			return Equals(other);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OcaEventID other)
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
			OcaUint16 eventIndex;
			OcaUint16 defLevel = DefLevel;
			eventIndex = EventIndex;
			// XORs the hashes of the index and the level, which are read from the native object on
			// each call.
			int hashCode = eventIndex.GetHashCode() ^ defLevel.GetHashCode();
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
				Native.OcaEventID_GetObjectData(m_native, SerializationWriter.Destination, sw.Writer);
				// The serialized form is one byte array, stored under the name byteStream.
				info.AddValue("byteStream", sw.GetBuffer());
			}
			finally
			{
				((IDisposable)sw).Dispose();
			}
			GC.KeepAlive(this);
		}
		[SpecialName]
		internal unsafe global::OcaEventID* op_Implicit()
		{
			return m_native;
		}
		public static unsafe explicit operator OcaEventID(void* value)
		{
			return new OcaEventID((global::OcaEventID*)value);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator ==(OcaEventID lhs, OcaEventID rhs)
		{
			// Both null gives true and exactly one null gives false; otherwise OcaEventID_Equal
			// decides.
			bool retVal = false;
			if (null != (object)lhs)
			{
				if (null != (object)rhs)
				{
					retVal = Native.OcaEventID_Equal(lhs.m_native, rhs.m_native);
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
		public static bool operator !=(OcaEventID lhs, OcaEventID rhs)
		{
			return !(lhs == rhs);
		}
		private unsafe void Release()
		{
			global::OcaEventID* native = m_native;
			if (null != native)
			{
				Native.OcaEventID_Destruct(native);
				Native.OperatorDelete(native, 16ul);
			}
			// Clearing the pointer keeps a repeated Release from freeing the block twice.
			m_native = null;
		}
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The disposing flag is not consulted; every call releases the native identifier.
			Release();
		}
	}
}
