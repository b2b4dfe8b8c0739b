/*
 * Wraps a native signal generator construction-parameters object behind the Native pointer
 * inherited from the base class. Native is stored as the root native type and cast back to the
 * signal generator type on each access. The constructors allocate the native object, and the eight
 * frequency, level and sweep-time properties pass their values straight through to native getters
 * and setters as float. GetHashCode folds all eight readings into the base hash, and the two cast
 * operators either hand out the native pointer or wrap a pointer in a new managed object.
 */
using System;

using Worker = Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
 /// <summary>
 /// OcaSignalGeneratorConstructionParameters
 /// 
 /// Object that carries the construction parameters for an OcaSignalGenerator
 /// 
 /// </summary>
 [Serializable]
 public class OcaSignalGeneratorConstructionParameters
  : OcaActuatorConstructionParameters
 {
  /// <summary>
  /// Serialization constructor: state is rebuilt only by the base constructor, since this class
  /// adds no serialized fields of its own.
  /// </summary>
  protected OcaSignalGeneratorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
  {
  }

  #region constructors
  /// <summary>
  /// Reached through the explicit void* cast below, it allocates a fresh native object from the
  /// given pointer, so the wrapper holds its own native instance rather than the caller's pointer.
  /// </summary>
  private protected unsafe
	OcaSignalGeneratorConstructionParameters
	 (global::OcaSignalGeneratorConstructionParameters* native)
  {
   Native = (global::OcaRootConstructionParameters*) new global::OcaSignalGeneratorConstructionParameters (native);
   // Keeps the wrapper reachable until the native allocation and assignment have finished.
   GC.KeepAlive (this);
  }

  /// <summary>
  /// Default Constructor 
  /// </summary>
  public unsafe
	OcaSignalGeneratorConstructionParameters ()
  {
   Native = (global::OcaRootConstructionParameters*) new global::OcaSignalGeneratorConstructionParameters ();
   GC.KeepAlive (this);
  }

  /// <summary>
  /// Copy constructor
  /// </summary>
  /// <param name="source">source object to be copied</param>
  public unsafe
	OcaSignalGeneratorConstructionParameters
	 (OcaSignalGeneratorConstructionParameters source)
  {
   // Rejects null before source.Native is dereferenced.
   if (null == source) { throw new ArgumentNullException ("source"); }

   // source.Native is cast to the signal generator type, which relies on source having been built
   // as this class, as the parameter type ensures.
   Native = (global::OcaRootConstructionParameters*) new global::OcaSignalGeneratorConstructionParameters ((global::OcaSignalGeneratorConstructionParameters*) source.Native);
   // Holds source alive until the native constructor has finished reading through its pointer.
   GC.KeepAlive (source);
   GC.KeepAlive (this);
  }
  #endregion constructors

  // my properties
  #region properties
  /// <summary>
  /// Mimimum value of the signal generator frequency.
  /// </summary>
  public unsafe Worker.OcaFrequency
	MinFrequency1
  {
   get
   {
    // The native getter returns a raw float, which is converted to the frequency type; nothing
    // checks its range on the managed side.
    float rv = ((global::OcaSignalGeneratorConstructionParameters*) Native)->MinFrequency1 ();
    Worker.OcaFrequency r = ((Worker.OcaFrequency) (rv));
    GC.KeepAlive (this);
    return r;
   }

   // The value goes straight to native code without being compared to MaxFrequency1, so a minimum
   // above the maximum is not rejected here.
   set { ((global::OcaSignalGeneratorConstructionParameters*) Native)->MinFrequency1 ((float) (value)); GC.KeepAlive (this); }
  }


  /// <summary>
  /// Maximum value of the signal generator frequency.
  /// </summary>
  public unsafe Worker.OcaFrequency
	MaxFrequency1
  {
   get
   {
    float rv = ((global::OcaSignalGeneratorConstructionParameters*) Native)->MaxFrequency1 ();
    Worker.OcaFrequency r = ((Worker.OcaFrequency) (rv));
    GC.KeepAlive (this);
    return r;
   }

   set { ((global::OcaSignalGeneratorConstructionParameters*) Native)->MaxFrequency1 ((float) (value)); GC.KeepAlive (this); }
  }


  /// <summary>
  /// Mimimum value of the signal generator frequency.
  /// </summary>
  public unsafe Worker.OcaFrequency
	MinFrequency2
  {
   get
   {
    float rv = ((global::OcaSignalGeneratorConstructionParameters*) Native)->MinFrequency2 ();
    Worker.OcaFrequency r = ((Worker.OcaFrequency) (rv));
    GC.KeepAlive (this);
    return r;
   }

   set { ((global::OcaSignalGeneratorConstructionParameters*) Native)->MinFrequency2 ((float) (value)); GC.KeepAlive (this); }
  }


  /// <summary>
  /// Maximum value of the signal generator frequency.
  /// </summary>
  public unsafe Worker.OcaFrequency
	MaxFrequency2
  {
   get
   {
    float rv = ((global::OcaSignalGeneratorConstructionParameters*) Native)->MaxFrequency2 ();
    Worker.OcaFrequency r = ((Worker.OcaFrequency) (rv));
    GC.KeepAlive (this);
    return r;
   }

   set { ((global::OcaSignalGeneratorConstructionParameters*) Native)->MaxFrequency2 ((float) (value)); GC.KeepAlive (this); }
  }


  /// <summary>
  /// Mimimum value of the signal generator level.
  /// </summary>
  public unsafe Worker.OcaDBz
	MinLevel
  {
   get
   {
    float rv = ((global::OcaSignalGeneratorConstructionParameters*) Native)->MinLevel ();
    Worker.OcaDBz r = ((Worker.OcaDBz) (rv));
    GC.KeepAlive (this);
    return r;
   }

   set { ((global::OcaSignalGeneratorConstructionParameters*) Native)->MinLevel ((float) (value)); GC.KeepAlive (this); }
  }


  /// <summary>
  /// Maximum value of the signal generator level.
  /// </summary>
  public unsafe Worker.OcaDBz
	MaxLevel
  {
   get
   {
    float rv = ((global::OcaSignalGeneratorConstructionParameters*) Native)->MaxLevel ();
    Worker.OcaDBz r = ((Worker.OcaDBz) (rv));
    GC.KeepAlive (this);
    return r;
   }

   set { ((global::OcaSignalGeneratorConstructionParameters*) Native)->MaxLevel ((float) (value)); GC.KeepAlive (this); }
  }


  /// <summary>
  /// Mimimum value of the signal generator sweep time
  /// </summary>
  public unsafe Worker.OcaTimeInterval
	MinSweepTime
  {
   get
   {
    float rv = ((global::OcaSignalGeneratorConstructionParameters*) Native)->MinSweepTime ();
    Worker.OcaTimeInterval r = ((Worker.OcaTimeInterval) (rv));
    GC.KeepAlive (this);
    return r;
   }

   set { ((global::OcaSignalGeneratorConstructionParameters*) Native)->MinSweepTime ((float) (value)); GC.KeepAlive (this); }
  }


  /// <summary>
  /// Maximum value of the signal generator sweep time
  /// </summary>
  public unsafe Worker.OcaTimeInterval
	MaxSweepTime
  {
   get
   {
    float rv = ((global::OcaSignalGeneratorConstructionParameters*) Native)->MaxSweepTime ();
    Worker.OcaTimeInterval r = ((Worker.OcaTimeInterval) (rv));
    GC.KeepAlive (this);
    return r;
   }

   set { ((global::OcaSignalGeneratorConstructionParameters*) Native)->MaxSweepTime ((float) (value)); GC.KeepAlive (this); }
  }
  #endregion properties

  /// <summary>
  /// Return the hash code of this object, suitable for dictionary indexing purposes
  /// </summary>
  /// <returns>the hash code of this object</returns>
  public override int
	GetHashCode ()
  {
   int rv, r1, r2, r3, r4, r5, r6;
   Worker.OcaTimeInterval r15, r16;
   Worker.OcaDBz r13, r14;
   Worker.OcaFrequency r10, r11, r12;

   // Each property is read once through its native getter before any hashing is done.
   Worker.OcaFrequency r7 = MinFrequency1;
   r12 = MaxFrequency1;
   r11 = MinFrequency2;
   r10 = MaxFrequency2;
   r14 = MinLevel;
   r13 = MaxLevel;
   r16 = MinSweepTime;
   r15 = MaxSweepTime;

   // The property hashes are XORed into the base hash, and since XOR is order-free the chain's
   // order does not change the result. A Min and Max pair holding the same value have equal hashes
   // that cancel: with MinLevel and MaxLevel both 0, that pair adds nothing.
   r6 = base.GetHashCode () ^ r15.GetHashCode ();
   r5 = r16.GetHashCode () ^ r6;
   r4 = r13.GetHashCode () ^ r5;
   r3 = r14.GetHashCode () ^ r4;
   r2 = r10.GetHashCode () ^ r3;
   r1 = r11.GetHashCode () ^ r2;
   rv = r12.GetHashCode () ^ r1;
   int r8 = r7.GetHashCode () ^ rv;

   // Keeps this alive until the last native read has returned.
   GC.KeepAlive (this);
   return r8;
  }

  #region explicit cast operators
  unsafe public static implicit operator
	void*
	 (
	  OcaSignalGeneratorConstructionParameters value)
  {
   // Hands out the wrapper's own native pointer, not a new object; a null value fails here because
   // Native is read directly.
   return ((global::OcaSignalGeneratorConstructionParameters*) value.Native);
  }

  unsafe public static explicit operator
	OcaSignalGeneratorConstructionParameters
	 (
	  void* value)
  {
   // Builds a new native object from the pointer through the private constructor, so the returned
   // wrapper holds a separate native instance rather than the passed pointer.
   return new OcaSignalGeneratorConstructionParameters ((global::OcaSignalGeneratorConstructionParameters*)value);
  }
  #endregion explicit cast operators
 }
}
