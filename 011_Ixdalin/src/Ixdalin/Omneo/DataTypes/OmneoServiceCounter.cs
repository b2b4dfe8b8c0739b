/*
 * Wraps a 48-byte native service counter that pairs a name with a 32-bit value. It is built either
 * by copying another counter or from a name and a value. Each member reaches the data through
 * m_native and a NativeMethods call, followed by GC.KeepAlive so the wrapper stays reachable for
 * the whole call. Both constructors allocate with sg_new, build the record in place and free the
 * allocation in a finally block if the build fails. Equality compares native contents,
 * serialization stores the native encoding as a byte array, and Release frees the block.
 */
using System;
using System.Linq;


namespace Ixdalin.Omneo.DataTypes
{
	using Oca;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.DataTypes.Helpers;

	[Serializable]
	public sealed partial class OmneoServiceCounter : System.Runtime.Serialization.ISerializable, IEquatable<OmneoServiceCounter>
	{
		[System.Security.SecurityCritical]
		private unsafe OmneoServiceCounter_Native* m_native;

		#region Property accessors and mutators

		/// <summary>
		/// Read-only; the value is fetched from native memory on every access.
		/// </summary>
		public unsafe OcaUint32 Value
		{
			get
			{
				OcaUint32 result = (OcaUint32)NativeMethods.omneo_service_counter_get_value(m_native);

				GC.KeepAlive(this);
				return result;
			}
		}

		#endregion

		#region .NET Framework and Mono Virtual Function overrides

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			var other = obj as OmneoServiceCounter;
			return this.Equals(other);
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Equals(OmneoServiceCounter other)
		{
			bool isMatch = (object)other != null;
			if (isMatch)
			{
				isMatch = this == other;
			}

			return isMatch;
		}

		public override int GetHashCode()
		{

			OcaUint32 member1 = Value;

			// XORs the hashes of Name and Value, so two counters with the same name and value get
			// the same hash.
			int result = Name.GetHashCode() ^ member1.GetHashCode();

			GC.KeepAlive(this);
			return result;
		}

		[System.Security.SecurityCritical]
		public unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			using (var streamWriter = new SerializationWriter())
			{
				// Encodes the native record into the writer. The bytes go into the
				// SerializationInfo under the key byteStream before the using block disposes the
				// writer.
				NativeMethods.omneo_service_counter_encode(m_native, SerializationWriter.Destination, streamWriter.Writer);

				info.AddValue("byteStream", streamWriter.GetBuffer());
			}

			GC.KeepAlive(this);
		}

		#endregion

		#region Unmanaged Resource Cleanup

		private unsafe void Release()
		{
			var resource = m_native;
			if (resource != null)
			{
				// Native cleanup runs before the 48-byte block is freed, and 48 is the size sg_new
				// uses in both constructors.
				NativeMethods.omneo_service_counter_release(resource);

				NativeMethods.sg_delete(resource, 48);
			}

			// Cleared so that a repeated Release or Dispose does nothing.
			m_native = null;
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// Frees native memory whatever the value of the disposing flag.
			Release();
		}

		#endregion

		/// <summary>
		///  Explicit converter from an unmanaged native type to a .NET type 
		/// </summary>
		static unsafe public explicit operator OmneoServiceCounter(void* value)
		{
			// Hands the raw pointer to the constructor overload that takes a native pointer.
			return new OmneoServiceCounter((OmneoServiceCounter_Native*)value);
		}

		/// <summary>
		///  Implicit converter to unmanaged native type from a .NET type. 
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		unsafe internal OmneoServiceCounter_Native* op_Implicit()
		{
			return m_native;
		}

		#region Implementation

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool operator !=(OmneoServiceCounter lhs, OmneoServiceCounter rhs)
		{
			bool result = !(lhs == rhs);
			return result;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		static unsafe public bool operator ==(OmneoServiceCounter lhs, OmneoServiceCounter rhs)
		{
			bool result = false;
			if ((object)lhs != null && (object)rhs != null)
			{
				// When both are non-null, the native comparison of the two blocks decides the
				// result; one null gives false and two nulls give true.
				result = NativeMethods.omneo_service_counter_equal(lhs.m_native, rhs.m_native);
			}
			else if ((object)lhs == null && (object)rhs == null)
			{
				result = true;
			}

			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return result;
		}

		#endregion

		#region Constructors, destructors, and API service calls

		public unsafe OmneoServiceCounter(OmneoServiceCounter source)
		{
			// Starts as null so the finally block can detect a failed or interrupted build.
			m_native = null;
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			// This size of 48 bytes must match the size passed to sg_delete.
			OmneoServiceCounter_Native* native = (OmneoServiceCounter_Native*)NativeMethods.sg_new(48);  

			try
			{
				// A null allocation skips the native copy and leaves a wrapper with a null
				// pointer.
				OmneoServiceCounter_Native* temp = native != null ? NativeMethods.omneo_service_counter_new(native, source.m_native) : null;

				m_native = temp;
			}
			finally
			{
				// Releases the raw allocation when the native copy produced nothing or threw.
				if (m_native == null) 
				{
					NativeMethods.sg_delete(native, 48);
				}
			}

			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		public unsafe OmneoServiceCounter(OcaString name, OcaUint32 value)
		{
			m_native = null;
			// A null name throws before any native memory is allocated.
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			OmneoServiceCounter_Native* native = (OmneoServiceCounter_Native*)NativeMethods.sg_new(48);  

			try
			{
				// Builds the counter in place from the name and the value.
				OmneoServiceCounter_Native* temp = native != null ? NativeMethods.omneo_service_counter_new(native, name, value) : null;

				m_native = temp;
			}
			finally
			{
				if (m_native == null) 
				{
					NativeMethods.sg_delete(native, 48);
				}
			}

			// Keeps the name reachable until the native constructor has returned.
			GC.KeepAlive(name);
			GC.KeepAlive(this);
		}

		#endregion
	}
}
