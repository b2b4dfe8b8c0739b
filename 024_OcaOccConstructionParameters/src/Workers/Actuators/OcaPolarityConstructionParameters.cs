using System;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
 /// <summary>
 /// OcaPolarityConstructionParameters
 /// 
 /// Object that carries the construction parameters for an OcaPolarity
 /// 
 /// </summary>
 [Serializable]
 public class OcaPolarityConstructionParameters
  : OcaActuatorConstructionParameters
 {
  protected OcaPolarityConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
  {
  }

  #region constructors
  private protected unsafe
	OcaPolarityConstructionParameters
	 (global::OcaPolarityConstructionParameters* native)
  {
   // Copies the caller's native object instead of adopting it, so the caller still owns and must
   // free the pointer it passed in.
   Native = (global::OcaRootConstructionParameters*) new global::OcaPolarityConstructionParameters (native);
   GC.KeepAlive (this);
  }

  /// <summary>
  /// Default Constructor 
  /// </summary>
  public unsafe
	OcaPolarityConstructionParameters ()
  {
   // All construction values come from the native default constructor; this class adds no
   // properties of its own.
   Native = (global::OcaRootConstructionParameters*) new global::OcaPolarityConstructionParameters ();
   GC.KeepAlive (this);
  }

  /// <summary>
  /// Copy constructor
  /// </summary>
  /// <param name="source">source object to be copied</param>
  public unsafe
	OcaPolarityConstructionParameters
	 (OcaPolarityConstructionParameters source)
  {
   if (null == source) { throw new ArgumentNullException ("source"); }

   Native = (global::OcaRootConstructionParameters*) new global::OcaPolarityConstructionParameters ((global::OcaPolarityConstructionParameters*) source.Native);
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

   // With no properties of its own, the hash is entirely the base hash.
   rv = base.GetHashCode ();

   GC.KeepAlive (this);
   return rv;
  }

  #region explicit cast operators
  unsafe public static implicit operator
	void*
	 (
	  OcaPolarityConstructionParameters value)
  {
   // Returns the wrapper's own native pointer; it must not be used after the wrapper is collected.
   return ((global::OcaPolarityConstructionParameters*) value.Native);
  }

  unsafe public static explicit operator
	OcaPolarityConstructionParameters
	 (
	  void* value)
  {
   // Wraps a copy, so freeing the given pointer afterwards does not affect the result.
   return new OcaPolarityConstructionParameters ((global::OcaPolarityConstructionParameters*)value);
  }
  #endregion explicit cast operators
 }
}
