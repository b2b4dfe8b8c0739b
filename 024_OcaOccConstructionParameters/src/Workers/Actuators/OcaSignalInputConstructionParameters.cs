using System;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
 /// <summary>
 /// OcaSignalInputConstructionParameters
 /// 
 /// Object that carries the construction parameters for an OcaSignalInput
 /// 
 /// </summary>
 [Serializable]
 public class OcaSignalInputConstructionParameters
  : OcaActuatorConstructionParameters
 {
  protected OcaSignalInputConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
  {
  }

  #region constructors
  private protected unsafe
	OcaSignalInputConstructionParameters
	 (global::OcaSignalInputConstructionParameters* native)
  {
   // Copies the passed native object, so the caller keeps ownership of its pointer.
   Native = (global::OcaRootConstructionParameters*) new global::OcaSignalInputConstructionParameters (native);
   GC.KeepAlive (this);
  }

  /// <summary>
  /// Default Constructor 
  /// </summary>
  public unsafe
	OcaSignalInputConstructionParameters ()
  {
   // Adds no properties; all values come from the native default construction.
   Native = (global::OcaRootConstructionParameters*) new global::OcaSignalInputConstructionParameters ();
   GC.KeepAlive (this);
  }

  /// <summary>
  /// Copy constructor
  /// </summary>
  /// <param name="source">source object to be copied</param>
  public unsafe
	OcaSignalInputConstructionParameters
	 (OcaSignalInputConstructionParameters source)
  {
   if (null == source) { throw new ArgumentNullException ("source"); }

   Native = (global::OcaRootConstructionParameters*) new global::OcaSignalInputConstructionParameters ((global::OcaSignalInputConstructionParameters*) source.Native);
   // Keeps the source alive until its native object has been copied.
   GC.KeepAlive (source);
   GC.KeepAlive (this);
  }
  #endregion constructors

  #region properties
  #endregion properties

  /// <summary>
  /// Return the hash code of this object, suitable for dictionary indexing purposes
  /// </summary>
  /// <returns>the hash code of this object</returns>
  public override int
	GetHashCode ()
  {
   int rv;

   // The hash is exactly the base hash because this class has no fields of its own.
   rv = base.GetHashCode ();

   GC.KeepAlive (this);
   return rv;
  }

  #region explicit cast operators
  unsafe public static implicit operator
	void*
	 (
	  OcaSignalInputConstructionParameters value)
  {
   // Returns the wrapper's owned pointer; it must not be kept past the wrapper's lifetime.
   return ((global::OcaSignalInputConstructionParameters*) value.Native);
  }

  unsafe public static explicit operator
	OcaSignalInputConstructionParameters
	 (
	  void* value)
  {
   return new OcaSignalInputConstructionParameters ((global::OcaSignalInputConstructionParameters*)value);
  }
  #endregion explicit cast operators
 }
}
