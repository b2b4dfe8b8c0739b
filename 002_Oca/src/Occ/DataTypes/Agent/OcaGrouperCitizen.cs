/*
 * Wraps a 72-byte native OcaGrouperCitizen record behind a managed object whose only state is the
 * pointer m_native. Each constructor allocates the block with Module1.@new and passes it to
 * Module1.fpu. One form copies another wrapper's native record; the other fills the block from an
 * index, an object path and an online flag. The properties, equality, hashing and serialization
 * all read through m_native as it stands. Dispose_native releases the record and clears the
 * pointer, and GC.KeepAlive after native calls keeps each wrapper reachable until its pointer is
 * no longer in use.
 */
namespace Oca.Occ.DataTypes.Agent
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Security;

	using Oca.Occ.DataTypes.Helpers;			using Oca.Occ.DataTypes.Framework;			using System.Runtime.Serialization;

	[Serializable]
	public sealed unsafe partial class OcaGrouperCitizen :  ISerializable, IEquatable<OcaGrouperCitizen>
	{
		/// <summary>
		/// Null until a constructor stores the result of fpu, and null again after Dispose_native
		/// or when the allocation returned null.
		/// </summary>
		[SecurityCritical]
		global::OcaGrouperCitizen* m_native;

		public OcaGrouperCitizen(OcaGrouperCitizen source)
		{
			this.m_native = null;
			// The size 72 must match the size later passed to Module1.delete, both in this finally
			// block and in Dispose_native.
			if (object.ReferenceEquals(null, source)) throw new ArgumentNullException("source");			global::OcaGrouperCitizen* __native__= (global::OcaGrouperCitizen*)Module1.@new((ulong)72);
			// Becomes true only once fpu has returned, so if fpu throws, the finally block frees
			// the raw block instead of leaking it.
			bool __nativeExceptionSafety__=false;
			try 
			{
				if (__native__ != null) 
				{
					var __ret__ = Module1.fpu((global::OcaGrouperCitizen*)__native__,(global::OcaGrouperCitizen*)source.m_native);
					__nativeExceptionSafety__ = true;
					this.m_native = __ret__;
				}
				else
				{
					// A null allocation does not throw; the wrapper ends up with a null m_native.
					__nativeExceptionSafety__ = true;
					this.m_native = null;
				}
			}
			finally
			{
				if (!__nativeExceptionSafety__)
				{
					Module1.delete((void *)__native__, (ulong)72);
				}
			}
			// Keeps source reachable until fpu has finished reading its native pointer.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}
		public OcaGrouperCitizen(OcaUint16 index, OcaOPath objectPath, OcaBoolean online)
		{
			this.m_native = null;
			if (object.ReferenceEquals(null, objectPath)) throw new ArgumentNullException("objectPath");			global::OcaGrouperCitizen* __native__= (global::OcaGrouperCitizen*)Module1.@new((ulong)72);
			bool __nativeExceptionSafety__=false;
			try 
			{
				if (__native__ != null) 
				{
					// The path goes in as its native pointer through op_Implicit, while index and
					// online are unwrapped to ushort and bool.
					var __ret__ = Module1.fpu((global::OcaGrouperCitizen*)__native__,(ushort)index,objectPath.op_Implicit(),(bool)online);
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
					Module1.delete((void *)__native__, (ulong)72);
				}
			}
			GC.KeepAlive(objectPath);
			GC.KeepAlive(this);
		}
		
		public OcaUint16 Index
		{
			get 
			{
				// Each getter reads one field through a Module1 call on m_native and converts it
				// to the managed type before KeepAlive runs.
				var __ret__ = Module1.fpw((global::OcaGrouperCitizen*)this.m_native);
				var __marshaled__ = (OcaUint16)(__ret__);
				GC.KeepAlive(this);
				return __marshaled__;
			}
		}
		
		public OcaOPath ObjectPath
		{
			get 
			{
				var __ret__ = Module1.fpx((global::OcaGrouperCitizen*)this.m_native);
				var __marshaled__ = (OcaOPath)(__ret__);
				GC.KeepAlive(this);
				return __marshaled__;
			}
		}
		
		public OcaBoolean Online
		{
			get 
			{
				var __ret__ = Module1.fpy((global::OcaGrouperCitizen*)this.m_native);
				var __marshaled__ = (OcaBoolean)(__ret__);
				GC.KeepAlive(this);
				return __marshaled__;
			}
		}
		
		[return: MarshalAsAttribute (UnmanagedType.U1)]
		public override sealed bool Equals (object obj)
		{
			OcaGrouperCitizen x = obj as OcaGrouperCitizen;
			return Equals(x);
		}
		
		[return: MarshalAsAttribute (UnmanagedType.U1)]
		public bool Equals (OcaGrouperCitizen other)
		{
			// A null argument gives false; otherwise the answer comes from operator ==, so
			// Equals(object) and Equals(other) always agree with it.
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
			OcaUint16 __h0__ = (OcaUint16)(this.Index);
			OcaBoolean __h1__ = (OcaBoolean)(this.Online);
			// The hash is (path ^ online) ^ index, so wrappers with equal field values produce
			// equal hashes.
			result = this.ObjectPath.GetHashCode() ^ __h1__.GetHashCode();
			result = __h0__.GetHashCode() ^ result;
			GC.KeepAlive(this);
			return result;
		}
		
		[SecurityCritical]
		public void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			if ( info == null ) throw new ArgumentNullException("info");
			using (var buffer = new SerializationWriter())
			{
				// The native record writes itself into the buffer's writer, and the bytes are
				// stored under the single key "byteStream".
				Module1.fqb((global::OcaGrouperCitizen*)m_native, SerializationWriter.Destination,buffer.Writer);
				info.AddValue("byteStream", buffer.GetBuffer());
			}
			GC.KeepAlive(this);
		}
		
		[SpecialName]
		internal global::OcaGrouperCitizen* op_Implicit() 
		{
			return this.m_native;
		}
		
		public static explicit operator OcaGrouperCitizen (void* value)
		{
			// Casts the raw pointer and hands it to the pointer-taking constructor.
			return new OcaGrouperCitizen((global::OcaGrouperCitizen*)value);
		}
		
		[return: MarshalAsAttribute (UnmanagedType.U1)]
		public static bool operator == (OcaGrouperCitizen lhs, OcaGrouperCitizen rhs)
		{
			bool __result = false;
			// Two null references are equal and exactly one null gives false. Two non-null
			// wrappers are compared by Module1.fpz on their native pointers.
			if (null != (object)lhs) 
			{
				if (null != (object)rhs) 
				{
					__result = Module1.fpz((global::OcaGrouperCitizen*)lhs.m_native,(global::OcaGrouperCitizen*)rhs.m_native);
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
		public static bool operator != (OcaGrouperCitizen lhs, OcaGrouperCitizen rhs)
		{
			return !(lhs == rhs);
		}
		
		void Dispose_native()
		{
			global::OcaGrouperCitizen* __native__ = this.m_native;
			if (__native__ != null) 
			{
				// fpv runs on the record before delete returns its 72 bytes; clearing m_native
				// afterwards makes a repeated call do nothing.
				Module1.fpv((global::OcaGrouperCitizen*)__native__);
				Module1.delete((void *)__native__, (ulong)72);
			}
			this.m_native = null;
		}
		
		[HandleProcessCorruptedStateExceptionsAttribute]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The disposing flag is ignored, so the native release happens on either path.
			Dispose_native();
		}
	}
}
