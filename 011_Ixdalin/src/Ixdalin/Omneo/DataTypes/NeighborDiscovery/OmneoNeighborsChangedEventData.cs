/*
 * Wraps a 120-byte native block that holds one neighbor-change record. It exposes the record's
 * local port and remote ports and supports copying, equality, binary serialization and release.
 * Every member reaches the data only through m_native and a NativeMethods call, then calls
 * GC.KeepAlive so the wrapper cannot be collected while that call still uses the pointer. The copy
 * constructor allocates and fills the block, the equality operators compare two blocks in native
 * code, and Release frees the block. After Release the pointer is null, so later reads pass null
 * to native code.
 */
using System;
using System.Linq;


namespace Ixdalin.Omneo.DataTypes.NeighborDiscovery
{
	using Oca;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Helpers;

	[Serializable]
	public sealed partial class OmneoNeighborsChangedEventData : System.Runtime.Serialization.ISerializable, IEquatable<OmneoNeighborsChangedEventData>
	{
		[System.Security.SecurityCritical]
		private unsafe OmneoNeighborsChangedEventData_Native* m_native;

		#region Constructors

		public unsafe OmneoNeighborsChangedEventData(OmneoNeighborsChangedEventData source)
		{
			// Cleared first so the finally block can tell whether construction succeeded, even
			// when an exception interrupts it.
			m_native = null;
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			// The size 120 must match the size passed to sg_delete in Release and in the finally
			// block below.
			OmneoNeighborsChangedEventData_Native* native = (OmneoNeighborsChangedEventData_Native*)NativeMethods.sg_new(120);  

			try
			{
				// When allocation returns null, the native copy is skipped and the wrapper is left
				// with a null pointer instead of throwing.
				OmneoNeighborsChangedEventData_Native* temp = native != null ? NativeMethods.omneo_neighbors_changed_event_data_new(native, source.m_native) : null;

				m_native = temp;
			}
			finally
			{
				// Frees the raw allocation whenever the native copy produced no pointer or threw,
				// so a failed copy leaks nothing.
				if (m_native == null) 
				{
					NativeMethods.sg_delete(native, 120);
				}
			}

			// Keeps the source reachable until the native copy has finished with its pointer.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		#endregion

		public unsafe OmneoNeighborDiscoveryLocalPort LocalPort
		{
			get
			{
				OmneoNeighborDiscoveryLocalPort result = (OmneoNeighborDiscoveryLocalPort)NativeMethods.omneo_neighbors_changed_event_data_get_localport(m_native);

				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe System.Collections.ObjectModel.ReadOnlyCollection<OmneoNeighborDiscoveryRemotePort> RemotePorts
		{
			get
			{
				// CollectionConverter builds the managed collection from the native list on every
				// read.
				var result = CollectionConverter.ConvertNativeToManaged(NativeMethods.omneo_neighbors_changed_event_data_get_remoteports(m_native));

				GC.KeepAlive(this);
				return result;
			}
		}

		#region .NET Framework and Mono Virtual Function overrides

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			var other = obj as OmneoNeighborsChangedEventData;
			// A non-matching type yields null from the as cast, and the typed overload turns null
			// into false.
			return this.Equals(other);
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Equals(OmneoNeighborsChangedEventData other)
		{
			bool isMatch = (object)other != null;
			if (isMatch)
			{
				// Defers to the == operator, so equality means equal native contents, not the same
				// reference.
				isMatch = this == other;
			}

			return isMatch;
		}

		public override int GetHashCode()
		{
			int result = 0;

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
				// The native encoder writes the whole record into the writer, and the resulting
				// bytes are stored as one array under the key byteStream.
				NativeMethods.omneo_neighbors_changed_event_data_encode(m_native, SerializationWriter.Destination, streamWriter.Writer);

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
				// Native cleanup runs on the contents before the 120-byte block itself is freed.
				NativeMethods.omneo_neighbors_changed_event_data_release(resource);

				NativeMethods.sg_delete(resource, 120);
			}

			// Nulling the pointer makes a second Release a no-op.
			m_native = null;
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// The disposing flag is ignored, so both paths free the native block.
			Release();
		}

		#endregion

		/// <summary>
		///  Explicit converter from an unmanaged native type to a .NET type 
		/// </summary>
		static unsafe public explicit operator OmneoNeighborsChangedEventData(void* value)
		{
			// Hands the raw pointer to the constructor overload that takes a native pointer.
			return new OmneoNeighborsChangedEventData((OmneoNeighborsChangedEventData_Native*)value);
		}

		/// <summary>
		///  Implicit converter to unmanaged native type from a .NET type. 
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		unsafe internal OmneoNeighborsChangedEventData_Native* op_Implicit()
		{
			// Returns the owned pointer without copying it; the pointer stays valid only until
			// Release runs on this object.
			return m_native;
		}

		#region Implementation

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool operator !=(OmneoNeighborsChangedEventData lhs, OmneoNeighborsChangedEventData rhs)
		{
			bool result = !(lhs == rhs);
			return result;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		static unsafe public bool operator ==(OmneoNeighborsChangedEventData lhs, OmneoNeighborsChangedEventData rhs)
		{
			bool result = false;
			if ((object)lhs != null && (object)rhs != null)
			{
				// When both are present, native code compares the contents of the two blocks.
				result = NativeMethods.omneo_neighbors_changed_event_data_equal(lhs.m_native, rhs.m_native);
			}
			else if ((object)lhs == null && (object)rhs == null)
			{
				// Two nulls count as equal; with exactly one null, as in x == null where x is set,
				// result stays false.
				result = true;
			}

			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return result;
		}

		#endregion
	}
}
