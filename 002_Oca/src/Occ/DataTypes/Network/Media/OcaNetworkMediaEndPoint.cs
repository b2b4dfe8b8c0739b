/*
 * Holds a native network media endpoint behind a sealed managed wrapper that owns a 144-byte
 * native allocation. A caller builds one either as a copy of another endpoint or from a type plus
 * four native-backed ID and address wrappers, whose pointers go to the native constructor. Its
 * properties, equality and serialization all read through m_native with NativeMethods.
 * OcaNetworkMediaConnection takes one of these as its external endpoint and passes in the pointer
 * from op_Implicit. Dispose frees the native object.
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
	public sealed unsafe partial class OcaNetworkMediaEndPoint : ISerializable, IEquatable<OcaNetworkMediaEndPoint>
	{
	  /// <summary>
	  /// Owned pointer; null if allocation returned null or after DeleteNative.
	  /// </summary>
	  [System.Security.SecurityCritical]
	  private unsafe global::OcaNetworkMediaEndPoint* m_native;

	  /// <summary>
	  /// Copies the native state of source into a fresh 144-byte block that belongs only to the new
	  /// wrapper.
	  /// </summary>
	  public OcaNetworkMediaEndPoint(OcaNetworkMediaEndPoint source)
	  {
	    m_native = null;
	    if (null == (object)source)
	    {
	      throw new ArgumentNullException("source");
	    }
	    // 144 must match the size used in both Delete calls of this type.
	    global::OcaNetworkMediaEndPoint* memory = (global::OcaNetworkMediaEndPoint*)NativeMethods.New(144ul);
	    bool constructed = false;
	    global::OcaNetworkMediaEndPoint* native;
	    try
	    {
	      native = (memory != null) ? NativeMethods.ConstructNetworkMediaEndPoint(memory, source.m_native) : null;
	      constructed = true;
	    }
	    finally
	    {
	      // Only a throwing native constructor leaves constructed false; the allocation is
	      // released here before the exception escapes.
	      if (!constructed)
	      {
	        NativeMethods.Delete(memory, 144ul);
	      }
	    }
	    m_native = native;

	    GC.KeepAlive(source);
	    GC.KeepAlive(this);
	  }

	  /// <summary>
	  /// endPointType is cast to the native enum; the other four arguments are wrappers whose
	  /// native pointers are passed, so each one is null-checked first.
	  /// </summary>
	  public OcaNetworkMediaEndPoint(OcaNetworkMediaEndPointType endPointType, OcaNetworkAddress networkAddress, OcaNetworkHostID hostID, OcaNetworkNodeID nodeID, OcaNetworkMediaPortID portID)
	  {
	    m_native = null;
	    if (null == (object)networkAddress)
	    {
	      throw new ArgumentNullException("networkAddress");
	    }
	    if (null == (object)hostID)
	    {
	      throw new ArgumentNullException("hostID");
	    }
	    if (null == (object)nodeID)
	    {
	      throw new ArgumentNullException("nodeID");
	    }
	    if (null == (object)portID)
	    {
	      throw new ArgumentNullException("portID");
	    }
	    // A null result from New leaves native, and so m_native, null without an error.
	    global::OcaNetworkMediaEndPoint* memory = (global::OcaNetworkMediaEndPoint*)NativeMethods.New(144ul);
	    bool constructed = false;
	    global::OcaNetworkMediaEndPoint* native;
	    try
	    {
	      native = (memory != null) ? NativeMethods.ConstructNetworkMediaEndPoint(memory, (global::OcaNetworkMediaEndPointType)endPointType, networkAddress.op_Implicit(), hostID.op_Implicit(), nodeID.op_Implicit(), portID.op_Implicit()) : null;
	      constructed = true;
	    }
	    finally
	    {
	      if (!constructed)
	      {
	        NativeMethods.Delete(memory, 144ul);
	      }
	    }
	    m_native = native;

	    // Holds the four argument wrappers until the native constructor, which only saw their
	    // pointers, has finished.
	    GC.KeepAlive(networkAddress);
	    GC.KeepAlive(hostID);
	    GC.KeepAlive(nodeID);
	    GC.KeepAlive(portID);
	    GC.KeepAlive(this);
	  }

	  /// <summary>
	  /// The getters convert the native result with an explicit cast, then KeepAlive this so
	  /// m_native stays valid during the call.
	  /// </summary>
	  public OcaNetworkMediaEndPointType EndPointType
	  {
	    get
	    {
	      OcaNetworkMediaEndPointType result = (OcaNetworkMediaEndPointType)NativeMethods.GetNetworkMediaEndPointType(m_native);
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  public OcaNetworkAddress NetworkAddress
	  {
	    get
	    {
	      OcaNetworkAddress result = (OcaNetworkAddress)NativeMethods.GetNetworkMediaEndPointNetworkAddress(m_native);
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  public OcaNetworkHostID HostID
	  {
	    get
	    {
	      OcaNetworkHostID result = (OcaNetworkHostID)NativeMethods.GetNetworkMediaEndPointHostID(m_native);
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  public OcaNetworkNodeID NodeID
	  {
	    get
	    {
	      OcaNetworkNodeID result = (OcaNetworkNodeID)NativeMethods.GetNetworkMediaEndPointNodeID(m_native);
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  public OcaNetworkMediaPortID PortID
	  {
	    get
	    {
	      OcaNetworkMediaPortID result = (OcaNetworkMediaPortID)NativeMethods.GetNetworkMediaEndPointPortID(m_native);
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  [return: MarshalAs(UnmanagedType.U1)]
	  public sealed override bool Equals(object obj)
	  {
	    // Any object that is not an endpoint becomes null and compares unequal.
	    OcaNetworkMediaEndPoint otherType = obj as OcaNetworkMediaEndPoint;
	    return Equals(otherType);
	  }

	  [return: MarshalAs(UnmanagedType.U1)]
	  public bool Equals(OcaNetworkMediaEndPoint other)
	  {
	    // A non-null other is compared by operator ==, so by native contents.
	    bool result = null != (object)other;
	    if (result)
	    {
	      result = this == other;
	    }
	    return result;
	  }

	  public sealed override int GetHashCode()
	  {
	    // XORs the hashes of the five properties, each fetched by its own native call.
	    int result = EndPointType.GetHashCode() ^ NetworkAddress.GetHashCode() ^ HostID.GetHashCode() ^ NodeID.GetHashCode() ^ PortID.GetHashCode();
	    GC.KeepAlive(this);
	    return result;
	  }

	  [System.Security.SecurityCritical]
	  public void GetObjectData(SerializationInfo info, StreamingContext context)
	  {
	    if (null == info)
	    {
	      throw new ArgumentNullException("info");
	    }
	    SerializationWriter serializationWriter = new SerializationWriter();
	    try
	    {
	      // The native serializer fills the writer, and its buffer is stored as byteStream.
	      NativeMethods.NetworkMediaEndPointGetObjectData(m_native, SerializationWriter.Destination, serializationWriter.Writer);
	      info.AddValue("byteStream", serializationWriter.GetBuffer());
	    }
	    finally
	    {
	      if (serializationWriter != null)
	      {
	        ((IDisposable)serializationWriter).Dispose();
	      }
	    }
	    GC.KeepAlive(this);
	  }

	  /// <summary>
	  /// Borrowed pointer, valid only until this wrapper is disposed.
	  /// </summary>
	  internal global::OcaNetworkMediaEndPoint* op_Implicit()
	  {
	    return m_native;
	  }

	  /// <summary>
	  /// Treats value as a native endpoint pointer and passes it to the pointer-taking constructor.
	  /// </summary>
	  public static explicit operator OcaNetworkMediaEndPoint(void* value)
	  {
	    return new OcaNetworkMediaEndPoint((global::OcaNetworkMediaEndPoint*)value);
	  }

	  [return: MarshalAs(UnmanagedType.U1)]
	  public static bool operator ==(OcaNetworkMediaEndPoint lhs, OcaNetworkMediaEndPoint rhs)
	  {
	    // null == null is true, null against an instance is false, and two instances go to
	    // NetworkMediaEndPointEquals.
	    bool result = false;
	    if (null != (object)lhs)
	    {
	      if (null != (object)rhs)
	      {
	        result = NativeMethods.NetworkMediaEndPointEquals(lhs.m_native, rhs.m_native);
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
	  public static bool operator !=(OcaNetworkMediaEndPoint lhs, OcaNetworkMediaEndPoint rhs)
	  {
	    return !(lhs == rhs);
	  }

	  private void DeleteNative()
	  {
	    // Destruct, then free the 144 bytes; m_native becomes null so a second call is harmless.
	    global::OcaNetworkMediaEndPoint* pointer = m_native;
	    if (pointer != null)
	    {
	      NativeMethods.DestructNetworkMediaEndPoint(pointer);
	      NativeMethods.Delete(pointer, 144ul);
	    }
	    m_native = null;
	  }

	  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	  protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	  {
	    // Frees native memory whether or not disposing is true.
	    DeleteNative();
	  }
	}

}
