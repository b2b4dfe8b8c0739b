using System;

using Oca.Occ.DataTypes;
using Worker = Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
 /// <summary>
 /// OcaPanBalanceConstructionParameters
 /// 
 /// Object that carries the construction parameters for an OcaPanBalance
 /// 
 /// </summary>
 [Serializable]
 public class OcaPanBalanceConstructionParameters
  : OcaActuatorConstructionParameters

 {
  protected OcaPanBalanceConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
  {
  }

  #region constructors
  /// <summary>
  /// Wraps a pointer that the caller keeps owning: the native constructor is given it and a fresh
  /// native object is stored, so later changes through this wrapper do not reach the caller's
  /// object.
  /// </summary>
  private protected unsafe
	OcaPanBalanceConstructionParameters
	 (global::OcaPanBalanceConstructionParameters* native)
  {
   Native = (global::OcaRootConstructionParameters*) new global::OcaPanBalanceConstructionParameters (native);
   // Keeps this wrapper reachable until Native has been assigned, so it cannot be collected while
   // the native allocation is still being handed over.
   GC.KeepAlive (this);
  }

  /// <summary>
  /// Default Constructor 
  /// </summary>
  public unsafe
	OcaPanBalanceConstructionParameters ()
  {
   Native = (global::OcaRootConstructionParameters*) new global::OcaPanBalanceConstructionParameters ();
   GC.KeepAlive (this);
  }

  /// <summary>
  /// Copy constructor
  /// </summary>
  /// <param name="source">source object to be copied</param>
  public unsafe
	OcaPanBalanceConstructionParameters
	 (OcaPanBalanceConstructionParameters source)
  {
   if (null == source) { throw new ArgumentNullException ("source"); }

   // Builds a separate native copy from the source's native object, so the two wrappers never
   // share state and a change to one does not show in the other.
   Native = (global::OcaRootConstructionParameters*) new global::OcaPanBalanceConstructionParameters (((global::OcaPanBalanceConstructionParameters*) source.Native));
   // The source must stay alive until its Native pointer has been read and copied, or the native
   // object could be released mid-copy.
   GC.KeepAlive (source);
   GC.KeepAlive (this);
  }
  #endregion constructors

  // my properties
  #region properties

  /// <summary>
  /// Minimum ChannelA/ChannelB value
  /// <p>The inverse ratio of the gains is restricted to be at least this value.</p>
  /// </summary>
  public unsafe OcaFloat32
	MinPosition
  {
   get
   {
    // Every accessor reads straight from the native object, so the value is not cached on the
    // managed side and always reflects the latest setter call.
    float rv = ((global::OcaPanBalanceConstructionParameters*) Native)->MinPosition ();
    OcaFloat32 r = ((OcaFloat32) (rv));
    GC.KeepAlive (this);
    return r;
   }

   // Only the float is passed down; nothing here checks that MinPosition stays at or below
   // MaxPosition.
   set { ((global::OcaPanBalanceConstructionParameters*) Native)->MinPosition ((float) (value)); GC.KeepAlive (this); }
  }


  /// <summary>
  /// Maximum ChannelA/ChannelB value
  /// <p>The inverse ratio of the gains is restricted to be no larger than this value.</p>
  /// </summary>
  public unsafe OcaFloat32
	MaxPosition
  {
   get
   {
    float rv = ((global::OcaPanBalanceConstructionParameters*) Native)->MaxPosition ();
    OcaFloat32 r = ((OcaFloat32) (rv));
    GC.KeepAlive (this);
    return r;
   }

   set { ((global::OcaPanBalanceConstructionParameters*) Native)->MaxPosition ((float) (value)); GC.KeepAlive (this); }
  }


  /// <summary>
  /// Minimum IL per ideal response at the Midpoint
  /// 
  /// </summary>
  /// <remarks> This property is intended to limit the response change at the midpoint</remarks>
  /// This response change is due to the non-linear shaping of the response.
  public unsafe Worker.OcaDB
	MinMidpointGain
  {
   get
   {
    float rv = ((global::OcaPanBalanceConstructionParameters*) Native)->MinMidpointGain ();
    Worker.OcaDB r = ((Worker.OcaDB) (rv));
    GC.KeepAlive (this);
    return r;
   }

   set { ((global::OcaPanBalanceConstructionParameters*) Native)->MinMidpointGain ((float) (value)); GC.KeepAlive (this); }
  }


  /// <summary>
  /// Maximum IL per ideal response at the Midpoint
  /// 
  /// </summary>
  /// <remarks> This property is intended to limit the response change at the midpoint</remarks>
  /// This response change is due to the non-linear shaping of the response.
  public unsafe Worker.OcaDB
	MaxMidpointGain
  {
   get
   {
    float rv = ((global::OcaPanBalanceConstructionParameters*) Native)->MaxMidpointGain ();
    Worker.OcaDB r = ((Worker.OcaDB) (rv));
    GC.KeepAlive (this);
    return r;
   }

   set { ((global::OcaPanBalanceConstructionParameters*) Native)->MaxMidpointGain ((float) (value)); GC.KeepAlive (this); }
  }

  #endregion properties

  /// <summary>
  /// Return the hash code of this object, suitable for dictionary indexing purposes
  /// </summary>
  /// <returns>the hash code of this object</returns>
  public override int
	GetHashCode ()
  {
   int rv, r1, r2, r3;
   Worker.OcaDB r10, r11;
   OcaFloat32 r9;

   OcaFloat32 r4 = MinPosition;
   r9 = MaxPosition;
   r11 = MinMidpointGain;
   r10 = MaxMidpointGain;

   // Folds the base hash with each limit by XOR, so two objects with equal limits and an equal
   // base part hash the same. Because XOR cancels, swapping two equal-typed limits gives the same
   // hash.
   r3 = base.GetHashCode () ^ r10.GetHashCode ();
   r2 = r11.GetHashCode () ^ r3;
   r1 = r9.GetHashCode () ^ r2;
   rv = r4.GetHashCode () ^ r1;

   // Holds this object alive through the property reads above, which all go through Native.
   GC.KeepAlive (this);
   return rv;
  }

  #region explicit cast operators
  unsafe public static implicit operator
	void*
	 (
	  OcaPanBalanceConstructionParameters value)
  {
   // Returns the native pointer owned by this wrapper without copying it; it is valid only while
   // the wrapper is alive, and a null value throws NullReferenceException.
   return ((global::OcaPanBalanceConstructionParameters*) value.Native);
  }

  unsafe public static explicit operator
	OcaPanBalanceConstructionParameters
	 (
	  void* value)
  {
   // Goes through the protected constructor, so the result holds its own copy and the given
   // pointer stays owned by the caller.
   return new OcaPanBalanceConstructionParameters ((global::OcaPanBalanceConstructionParameters*)value);
  }
  #endregion explicit cast operators
 }
}
