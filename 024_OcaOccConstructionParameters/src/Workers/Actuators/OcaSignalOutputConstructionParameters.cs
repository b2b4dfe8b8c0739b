using System;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
 /// <summary>
 /// OcaSignalOutputConstructionParameters
 /// 
 /// Object that carries the construction parameters for an OcaSignalOutput
 /// 
 /// </summary>
 [Serializable]
 public class OcaSignalOutputConstructionParameters
  : OcaActuatorConstructionParameters
 {
  protected OcaSignalOutputConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
  {
  }

  #region constructors
  private protected unsafe
	OcaSignalOutputConstructionParameters
	 (global::OcaSignalOutputConstructionParameters* native)
  {
   // Copies the passed native object, so the caller keeps ownership of its pointer.
   Native = (global::OcaRootConstructionParameters*) new global::OcaSignalOutputConstructionParameters (native);
   GC.KeepAlive (this);
  }

  /// <summary>
  /// Default Constructor 
  /// </summary>
  public unsafe
	OcaSignalOutputConstructionParameters ()
  {
   // Adds no properties; all values come from the native default construction.
   Native = (global::OcaRootConstructionParameters*) new global::OcaSignalOutputConstructionParameters ();
   GC.KeepAlive (this);
  }

  /// <summary>
  /// Copy constructor
  /// </summary>
  /// <param name="source">source object to be copied</param>
  public unsafe
	OcaSignalOutputConstructionParameters
	 (OcaSignalOutputConstructionParameters source)
  {
   if (null == source) { throw new ArgumentNullException ("source"); }

   Native = (global::OcaRootConstructionParameters*) new global::OcaSignalOutputConstructionParameters ((global::OcaSignalOutputConstructionParameters*) source.Native);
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
	  OcaSignalOutputConstructionParameters value)
  {
   // Returns the wrapper's owned pointer; it must not be kept past the wrapper's lifetime.
   return ((global::OcaSignalOutputConstructionParameters*) value.Native);
  }

  unsafe public static explicit operator
	OcaSignalOutputConstructionParameters
	 (
	  void* value)
  {
   return new OcaSignalOutputConstructionParameters ((global::OcaSignalOutputConstructionParameters*)value);
  }
  #endregion explicit cast operators
 }
}
