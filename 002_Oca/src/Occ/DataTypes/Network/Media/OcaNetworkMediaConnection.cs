/*
 * Wraps a native network media connection record behind a managed, read-only object that owns the
 * native storage, with a copy constructor and a nine-field constructor. Both constructors allocate
 * native memory, build the native object there, and store the pointer in m_native. Every getter,
 * the equality operators and serialization call into NativeMethods with that pointer. The endpoint
 * and stream-parameter arguments are themselves native-backed wrappers whose pointers are passed
 * in. Dispose releases the native object through DeleteNative, after which m_native is null.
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
	public sealed unsafe partial class OcaNetworkMediaConnection : ISerializable, IEquatable<OcaNetworkMediaConnection>
	{
	  /// <summary>
	  /// Owned native pointer: set once by a constructor, stays null if New returned null, and is
	  /// cleared by DeleteNative.
	  /// </summary>
	  [System.Security.SecurityCritical]
	  private unsafe global::OcaNetworkMediaConnection* m_native;

	  /// <summary>
	  /// Builds an independent native copy of source in newly allocated storage, so each wrapper
	  /// frees its own memory.
	  /// </summary>
	  public OcaNetworkMediaConnection(OcaNetworkMediaConnection source)
	  {
	    m_native = null;
	    if (null == (object)source)
	    {
	      throw new ArgumentNullException("source");
	    }
	    // The byte count 248 given to New must equal the one given to every Delete of this
	    // pointer, including the one in DeleteNative.
	    global::OcaNetworkMediaConnection* memory = (global::OcaNetworkMediaConnection*)NativeMethods.New(248ul);
	    bool constructed = false;
	    global::OcaNetworkMediaConnection* native;
	    try
	    {
	      // If New returned null, nothing is constructed and no exception is raised, so m_native
	      // ends up null.
	      native = (memory != null) ? NativeMethods.ConstructNetworkMediaConnection(memory, source.m_native) : null;
	      constructed = true;
	    }
	    finally
	    {
	      // constructed is still false here only when the native constructor threw; the raw
	      // storage is then freed and the exception keeps propagating, so nothing leaks and no
	      // wrapper owns it.
	      if (!constructed)
	      {
	        NativeMethods.Delete(memory, 248ul);
	      }
	    }
	    m_native = native;

	    // Keeps source reachable until the native copy has read through its pointer.
	    GC.KeepAlive(source);
	    GC.KeepAlive(this);
	  }

	  /// <summary>
	  /// Value arguments are cast to primitives or the native enum, while label, the endpoint and
	  /// the stream parameters are passed as their native pointers; only those three are checked
	  /// for null.
	  /// </summary>
	  public OcaNetworkMediaConnection(OcaNetworkMediaConnectionID id, OcaString label, Oca.Occ.DataTypes.Framework.OcaONo mediaPortONo, OcaNetworkMediaEndPoint externalEndPoint, OcaStreamParameters streamParameters, OcaBoolean secure, OcaNetworkConnectionStatus status, OcaUint16 errorNumber, OcaUint16 priority)
	  {
	    m_native = null;
	    if (null == (object)label)
	    {
	      throw new ArgumentNullException("label");
	    }
	    if (null == (object)externalEndPoint)
	    {
	      throw new ArgumentNullException("externalEndPoint");
	    }
	    if (null == (object)streamParameters)
	    {
	      throw new ArgumentNullException("streamParameters");
	    }
	    global::OcaNetworkMediaConnection* memory = (global::OcaNetworkMediaConnection*)NativeMethods.New(248ul);
	    bool constructed = false;
	    global::OcaNetworkMediaConnection* native;
	    try
	    {
	      native = (memory != null) ? NativeMethods.ConstructNetworkMediaConnection(memory, (ushort)id, label.op_Implicit(), (uint)mediaPortONo, externalEndPoint.op_Implicit(), streamParameters.op_Implicit(), (bool)secure, (global::OcaNetworkConnectionStatus)status, (ushort)errorNumber, (ushort)priority) : null;
	      constructed = true;
	    }
	    finally
	    {
	      if (!constructed)
	      {
	        NativeMethods.Delete(memory, 248ul);
	      }
	    }
	    m_native = native;

	    // Only raw pointers reached native code, so these calls keep the argument wrappers from
	    // being collected before the native constructor returns.
	    GC.KeepAlive(label);
	    GC.KeepAlive(externalEndPoint);
	    GC.KeepAlive(streamParameters);
	    GC.KeepAlive(this);
	  }

	  /// <summary>
	  /// Each getter calls a native accessor, converts the result to the managed type, then calls
	  /// KeepAlive so this object outlives the use of m_native.
	  /// </summary>
	  public OcaNetworkMediaConnectionID ID
	  {
	    get
	    {
	      ushort value = NativeMethods.GetNetworkMediaConnectionID(m_native);
	      OcaNetworkMediaConnectionID result = (OcaNetworkMediaConnectionID)value;
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  public OcaString Label
	  {
	    get
	    {
	      OcaString result = (OcaString)NativeMethods.GetNetworkMediaConnectionLabel(m_native);
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  public Oca.Occ.DataTypes.Framework.OcaONo MediaPortONo
	  {
	    get
	    {
	      Oca.Occ.DataTypes.Framework.OcaONo result = (Oca.Occ.DataTypes.Framework.OcaONo)NativeMethods.GetNetworkMediaConnectionMediaPortONo(m_native);
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  public OcaNetworkMediaEndPoint ExternalEndPoint
	  {
	    get
	    {
	      OcaNetworkMediaEndPoint result = (OcaNetworkMediaEndPoint)NativeMethods.GetNetworkMediaConnectionExternalEndPoint(m_native);
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  public OcaStreamParameters StreamParameters
	  {
	    get
	    {
	      OcaStreamParameters result = (OcaStreamParameters)NativeMethods.GetNetworkMediaConnectionStreamParameters(m_native);
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  public OcaBoolean Secure
	  {
	    get
	    {
	      bool value = NativeMethods.GetNetworkMediaConnectionSecure(m_native);
	      OcaBoolean result = (OcaBoolean)value;
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  public OcaNetworkConnectionStatus Status
	  {
	    get
	    {
	      OcaNetworkConnectionStatus result = NativeMethods.GetNetworkMediaConnectionStatus(m_native);
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  public OcaUint16 ErrorNumber
	  {
	    get
	    {
	      ushort value = NativeMethods.GetNetworkMediaConnectionErrorNumber(m_native);
	      OcaUint16 result = (OcaUint16)value;
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  public OcaUint16 Priority
	  {
	    get
	    {
	      ushort value = NativeMethods.GetNetworkMediaConnectionPriority(m_native);
	      OcaUint16 result = (OcaUint16)value;
	      GC.KeepAlive(this);
	      return result;
	    }
	  }

	  [return: MarshalAs(UnmanagedType.U1)]
	  public sealed override bool Equals(object obj)
	  {
	    // as yields null for null or another type, and Equals(other) then returns false.
	    OcaNetworkMediaConnection otherType = obj as OcaNetworkMediaConnection;
	    return Equals(otherType);
	  }

	  [return: MarshalAs(UnmanagedType.U1)]
	  public bool Equals(OcaNetworkMediaConnection other)
	  {
	    // Delegates to operator ==, so equality means the native comparison of contents, not
	    // reference identity.
	    bool result = null != (object)other;
	    if (result)
	    {
	      result = this == other;
	    }
	    return result;
	  }

	  public sealed override int GetHashCode()
	  {
	    // Reads all nine properties, one native call each, and combines their hashes with XOR; the
	    // .NET contract requires objects that == reports equal to give the same result.
	    int result = ID.GetHashCode() ^ MediaPortONo.GetHashCode() ^ Secure.GetHashCode() ^ ErrorNumber.GetHashCode() ^ Priority.GetHashCode() ^ Status.GetHashCode() ^ Label.GetHashCode() ^ ExternalEndPoint.GetHashCode() ^ StreamParameters.GetHashCode();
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
	      // The native side writes the object into the writer, and the resulting bytes are stored
	      // under the single key byteStream.
	      NativeMethods.NetworkMediaConnectionGetObjectData(m_native, SerializationWriter.Destination, serializationWriter.Writer);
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
	  /// Returns the raw pointer without passing ownership; it is invalid after Dispose, so the
	  /// caller must keep this wrapper alive while using it.
	  /// </summary>
	  internal global::OcaNetworkMediaConnection* op_Implicit()
	  {
	    return m_native;
	  }

	  /// <summary>
	  /// Casts the untyped pointer to the native type and hands it to the constructor overload that
	  /// takes a native pointer.
	  /// </summary>
	  public static explicit operator OcaNetworkMediaConnection(void* value)
	  {
	    return new OcaNetworkMediaConnection((global::OcaNetworkMediaConnection*)value);
	  }

	  [return: MarshalAs(UnmanagedType.U1)]
	  public static bool operator ==(OcaNetworkMediaConnection lhs, OcaNetworkMediaConnection rhs)
	  {
	    // Both null gives true, exactly one null gives false, and two instances are compared by
	    // NetworkMediaConnectionEquals.
	    bool result = false;
	    if (null != (object)lhs)
	    {
	      if (null != (object)rhs)
	      {
	        result = NativeMethods.NetworkMediaConnectionEquals(lhs.m_native, rhs.m_native);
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
	  public static bool operator !=(OcaNetworkMediaConnection lhs, OcaNetworkMediaConnection rhs)
	  {
	    return !(lhs == rhs);
	  }

	  private void DeleteNative()
	  {
	    // Runs the native destructor, then frees the 248 bytes; clearing m_native afterwards makes
	    // a repeat call do nothing.
	    global::OcaNetworkMediaConnection* pointer = m_native;
	    if (pointer != null)
	    {
	      NativeMethods.DestructNetworkMediaConnection(pointer);
	      NativeMethods.Delete(pointer, 248ul);
	    }
	    m_native = null;
	  }

	  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	  protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	  {
	    // disposing is ignored: the native object is released on every call.
	    DeleteNative();
	  }
	}

}
