/*
 * Wraps a 16-byte native OcaGrouperEnrollment record, which holds a group index and a citizen
 * index, behind a managed object whose only state is the pointer m_native. Each constructor
 * allocates the block with Module1.@new and fills it through Module1.fqf, either by copying
 * another wrapper's record or from the two indexes. Properties, equality through Module1.fqj,
 * hashing and serialization all go through m_native. Dispose_native frees the record with
 * Module1.fqg and Module1.delete, then clears the pointer.
 */
namespace Oca.Occ.DataTypes.Agent
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Security;

	using Oca.Occ.DataTypes.Helpers;			using System.Runtime.Serialization;

	[Serializable]
	public sealed unsafe partial class OcaGrouperEnrollment :  ISerializable, IEquatable<OcaGrouperEnrollment>
	{
		/// <summary>
		/// Null until fqf's result is stored, when the allocation returned null, or after
		/// Dispose_native.
		/// </summary>
		[SecurityCritical]
		global::OcaGrouperEnrollment* m_native;

		public OcaGrouperEnrollment(OcaGrouperEnrollment source)
		{
			this.m_native = null;
			// Source must be non-null because its native pointer is passed to fqf; the size 16
			// must match every later delete.
			if (object.ReferenceEquals(null, source)) throw new ArgumentNullException("source");			global::OcaGrouperEnrollment* __native__= (global::OcaGrouperEnrollment*)Module1.@new((ulong)16);
			// Stays false if fqf throws, which makes the finally block free the block; once fqf
			// returns, ownership passes to m_native.
			bool __nativeExceptionSafety__=false;
			try 
			{
				if (__native__ != null) 
				{
					var __ret__ = Module1.fqf((global::OcaGrouperEnrollment*)__native__,(global::OcaGrouperEnrollment*)source.m_native);
					__nativeExceptionSafety__ = true;
					this.m_native = __ret__;
				}
				else
				{
					__nativeExceptionSafety__ = true;
					this.m_native = null;
				}
			}
			finally
			{
				if (!__nativeExceptionSafety__)
				{
					Module1.delete((void *)__native__, (ulong)16);
				}
			}
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}
		public OcaGrouperEnrollment(OcaUint16 groupIndex, OcaUint16 citizenIndex)
		{
			this.m_native = null;
			
			// Uses the same allocate, construct and guard sequence as the copy constructor, with
			// the two indexes cast to ushort for fqf.
			global::OcaGrouperEnrollment* __native__= (global::OcaGrouperEnrollment*)Module1.@new((ulong)16);
			bool __nativeExceptionSafety__=false;
			try 
			{
				if (__native__ != null) 
				{
					var __ret__ = Module1.fqf((global::OcaGrouperEnrollment*)__native__,(ushort)groupIndex,(ushort)citizenIndex);
					__nativeExceptionSafety__ = true;
					this.m_native = __ret__;
				}
				else
				{
					__nativeExceptionSafety__ = true;
					this.m_native = null;
				}
			}
			finally
			{
				if (!__nativeExceptionSafety__)
				{
					Module1.delete((void *)__native__, (ulong)16);
				}
			}
			// Only this needs keeping alive here, because both arguments were already converted to
			// ushort before the native call.
			GC.KeepAlive(this);
		}
		
		public OcaUint16 GroupIndex
		{
			get 
			{
				// Both getters read their field through a Module1 call on m_native and convert it
				// before KeepAlive.
				var __ret__ = Module1.fqh((global::OcaGrouperEnrollment*)this.m_native);
				var __marshaled__ = (OcaUint16)(__ret__);
				GC.KeepAlive(this);
				return __marshaled__;
			}
		}
		
		public OcaUint16 CitizenIndex
		{
			get 
			{
				var __ret__ = Module1.fqi((global::OcaGrouperEnrollment*)this.m_native);
				var __marshaled__ = (OcaUint16)(__ret__);
				GC.KeepAlive(this);
				return __marshaled__;
			}
		}
		
		[return: MarshalAsAttribute (UnmanagedType.U1)]
		public override sealed bool Equals (object obj)
		{
			OcaGrouperEnrollment x = obj as OcaGrouperEnrollment;
			return Equals(x);
		}
		
		[return: MarshalAsAttribute (UnmanagedType.U1)]
		public bool Equals (OcaGrouperEnrollment other)
		{
			// A null argument gives false; otherwise operator == decides.
			bool result = null != (object)other;
			if (result) 
			{
				result = this == other;
			}
			return result;
		}
		
		public override sealed int GetHashCode ()
		{
			int result;
			OcaUint16 __h0__ = (OcaUint16)(this.GroupIndex);
			OcaUint16 __h1__ = (OcaUint16)(this.CitizenIndex);
			// XOR is symmetric, so swapping the values gives the same hash. For example, group 1
			// with citizen 2 and group 2 with citizen 1 both hash to h(1) ^ h(2).
			result = __h1__.GetHashCode() ^ __h0__.GetHashCode();
			GC.KeepAlive(this);
			return result;
		}
		
		[SecurityCritical]
		public void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			if ( info == null ) throw new ArgumentNullException("info");
			using (var buffer = new SerializationWriter())
			{
				// Serializes the native record into the buffer and stores the bytes under the
				// single key "byteStream".
				Module1.fql((global::OcaGrouperEnrollment*)m_native, SerializationWriter.Destination,buffer.Writer);
				info.AddValue("byteStream", buffer.GetBuffer());
			}
			GC.KeepAlive(this);
		}
		
		[SpecialName]
		internal global::OcaGrouperEnrollment* op_Implicit() 
		{
			return this.m_native;
		}
		
		public static explicit operator OcaGrouperEnrollment (void* value)
		{
			// Casts the raw pointer and hands it to the pointer-taking constructor.
			return new OcaGrouperEnrollment((global::OcaGrouperEnrollment*)value);
		}
		
		[return: MarshalAsAttribute (UnmanagedType.U1)]
		public static bool operator == (OcaGrouperEnrollment lhs, OcaGrouperEnrollment rhs)
		{
			// Two null references are equal and exactly one null gives false. Two non-null
			// wrappers are compared by Module1.fqj on their native pointers.
			bool __result = false;
			if (null != (object)lhs) 
			{
				if (null != (object)rhs) 
				{
					__result = Module1.fqj((global::OcaGrouperEnrollment*)lhs.m_native,(global::OcaGrouperEnrollment*)rhs.m_native);
				}
			}
			else
			{
				__result = null == (object)rhs;
			}
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return __result;
		}
		
		[return: MarshalAsAttribute (UnmanagedType.U1)]
		public static bool operator != (OcaGrouperEnrollment lhs, OcaGrouperEnrollment rhs)
		{
			return !(lhs == rhs);
		}
		
		void Dispose_native()
		{
			global::OcaGrouperEnrollment* __native__ = this.m_native;
			if (__native__ != null) 
			{
				// fqg runs on the record before delete returns its 16 bytes; clearing m_native
				// afterwards makes a repeated call do nothing.
				Module1.fqg((global::OcaGrouperEnrollment*)__native__);
				Module1.delete((void *)__native__, (ulong)16);
			}
			this.m_native = null;
		}
		
		[HandleProcessCorruptedStateExceptionsAttribute]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The disposing flag is ignored, so the native release happens either way.
			Dispose_native();
		}
	}
}
