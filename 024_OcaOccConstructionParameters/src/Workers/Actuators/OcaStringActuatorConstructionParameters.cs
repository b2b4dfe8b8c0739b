using System;

using Oca.Occ.DataTypes;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
 /// <summary>
 /// OcaStringActuatorConstructionParameters
 /// construction parameters for a String actuator
 /// </summary>
 [Serializable]
 public class OcaStringActuatorConstructionParameters
  : OcaBasicActuatorConstructionParameters
 {
  protected OcaStringActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
  {
  }

  #region constructors
  /// <summary>
  /// Derives from OcaBasicActuatorConstructionParameters, unlike the other classes here. Copies the
  /// given native object and leaves its ownership with the caller.
  /// </summary>
  private protected unsafe
	OcaStringActuatorConstructionParameters
	 (global::OcaStringActuatorConstructionParameters* native)
  {
   Native = (global::OcaRootConstructionParameters*) new global::OcaStringActuatorConstructionParameters (native);
   GC.KeepAlive (this);
  }

  /// <summary>
  /// Default Constructor
  /// </summary>
  public unsafe
	OcaStringActuatorConstructionParameters ()
  {
   Native = (global::OcaRootConstructionParameters*) new global::OcaStringActuatorConstructionParameters ();
   GC.KeepAlive (this);
  }

  /// <summary>
  /// Copy constructor
  /// </summary>
  /// <param name="source">source object to be copied</param>
  public unsafe
	OcaStringActuatorConstructionParameters
	 (OcaStringActuatorConstructionParameters source)
  {
   if (null == source) { throw new ArgumentNullException ("source"); }

   // Makes an independent native copy, so MaxLength changes on the copy do not reach the source.
   Native = (global::OcaRootConstructionParameters*) new global::OcaStringActuatorConstructionParameters ((global::OcaStringActuatorConstructionParameters*) source.Native);
   // Keeps the source alive until its Native has been copied.
   GC.KeepAlive (source);
   GC.KeepAlive (this);
  }
  #endregion constructors

  #region properties
  /// <summary>
  /// Maximum length in characters of the value of the string actuator
  /// </summary>
  public unsafe OcaUint16
	MaxLength
  {
   get
   {
    // MaxLength is an unsigned 16-bit count of characters, so it ranges from 0 to 65535; zero is
    // passed through unchanged.
    ushort rv = ((global::OcaStringActuatorConstructionParameters*) Native)->MaxLength ();
    OcaUint16 r = ((OcaUint16) (rv));
    GC.KeepAlive (this);
    return r;
   }

   // The ushort cast sets the value in native storage without any range check here.
   set { ((global::OcaStringActuatorConstructionParameters*) Native)->MaxLength ((ushort) (value)); GC.KeepAlive (this); }
  }
  #endregion properties

  /// <summary>
  /// Return the hash code of this object, suitable for dictionary indexing purposes
  /// </summary>
  /// <returns>the hash code of this object</returns>
  public override int
	GetHashCode ()
  {
   int rv;
   OcaUint16 r1;
   r1 = MaxLength;

   // Mixes the single MaxLength value into the base hash. For example, a base hash of 0x10 and
   // MaxLength hashing to 0x05 gives 0x15.
   rv = base.GetHashCode () ^ r1.GetHashCode ();

   GC.KeepAlive (this);
   return rv;
  }

  #region explicit cast operators
  unsafe public static implicit operator
	void*
	 (
	  OcaStringActuatorConstructionParameters value)
  {
   // Returns the wrapper's owned native pointer without copying it.
   return ((global::OcaStringActuatorConstructionParameters*) value.Native);
  }

  unsafe public static explicit operator
	OcaStringActuatorConstructionParameters
	 (
	  void* value)
  {
   return new OcaStringActuatorConstructionParameters ((global::OcaStringActuatorConstructionParameters*)value);
  }
  #endregion explicit cast operators
 }
}
