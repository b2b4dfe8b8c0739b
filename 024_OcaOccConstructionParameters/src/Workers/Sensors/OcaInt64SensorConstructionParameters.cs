/*
 * Wraps a native 64-bit integer sensor construction-parameters object, allocated as 80 bytes
 * through NativeModule, and exposes its minimum and maximum readings as OcaInt64. Apart from the
 * serialization constructor, each constructor allocates the memory, constructs the native object
 * in it (empty, from another wrapper's native object, or from a raw pointer), releases the memory
 * if construction throws, and keeps the result as the base's Native pointer. The readings pass
 * between OcaInt64 and long by explicit casts, and GetHashCode mixes both with the base hash.
 */
using global::System;
using global::System.IO;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::vc.cppcli;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
	[Serializable]
	public unsafe class OcaInt64SensorConstructionParameters : OcaBasicSensorConstructionParameters
	{
		protected OcaInt64SensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Constructs a new native object from the pointer passed in; that pointer is not stored.
		/// </summary>
		private protected OcaInt64SensorConstructionParameters(global::OcaInt64SensorConstructionParameters* native)
		{
			// The 80 here must match the count given to delete below, or the failure path would
			// free a different size than it allocated.
			global::OcaInt64SensorConstructionParameters* memory = (global::OcaInt64SensorConstructionParameters*)NativeModule.@new(80uL);
			global::OcaInt64SensorConstructionParameters* constructed;
			try
			{
				global::OcaInt64SensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructInt64SensorParameters(memory, native));
				constructed = instance;
				// Nulling memory once construction succeeds keeps the finally block from freeing
				// memory now held by the constructed object.
				memory = null;
			}
			finally
			{
				if (memory != null)
				{
					NativeModule.delete(memory, 80uL);
				}
			}
			// A null allocation leaves constructed null, so Native becomes null.
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		public OcaInt64SensorConstructionParameters(OcaInt64SensorConstructionParameters source)
		{
			// Comparing as object gives a pure reference check, unaffected by any equality
			// operator on the type.
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaInt64SensorConstructionParameters* memory = (global::OcaInt64SensorConstructionParameters*)NativeModule.@new(80uL);
			global::OcaInt64SensorConstructionParameters* constructed;
			try
			{
				global::OcaInt64SensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructInt64SensorParameters(memory, (global::OcaInt64SensorConstructionParameters*)source.Native));
				constructed = instance;
				memory = null;
			}
			finally
			{
				if (memory != null)
				{
					NativeModule.delete(memory, 80uL);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			// Keeps source reachable until its native pointer has been passed to the construction
			// call.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		public OcaInt64SensorConstructionParameters()
		{
			global::OcaInt64SensorConstructionParameters* memory = (global::OcaInt64SensorConstructionParameters*)NativeModule.@new(80uL);
			global::OcaInt64SensorConstructionParameters* constructed;
			try
			{
				global::OcaInt64SensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructInt64SensorParameters(memory));
				constructed = instance;
				memory = null;
			}
			finally
			{
				if (memory != null)
				{
					NativeModule.delete(memory, 80uL);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		public Oca.Occ.DataTypes.OcaInt64 MinReading
		{
			get
			{
				// The long read from the native object becomes an OcaInt64 through an explicit
				// cast.
				Oca.Occ.DataTypes.OcaInt64 result = (Oca.Occ.DataTypes.OcaInt64)NativeModule.GetInt64SensorMinReading((global::OcaInt64SensorConstructionParameters*)Native);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				// The explicit conversion to long supplies the value stored on the native side.
				NativeModule.SetInt64SensorMinReading((global::OcaInt64SensorConstructionParameters*)Native, (long)value);
				GC.KeepAlive(this);
			}
		}

		public Oca.Occ.DataTypes.OcaInt64 MaxReading
		{
			get
			{
				Oca.Occ.DataTypes.OcaInt64 result = (Oca.Occ.DataTypes.OcaInt64)NativeModule.GetInt64SensorMaxReading((global::OcaInt64SensorConstructionParameters*)Native);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				NativeModule.SetInt64SensorMaxReading((global::OcaInt64SensorConstructionParameters*)Native, (long)value);
				GC.KeepAlive(this);
			}
		}

		public override int GetHashCode()
		{
			Oca.Occ.DataTypes.OcaInt64 minReading = MinReading;
			Oca.Occ.DataTypes.OcaInt64 maxReading = MaxReading;
			// Example: base 12, maximum 10 gives 12 ^ 10 = 6, then minimum 6 gives 6 ^ 6 = 0, so
			// distinct nonzero parts can cancel out.
			int combined = base.GetHashCode() ^ maxReading.GetHashCode();
			int result = minReading.GetHashCode() ^ combined;
			GC.KeepAlive(this);
			return result;
		}

		[SpecialName]
		internal global::OcaInt64SensorConstructionParameters* op_Implicit()
		{
			return (global::OcaInt64SensorConstructionParameters*)Native;
		}

		/// <summary>
		/// Wraps a fresh native object built from the one value points to, without keeping value.
		/// </summary>
		public static explicit operator OcaInt64SensorConstructionParameters(void* value)
		{
			return new OcaInt64SensorConstructionParameters((global::OcaInt64SensorConstructionParameters*)value);
		}
	}
}
