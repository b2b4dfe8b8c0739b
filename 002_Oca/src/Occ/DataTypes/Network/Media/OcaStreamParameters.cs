/*
 * Wraps a native stream-parameters value holding a single blob, and owns its 32-byte native
 * allocation. An instance comes from a copy of another one or from an OcaBlob, or from the
 * protected constructor for derived types. Value, equality and hashing go through m_native with
 * NativeMethods. OcaNetworkMediaConnection receives one through its constructor's native pointer
 * and returns one from StreamParameters.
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
	public unsafe partial class OcaStreamParameters : ISerializable, IEquatable<OcaStreamParameters>
	{
	  /// <summary>
	  /// Owned pointer; null until a public constructor succeeds.
	  /// </summary>
	  [System.Security.SecurityCritical]
	  private unsafe global::OcaStreamParameters* m_native;

	  /// <summary>
	  /// Starts empty for derived types, which can read the pointer through Native.
	  /// </summary>
	  protected OcaStreamParameters()
	  {
	    m_native = null;
	  }

	  public OcaStreamParameters(OcaStreamParameters source)
	  {
	    m_native = null;
	    if (null == (object)source)
	    {
	      throw new ArgumentNullException("source");
	    }
	    // The 32-byte size must match the Delete calls for this pointer.
	    global::OcaStreamParameters* memory = (global::OcaStreamParameters*)NativeMethods.New(32ul);
	    bool constructed = false;
	    global::OcaStreamParameters* native;
	    try
	    {
	      native = (memory != null) ? NativeMethods.ConstructStreamParameters(memory, source.m_native) : null;
	      constructed = true;
	    }
	    finally
	    {
	      // Releases the raw storage when the native copy failed, so the exception leaks nothing.
	      if (!constructed)
	      {
	        NativeMethods.Delete(memory, 32ul);
	      }
	    }
	    m_native = native;
	    GC.KeepAlive(source);
	    GC.KeepAlive(this);
	  }

	  public OcaStreamParameters(OcaBlob value)
	  {
	    m_native = null;
	    if (null == (object)value)
	    {
	      throw new ArgumentNullException("value");
	    }
	    global::OcaStreamParameters* memory = (global::OcaStreamParameters*)NativeMethods.New(32ul);
	    bool constructed = false;
	    global::OcaStreamParameters* native;
	    try
	    {
	      // value is passed as its native blob pointer and held alive until the call returns.
	      native = (memory != null) ? NativeMethods.ConstructStreamParameters(memory, value.op_Implicit()) : null;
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
	      // Fetches the native blob and converts it with an explicit cast to OcaBlob.
	      OcaBlob result = (OcaBlob)NativeMethods.GetStreamParametersValue(m_native);
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  [return: MarshalAs(UnmanagedType.U1)]
	  public override bool Equals(object obj)
	  {
	    OcaStreamParameters otherType = obj as OcaStreamParameters;
	    return Equals(otherType);
	  }

	  [return: MarshalAs(UnmanagedType.U1)]
	  public virtual bool Equals(OcaStreamParameters other)
	  {
	    // Null gives false; otherwise the native comparison in operator == decides.
	    bool result = null != (object)other;
	    if (result)
	    {
	      result = this == other;
	    }
	    return result;
	  }

	  public override int GetHashCode()
	  {
	    // Uses the blob's hash alone, since Value is the only field.
	    int result = Value.GetHashCode();
	    GC.KeepAlive(this);
	    return result;
	  }

	  internal global::OcaStreamParameters* op_Implicit()
	  {
	    return m_native;
	  }

	  /// <summary>
	  /// Casts value to a native stream-parameters pointer and passes it to the pointer-taking
	  /// constructor.
	  /// </summary>
	  public static explicit operator OcaStreamParameters(void* value)
	  {
	    return new OcaStreamParameters((global::OcaStreamParameters*)value);
	  }

	  [return: MarshalAs(UnmanagedType.U1)]
	  public static bool operator ==(OcaStreamParameters lhs, OcaStreamParameters rhs)
	  {
	    // Both null is equal, one null is unequal, and two instances use StreamParametersEquals.
	    bool result = false;
	    if (null != (object)lhs)
	    {
	      if (null != (object)rhs)
	      {
	        result = NativeMethods.StreamParametersEquals(lhs.m_native, rhs.m_native);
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
	  public static bool operator !=(OcaStreamParameters lhs, OcaStreamParameters rhs)
	  {
	    return !(lhs == rhs);
	  }

	  /// <summary>
	  /// Read-only access for derived types in this assembly; unlike OcaNetworkSignalChannelID,
	  /// there is no setter.
	  /// </summary>
	  private protected unsafe global::OcaStreamParameters* Native
	  {
	    get
	    {
	      return m_native;
	    }

	  }

	  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	  {
	    DeleteNative();
	  }

	}

}
