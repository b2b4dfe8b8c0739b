/*
 * Wraps a 16-byte native delay made of a float amount and an OcaDelayUnit. Each constructor
 * allocates raw memory with Native.OperatorNew and builds the delay in place. The block is freed
 * if construction throws, and Release later destructs it and frees it with the same size. The
 * getters, equality, hashing and serialization all read m_native through Native functions. Each of
 * them is followed by GC.KeepAlive, so the wrapper stays reachable until the native call returns.
 */
using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Oca.Occ.DataTypes.Helpers;
using System.Runtime.ExceptionServices;
using System.Security;

namespace Oca.Occ.DataTypes.Worker
{
	[Serializable]
	public sealed partial class OcaDelayValue : ISerializable, IEquatable<OcaDelayValue>
	{
		/// <summary>
		/// Owns the native delay. It is null if allocation failed, and again after Release.
		/// </summary>
		[SecurityCritical]
		private unsafe global::OcaDelayValue* m_native;
		public unsafe OcaDelayValue(OcaDelayValue source)
		{
			m_native = null;
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			// The 16 passed here must match the size given to OperatorDelete on failure and in
			// Release.
			global::OcaDelayValue* native = (global::OcaDelayValue*)Native.OperatorNew(16ul);
			bool constructed = false;
			global::OcaDelayValue* result;
			try
			{
				if (native != null)
				{
					result = Native.OcaDelayValue_Construct(native, source.m_native);
				}
				else
				{
					result = null;
				}
				// Set only after Construct returns. An exception leaves it false, and the finally
				// block then frees the raw block.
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
			// Keeps source reachable while its native delay is copied.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}
		public unsafe OcaDelayValue(OcaFloat32 delayValue, OcaDelayUnit delayUnit)
		{
			m_native = null;
			global::OcaDelayValue* native = (global::OcaDelayValue*)Native.OperatorNew(16ul);
			bool constructed = false;
			global::OcaDelayValue* result;
			try
			{
				if (native != null)
				{
					// The managed unit enum is cast to the native enum type, which carries its
					// numeric value across unchanged.
					result = Native.OcaDelayValue_Construct(native, (float)delayValue, (global::OcaDelayUnit)delayUnit);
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
		public unsafe OcaFloat32 DelayValue
		{
			get
			{
				OcaFloat32 delayValue = (OcaFloat32)Native.OcaDelayValue_GetDelayValue(m_native);
				GC.KeepAlive(this);
				return delayValue;
			}
		}
		public unsafe OcaDelayUnit DelayUnit
		{
			get
			{
				// The native unit is cast back to the managed enum. A value outside the managed
				// enum's named members is kept as a plain number.
				OcaDelayUnit delayUnit = (OcaDelayUnit)Native.OcaDelayValue_GetDelayUnit(m_native);
				GC.KeepAlive(this);
				return delayUnit;
			}
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool Equals(object obj)
		{
			// Any argument that is not an OcaDelayValue becomes null here, so the result is false.
			OcaDelayValue other = obj as OcaDelayValue;
			return Equals(other);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OcaDelayValue other)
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
			OcaFloat32 delayValue = DelayValue;
			OcaDelayUnit _enum = DelayUnit;
			// The unit is boxed to Enum for its hash, which is then XORed with the hash of the
			// float amount.
			int hashCode = ((Enum)_enum).GetHashCode() ^ delayValue.GetHashCode();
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
				Native.OcaDelayValue_GetObjectData(m_native, SerializationWriter.Destination, sw.Writer);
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
		internal unsafe global::OcaDelayValue* op_Implicit()
		{
			return m_native;
		}
		public static unsafe explicit operator OcaDelayValue(void* value)
		{
			return new OcaDelayValue((global::OcaDelayValue*)value);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator ==(OcaDelayValue lhs, OcaDelayValue rhs)
		{
			// Both null gives true and exactly one null gives false; otherwise OcaDelayValue_Equal
			// decides.
			bool retVal = false;
			if (null != (object)lhs)
			{
				if (null != (object)rhs)
				{
					retVal = Native.OcaDelayValue_Equal(lhs.m_native, rhs.m_native);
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
		public static bool operator !=(OcaDelayValue lhs, OcaDelayValue rhs)
		{
			return !(lhs == rhs);
		}
		private unsafe void Release()
		{
			global::OcaDelayValue* native = m_native;
			if (null != native)
			{
				Native.OcaDelayValue_Destruct(native);
				Native.OperatorDelete(native, 16ul);
			}
			// Clearing the pointer makes repeated Release calls no-ops.
			m_native = null;
		}
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The disposing flag is ignored; every call releases the native delay.
			Release();
		}
	}
}
