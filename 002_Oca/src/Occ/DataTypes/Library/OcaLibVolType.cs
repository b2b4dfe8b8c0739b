/*
 * Wraps a native OcaLibVolType object behind a managed, serializable class that owns a pointer to
 * it. Both constructors allocate a 32-byte block with Module1.@new, initialize it through
 * Module1.frn, and free the block if initialization throws. Properties, equality and serialization
 * each pass m_native to a Module1 call, then call GC.KeepAlive so the wrapper stays reachable
 * until that call returns. Dispose releases the native object through Dtor.
 */
using System;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;
#pragma warning disable 1591

namespace Oca.Occ.DataTypes.Library
{
using OcaOrganizationID = Oca.Occ.DataTypes.Framework.OcaOrganizationID;

[Serializable()]
public sealed partial class OcaLibVolType : System.Runtime.Serialization.ISerializable, IEquatable<OcaLibVolType>
{
	#region Fields

	/// <summary>
	/// Owned native instance; it is null until a constructor succeeds, and again after Dtor.
	/// </summary>
	[System.Security.SecurityCritical]
	private unsafe global::OcaLibVolType* m_native;

	#endregion
	#region Constructors

	public OcaLibVolType(OcaLibVolType source)
	{
		unsafe
		{
			// Cleared before the argument check, so the field holds no pointer if the constructor
			// throws.
			m_native = null;
		}

		if (null == (object)source)
		{
			throw new System.ArgumentNullException("source");
		}

		unsafe
		{
			global::OcaLibVolType* allocated = (global::OcaLibVolType*)Module1.@new(32);
			// The flag is set only after Module1.frn returns, so the finally block frees the 32
			// bytes only when initialization threw. On success, ownership moves to m_native. If
			// @new returned null, created and m_native stay null.
			bool constructed = false;
			global::OcaLibVolType* created;
			try
			{
				created = (null != allocated) ? Module1.frn(allocated, source.m_native) : null;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(allocated, 32);
				}
			}

			m_native = created;
			// Keeps source reachable until the native call that read source.m_native has finished.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}
	}

	public OcaLibVolType(OcaOrganizationID authority, OcaUint32 id)
	{
		unsafe
		{
			m_native = null;
		}

		if (null == (object)authority)
		{
			throw new System.ArgumentNullException("authority");
		}

		unsafe
		{
			global::OcaLibVolType* allocated = (global::OcaLibVolType*)Module1.@new(32);
			bool constructed = false;
			global::OcaLibVolType* created;
			try
			{
				// The authority is passed as its native pointer and the id as a plain uint.
				created = (null != allocated) ? Module1.frn(allocated, authority.op_Implicit(), (uint)(id)) : null;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(allocated, 32);
				}
			}

			m_native = created;
			GC.KeepAlive(authority);
			GC.KeepAlive(this);
		}
	}

	#endregion
	#region Properties

	public OcaOrganizationID Authority
	{
		get
		{
			unsafe
			{
				OcaOrganizationID result = (OcaOrganizationID)Module1.ftl(m_native);
				GC.KeepAlive(this);
				return result;
			}
		}
	}

	public OcaUint32 ID
	{
		get
		{
			unsafe
			{
				OcaUint32 result = (OcaUint32)Module1.ftm(m_native);
				GC.KeepAlive(this);
				return result;
			}
		}
	}

	#endregion
	#region Methods

	[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
	public override sealed bool Equals(object obj)
	{
		OcaLibVolType other = obj as OcaLibVolType;
		return Equals(other);
	}

	[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
	public bool Equals(OcaLibVolType other)
	{
		// A null or non-OcaLibVolType argument gives false; otherwise the result comes from
		// operator ==.
		bool result = (byte)(null != (object)other ? 1 : 0) != 0;
		if (result)
		{
			result = this == other;
		}

		return result;
	}

	public override sealed int GetHashCode()
	{
		OcaUint32 id = ID;
		// Combines the hashes of Authority and ID with XOR.
		int result = Authority.GetHashCode() ^ id.GetHashCode();
		GC.KeepAlive(this);
		return result;
	}

	[System.Security.SecurityCritical]
	public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		if (null == info)
		{
			throw new System.ArgumentNullException("info");
		}

		using (SerializationWriter sw = new SerializationWriter())
		{
			unsafe
			{
				// Module1.ftq writes the native state into the writer. The resulting buffer is
				// stored under the key "byteStream".
				Module1.ftq(m_native, SerializationWriter.Destination, sw.Writer);
				info.AddValue("byteStream", sw.GetBuffer());
				GC.KeepAlive(this);
			}
		}
	}

	#endregion
	#region Conversions/operators

	internal unsafe global::OcaLibVolType* op_Implicit()
	{
		return m_native;
	}

	public static unsafe explicit operator OcaLibVolType(void* value)
	{
		return new OcaLibVolType((global::OcaLibVolType*)value);
	}

	[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
	public static bool operator ==(OcaLibVolType lhs, OcaLibVolType rhs)
	{
		// Two nulls compare equal and one null compares unequal. Only two non-null operands reach
		// Module1.ftn.
		bool result = false;
		if (null != (object)lhs)
		{
			if (null != (object)rhs)
			{
				unsafe
				{
					result = Module1.ftn(lhs.m_native, rhs.m_native);
					GC.KeepAlive(lhs);
					GC.KeepAlive(rhs);
				}
			}
		}
		else
		{
			result = null == (object)rhs;
		}

		return result;
	}

	[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
	public static bool operator !=(OcaLibVolType lhs, OcaLibVolType rhs)
	{
		return (byte)(!(lhs == rhs) ? 1 : 0) != 0;
	}

	#endregion
	#region Destructors

	unsafe void Dtor()
	{
		// Module1.fro is called on the object, then its 32 bytes are freed. Nulling the field
		// makes a second call do nothing.
		global::OcaLibVolType* local_this = m_native;
		if (null != local_this)
		{
			Module1.fro(local_this);
			Module1.delete(local_this, 32);
		}

		m_native = null;
	}

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing)
	{
		// Native state is freed whether disposing is true or false.
		Dtor();
	}

	#endregion
}

} // Oca.Occ.DataTypes.Library
