/*
 * Wraps a native task status, a task state plus a blob parameter, in a managed class that owns a
 * 40-byte native object through m_native. The two constructors allocate that block and fill it
 * either as a copy of another status or from a state and an OcaBlob's native pointer. The
 * properties, equality and serialization pass m_native to routines in Module1. The finalizer frees
 * the object through Dispose and ReleaseNative, and each native call is followed by GC.KeepAlive
 * so the wrapper stays alive until the call returns.
 */
using System;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Security;

namespace Oca.Occ.DataTypes.Task
{
	using global::Oca.Occ.DataTypes.Helpers;
	
	[Serializable]
	public sealed unsafe partial class OcaTaskStatus : ISerializable, IEquatable<OcaTaskStatus>
	{
		#region Constructors
		

		public OcaTaskStatus(OcaTaskStatus source)
		{
			// Null before the argument check, so a constructor that throws leaves nothing for
			// ReleaseNative to free.
			m_native = unchecked((global::OcaTaskStatus*)0);
			if (null == source)
			{
			    throw new ArgumentNullException("source");
			}
			
			global::OcaTaskStatus* native;
			unsafe
			{
				global::OcaTaskStatus* __ref_ptr_native = unchecked((global::OcaTaskStatus*)global::Module1.@new((ulong)40));
				// Stays true only while gih may still throw; in that case the finally block
				// returns the 40-byte block, and on success or a null allocation nothing is freed.
				bool __failed = true;
				try
				{
					if (__ref_ptr_native != unchecked((global::OcaTaskStatus*)0))
					{
						native = global::Module1.gih(__ref_ptr_native, source.m_native);
						__failed = false;
					}
					else
					{
						native = unchecked((global::OcaTaskStatus*)0);
						__failed = false;
					}
				}
				finally
				{
					if (__failed)
					{
						global::Module1.delete(__ref_ptr_native, ((ulong)40));
					}
				}
			}
			m_native = native;
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}
		

		public OcaTaskStatus(Oca.Occ.DataTypes.Task.OcaTaskState state, OcaBlob parameter)
		{
			m_native = unchecked((global::OcaTaskStatus*)0);
			if (null == parameter)
			{
			    throw new ArgumentNullException("parameter");
			}
			
			global::OcaTaskStatus* native;
			unsafe
			{
				global::OcaTaskStatus* __ref_ptr_native = unchecked((global::OcaTaskStatus*)global::Module1.@new((ulong)40));
				bool __failed = true;
				try
				{
					if (__ref_ptr_native != unchecked((global::OcaTaskStatus*)0))
					{
						// The blob goes in as its own native pointer, so parameter has to stay
						// reachable until this call finishes, which the KeepAlive below ensures.
						native = global::Module1.gih(__ref_ptr_native, (global::OcaTaskState)state, parameter.op_Implicit());
						__failed = false;
					}
					else
					{
						native = unchecked((global::OcaTaskStatus*)0);
						__failed = false;
					}
				}
				finally
				{
					if (__failed)
					{
						global::Module1.delete(__ref_ptr_native, ((ulong)40));
					}
				}
			}
			m_native = native;
			GC.KeepAlive(parameter);
			GC.KeepAlive(this);
		}
		#endregion
		

		/// <summary>
		/// The finalizer releases the native object via Dispose(false); Dispose frees it on either
		/// path.
		/// </summary>
		~OcaTaskStatus()
		{
			Dispose(false);
		}
		

		#region Properties
		

		public Oca.Occ.DataTypes.Task.OcaTaskState State
		{
			get
			{
				Oca.Occ.DataTypes.Task.OcaTaskState __mptr_return_value;
				unsafe
				{
					// Each read asks the native object for its state; nothing is cached here.
					__mptr_return_value = global::Module1.gij(m_native);
				}
				GC.KeepAlive(this);
				return __mptr_return_value;
			}
		}
		

		public OcaBlob Parameter
		{
			get
			{
				OcaBlob __mptr_return_value;
				unsafe
				{
					// Each read calls gik again and converts the pointer it returns into an
					// OcaBlob.
					__mptr_return_value = (OcaBlob)global::Module1.gik(m_native);
				}
				GC.KeepAlive(this);
				return __mptr_return_value;
			}
		}
		#endregion
		

		#region Overrides
		

		public sealed override bool Equals(object obj)
		{
			OcaTaskStatus other = obj as OcaTaskStatus;
			return Equals(other);
		}
		

		public bool Equals(OcaTaskStatus other)
		{
			bool __b = (byte)(null == other ? 0 : 1)!=0;
			if (__b)
			{
			    __b = this == other;
			}
			return __b;
		}
		

		public sealed override int GetHashCode()
		{
			// XORs the state with the blob's hash; both properties are fetched anew here, so
			// hashing makes two native calls.
			int __hash_code = ((int)State).GetHashCode() ^ Parameter.GetHashCode();
			GC.KeepAlive(this);
			return __hash_code;
		}
		

		[SecurityCritical]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (null == info)
			{
			    throw new ArgumentNullException("info");
			}
			
			using (SerializationWriter writer = new SerializationWriter())
			{
				unsafe
				{
					// The native routine serializes the status into the writer, and the bytes are
					// stored under the key byteStream.
					global::Module1.gin(m_native, SerializationWriter.Destination, writer.Writer);
				}
				info.AddValue("byteStream", writer.GetBuffer());
			}
			GC.KeepAlive(this);
		}
		#endregion
		

		#region Conversions
		

		public static bool operator ==(OcaTaskStatus lhs, OcaTaskStatus rhs)
		{
			bool cpp_cli_expr_6;
			unsafe
			{
				// Both null means equal, one null means unequal, and only two instances are
				// compared natively by gil.
				cpp_cli_expr_6 = null != (object)lhs ? (null != (object)rhs ? global::Module1.gil(lhs.m_native, rhs.m_native) : false) : null == (object)rhs;
			}
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return cpp_cli_expr_6;
		}
		

		public static bool operator !=(OcaTaskStatus lhs, OcaTaskStatus rhs)
		{
			// Negation of ==, so it follows the same null rules.
			return 0 == (byte)(lhs == rhs ? 1 : 0);
		}
		

		internal global::OcaTaskStatus* op_Implicit()
		{
			// Hands back the owned pointer itself; the caller only borrows it and must not free
			// it.
			return m_native;
		}
		

		public static explicit operator OcaTaskStatus(void* value)
		{
			return new OcaTaskStatus((global::OcaTaskStatus*)value);
		}
		#endregion
		
		/// <summary>
		/// Owns the 40-byte native object; the size here must match the allocations in the
		/// constructors and the delete in ReleaseNative.
		/// </summary>
		[SecurityCritical]
		private unsafe global::OcaTaskStatus* m_native;
		

		private void ReleaseNative()
		{
			unsafe
			{
				global::OcaTaskStatus* __native_dtor_raw_ptr = m_native;
				if (__native_dtor_raw_ptr != unchecked((global::OcaTaskStatus*)0))
				{
					// Native cleanup runs before delete, and delete is given the same 40-byte size
					// the constructors allocated.
					global::Module1.gii(__native_dtor_raw_ptr);
					global::Module1.delete(__native_dtor_raw_ptr, ((ulong)40));
				}
			}
			// Reset to null so a repeated release does nothing.
			m_native = unchecked((global::OcaTaskStatus*)0u);
		}
		
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose(bool disposing)
		{
			// disposing is ignored, so the finalizer and any other caller free the native object
			// identically.
			ReleaseNative();
		}
	}
}
