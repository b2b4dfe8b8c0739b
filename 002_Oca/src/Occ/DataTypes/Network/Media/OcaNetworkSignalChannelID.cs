/*
 * Wraps a native signal channel ID whose only content is a blob value, in a class that, unlike the
 * sealed media types, can be derived from. Public constructors copy another ID or build one from
 * an OcaBlob, each in its own 32-byte native allocation. Value, equality and hashing read through
 * m_native. Derived types start from the protected constructor with no native object and can read
 * or replace the pointer through Native. Dispose is virtual and releases the native object.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Oca.Occ.DataTypes.Helpers;
using System.Runtime.Serialization;

namespace Oca.Occ.DataTypes.Network.Media
{
	[Serializable]
	[Obsolete("This data type is no longer used since AES70-2018. It is retained for backwards compatibility.")]
	public unsafe partial class OcaNetworkSignalChannelID : ISerializable, IEquatable<OcaNetworkSignalChannelID>
	{
	  /// <summary>
	  /// Owned pointer; null after the protected constructor or a null allocation.
	  /// </summary>
	  [System.Security.SecurityCritical]
	  private unsafe global::OcaNetworkSignalChannelID* m_native;

	  /// <summary>
	  /// Leaves the wrapper empty so a derived type can supply the native object later through the
	  /// Native setter.
	  /// </summary>
	  protected OcaNetworkSignalChannelID()
	  {
	    m_native = null;
	  }

	  public OcaNetworkSignalChannelID(OcaNetworkSignalChannelID source)
	  {
	    m_native = null;
	    if (null == (object)source)
	    {
	      throw new ArgumentNullException("source");
	    }
	    // 32 is the byte count this type allocates and frees with.
	    global::OcaNetworkSignalChannelID* memory = (global::OcaNetworkSignalChannelID*)NativeMethods.New(32ul);
	    bool constructed = false;
	    global::OcaNetworkSignalChannelID* native;
	    try
	    {
	      native = (memory != null) ? NativeMethods.ConstructNetworkSignalChannelID(memory, source.m_native) : null;
	      constructed = true;
	    }
	    finally
	    {
	      // Frees the 32 bytes if the native copy threw, before the exception leaves the
	      // constructor.
	      if (!constructed)
	      {
	        NativeMethods.Delete(memory, 32ul);
	      }
	    }
	    m_native = native;
	    GC.KeepAlive(source);
	    GC.KeepAlive(this);
	  }

	  public OcaNetworkSignalChannelID(OcaBlob value)
	  {
	    m_native = null;
	    if (null == (object)value)
	    {
	      throw new ArgumentNullException("value");
	    }
	    global::OcaNetworkSignalChannelID* memory = (global::OcaNetworkSignalChannelID*)NativeMethods.New(32ul);
	    bool constructed = false;
	    global::OcaNetworkSignalChannelID* native;
	    try
	    {
	      native = (memory != null) ? NativeMethods.ConstructNetworkSignalChannelID(memory, value.op_Implicit()) : null;
	      constructed = true;
	    }
	    finally
	    {
	      if (!constructed)
	      {
	        NativeMethods.Delete(memory, 32ul);
	      }
	    }
	    m_native = native;
	    GC.KeepAlive(value);
	    GC.KeepAlive(this);
	  }

	  public OcaBlob Value
	  {
	    get
	    {
	      // Converts the native blob result to a managed OcaBlob, then keeps this alive past the
	      // native call.
	      OcaBlob result = (OcaBlob)NativeMethods.GetNetworkSignalChannelIDValue(m_native);
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  [return: MarshalAs(UnmanagedType.U1)]
	  public override bool Equals(object obj)
	  {
	    OcaNetworkSignalChannelID otherType = obj as OcaNetworkSignalChannelID;
	    return Equals(otherType);
	  }

	  [return: MarshalAs(UnmanagedType.U1)]
	  public virtual bool Equals(OcaNetworkSignalChannelID other)
	  {
	    bool result = null != (object)other;
	    if (result)
	    {
	      result = this == other;
	    }
	    return result;
	  }

	  public override int GetHashCode()
	  {
	    // Hashes only Value, the single field, so equal blobs give equal hashes.
	    int result = Value.GetHashCode();
	    GC.KeepAlive(this);
	    return result;
	  }

	  internal global::OcaNetworkSignalChannelID* op_Implicit()
	  {
	    return m_native;
	  }

	  /// <summary>
	  /// Reinterprets value as a native signal channel ID pointer and passes it to the
	  /// pointer-taking constructor.
	  /// </summary>
	  public static explicit operator OcaNetworkSignalChannelID(void* value)
	  {
	    return new OcaNetworkSignalChannelID((global::OcaNetworkSignalChannelID*)value);
	  }

	  [return: MarshalAs(UnmanagedType.U1)]
	  public static bool operator ==(OcaNetworkSignalChannelID lhs, OcaNetworkSignalChannelID rhs)
	  {
	    // Two nulls are equal, one null is not, and two instances compare through
	    // NetworkSignalChannelIDEquals.
	    bool result = false;
	    if (null != (object)lhs)
	    {
	      if (null != (object)rhs)
	      {
	        result = NativeMethods.NetworkSignalChannelIDEquals(lhs.m_native, rhs.m_native);
	      }
	    }
	    else
	    {
	      result = (null == (object)rhs);
	    }
	    GC.KeepAlive(lhs);
	    GC.KeepAlive(rhs);
	    return result;
	  }

	  [return: MarshalAs(UnmanagedType.U1)]
	  public static bool operator !=(OcaNetworkSignalChannelID lhs, OcaNetworkSignalChannelID rhs)
	  {
	    return !(lhs == rhs);
	  }

	  /// <summary>
	  /// Lets derived types in this assembly read or replace the pointer; replacing does not free
	  /// the old one.
	  /// </summary>
	  private protected unsafe global::OcaNetworkSignalChannelID* Native
	  {
	    get
	    {
	      return m_native;
	    }
	    set
	    {
	      m_native = value;
	    }

	  }

	  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	  {
	    DeleteNative();
	  }

	}

}
