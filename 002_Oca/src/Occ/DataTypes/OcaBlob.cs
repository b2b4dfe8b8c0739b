using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes
{
	/// <summary>
	/// Holds a block of opaque binary data.
	/// </summary>
	[Serializable]
	public sealed partial class OcaBlob
		: ISerializable
		, IEquatable<OcaBlob>
	{
		// This machinery is used internally by class. Do not modify any names.
		// ReSharper disable once InconsistentNaming
		[SecurityCritical]
		unsafe private global::OcaBlob* m_native;

		/// <summary>
		/// The bytes are converted to OcaUint8 before the chained constructor builds the native
		/// object.
		/// </summary>
		public OcaBlob(Byte[] data)
			: this(ByteArrayCasts.CastArray(data))
		{
			// This GC method solves scoping issues.
			GC.KeepAlive(this);
		}
		
		public unsafe OcaBlob(OcaBlob source) // Copy Constructor
		{
			// This machinery is used internally by class. Do not modify any names.
			m_native = null;
			if (null == (object)source)
				throw new ArgumentNullException("source");

			// Owned by this instance from here on; released only by DestroyNative in the
			// finalizer.
			global::OcaBlob* new_native = (global::OcaBlob*)OcaObject.Allocate(sizeof(global::OcaBlob));
			try
			{
				m_native = (new_native != null)
				? OcaBlob_Copy(new_native, (global::OcaBlob*)source.m_native) // Call native constructor.
				: null;
			}
			catch
			{
				// Frees the raw block when the native copy throws, so nothing is left
				// unreferenced.
				OcaObject.Free(new_native, sizeof(global::OcaBlob));

				throw;
			}

			// Source must outlive the native copy that reads its pointer.
			GC.KeepAlive(source);

			// This GC method solves scoping issues.
			GC.KeepAlive(this);
		}

		~OcaBlob()
		{
			DestroyNative();
		}

		public unsafe OcaUint16 DataSize
		{
			// This machinery is used internally by class. Do not modify any names.
			// ReSharper disable once ConvertPropertyToExpressionBody
			get
			{
				// The size is 16-bit, so a blob reports at most 65535 bytes.
				UInt16 into = OcaBlob_getdata_size(m_native);
				OcaUint16 sReturn = (OcaUint16)into;

				// This GC method solves scoping issues.
				GC.KeepAlive(this);

				return sReturn;
			}
		}

		public unsafe OcaUint8[] GetData()
		{
			// This machinery is used internally by class. Do not modify any names.
			byte* from = OcaBlob_getdata(m_native);
			// The size is read separately from the pointer; both come from the same native object
			// kept alive below.
			UInt16 length = (UInt16)DataSize;
			// Returns a managed copy, so later changes to the array do not reach the native blob.
			OcaUint8[] arr_OcaUint8 = ByteArrayCasts.Copy(from, length);

			GC.KeepAlive(this);

			return arr_OcaUint8;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override Boolean Equals(object obj)
		{
			// This machinery is used internally by class. Do not modify any names.
			OcaBlob rhs = obj as OcaBlob;

			return Equals(rhs);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public Boolean Equals(OcaBlob other)
		{
			// This machinery is used internally by class. Do not modify any names.
			Boolean bReturn = (null != (object)other);
			if (bReturn == true)
				bReturn = (this == other);

			return bReturn;
		}

		public sealed override int GetHashCode()
		{
			// This method uses first 10 elements of array and element count to generate a hash
			int iReturn;
			OcaUint16 size = DataSize;
			// Only the size and up to the first 10 bytes are mixed in, e.g. two 500-byte blobs
			// differing only at byte 20 hash alike; equality still compares the whole content
			// natively.
			iReturn = size.GetHashCode();
			OcaUint8[] data = GetData();

			// Math.Min keeps blobs shorter than 10 bytes, including empty ones, within bounds.
			for (int i = 0; i < Math.Min(10, data.Length); i++)
			{
				iReturn = data[i].GetHashCode() ^ iReturn;
			}

			// This GC method solves scoping issues.
			GC.KeepAlive(this);

			return iReturn;
		}

		[SecurityCritical]
		public unsafe void GetObjectData(SerializationInfo info, StreamingContext context) // ISerializable
		{
			// This machinery is used internally by class. Do not modify any names.
			if (null == info)
				throw new ArgumentNullException("info");

			using (SerializationWriter sw = new SerializationWriter())
			{
				// Natively encoded bytes are stored under the single key "byteStream".
				OcaBlob_Encode(m_native, SerializationWriter.Destination, sw.Writer);
				info.AddValue("byteStream", sw.GetBuffer());
			}

			// This GC method solves scoping issues.
			GC.KeepAlive(this);
		}

		[System.Runtime.CompilerServices.SpecialName]
		// This machinery is used internally by class. Do not modify any names.
		internal unsafe global::OcaBlob* op_Implicit()
		{
			return m_native;
		}

		public static unsafe explicit operator OcaBlob(void* value)
		{
			// This machinery is used internally by class. Do not modify any names.
			return new OcaBlob((global::OcaBlob*)value);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe Boolean operator ==(OcaBlob lhs, OcaBlob rhs)
		{
			Boolean bReturn = (false);
			// Two nulls are equal, one null is unequal; only two instances reach native
			// comparison.
			if (null != (object)lhs)
			{
				if (null != (object)rhs)
					bReturn = OcaBlob_op_bool_equal(lhs.m_native, rhs.m_native);
				else
                    bReturn = false;
			}
            else
            {
				if (null != (object)rhs)
                    bReturn = false;
				else
                    bReturn = true;
			}

			// This GC method solves scoping issues.
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);

			return bReturn;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static Boolean operator !=(OcaBlob lhs, OcaBlob rhs)
		{
            return (!(lhs == rhs));
        }

        private unsafe void DestroyNative()
        {
            // Pointer is cleared after freeing so a second call does nothing.
            global::OcaBlob* native = this.m_native;
            if (native != null)
            {
                OcaBlob_Destruct(native); // Call native destructor.
                OcaObject.Free(native, sizeof(global::OcaBlob));
            }

            this.m_native = null;
        }
    }
}
