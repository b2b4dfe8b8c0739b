/*
 * Wraps a native 32-bit integer sensor construction-parameters object, allocated as 72 bytes
 * through NativeModule, and exposes its minimum and maximum readings as OcaInt32. Apart from the
 * serialization constructor, each constructor allocates the memory, constructs the native object
 * in it (empty, copied from another wrapper's native object, or from a raw pointer), frees the
 * memory if construction throws, and keeps the result as the base's Native pointer. The readings
 * move between OcaInt32 and int by explicit casts, and GetHashCode combines both with the base
 * hash.
 */
using global::System;
using global::System.IO;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::vc.cppcli;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
	[Serializable]
	public unsafe class OcaInt32SensorConstructionParameters : OcaBasicSensorConstructionParameters
	{
		protected OcaInt32SensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Builds a fresh native object from the given pointer, and the wrapper keeps only the
		/// fresh one.
		/// </summary>
		private protected OcaInt32SensorConstructionParameters(global::OcaInt32SensorConstructionParameters* native)
		{
			global::OcaInt32SensorConstructionParameters* memory = (global::OcaInt32SensorConstructionParameters*)NativeModule.@new(72uL);
			global::OcaInt32SensorConstructionParameters* constructed;
			try
			{
				global::OcaInt32SensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructInt32SensorParameters(memory, native));
				constructed = instance;
				// After a successful construction the memory belongs to the object, so nulling the
				// local prevents the finally block from freeing it.
				memory = null;
			}
			finally
			{
				if (memory != null)
				{
					NativeModule.delete(memory, 72uL);
				}
			}
			// If allocation returned null, construction is skipped and Native is left null.
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		public OcaInt32SensorConstructionParameters(OcaInt32SensorConstructionParameters source)
		{
			// The reference check through object cannot be altered by any == operator on the type.
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaInt32SensorConstructionParameters* memory = (global::OcaInt32SensorConstructionParameters*)NativeModule.@new(72uL);
			global::OcaInt32SensorConstructionParameters* constructed;
			try
			{
				global::OcaInt32SensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructInt32SensorParameters(memory, (global::OcaInt32SensorConstructionParameters*)source.Native));
				constructed = instance;
				memory = null;
			}
			finally
			{
				if (memory != null)
				{
					NativeModule.delete(memory, 72uL);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			// Source has to stay reachable until its native pointer has been consumed by the
			// construction call.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		public OcaInt32SensorConstructionParameters()
		{
			global::OcaInt32SensorConstructionParameters* memory = (global::OcaInt32SensorConstructionParameters*)NativeModule.@new(72uL);
			global::OcaInt32SensorConstructionParameters* constructed;
			try
			{
				global::OcaInt32SensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructInt32SensorParameters(memory));
				constructed = instance;
				memory = null;
			}
			finally
			{
				if (memory != null)
				{
					NativeModule.delete(memory, 72uL);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		public Oca.Occ.DataTypes.OcaInt32 MinReading
		{
			get
			{
				// The int read from the native object is converted to OcaInt32 by explicit cast.
				Oca.Occ.DataTypes.OcaInt32 result = (Oca.Occ.DataTypes.OcaInt32)NativeModule.GetInt32SensorMinReading((global::OcaInt32SensorConstructionParameters*)Native);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				// OcaInt32's explicit conversion yields the int that the native setter stores.
				NativeModule.SetInt32SensorMinReading((global::OcaInt32SensorConstructionParameters*)Native, (int)value);
				GC.KeepAlive(this);
			}
		}

		public Oca.Occ.DataTypes.OcaInt32 MaxReading
		{
			get
			{
				Oca.Occ.DataTypes.OcaInt32 result = (Oca.Occ.DataTypes.OcaInt32)NativeModule.GetInt32SensorMaxReading((global::OcaInt32SensorConstructionParameters*)Native);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				NativeModule.SetInt32SensorMaxReading((global::OcaInt32SensorConstructionParameters*)Native, (int)value);
				GC.KeepAlive(this);
			}
		}

		public override int GetHashCode()
		{
			Oca.Occ.DataTypes.OcaInt32 minReading = MinReading;
			Oca.Occ.DataTypes.OcaInt32 maxReading = MaxReading;
			// XOR mixing means swapping the two readings gives the same hash, and a minimum and
			// maximum with equal hashes cancel to 0, leaving just the base hash.
			int combined = base.GetHashCode() ^ maxReading.GetHashCode();
			int result = minReading.GetHashCode() ^ combined;
			GC.KeepAlive(this);
			return result;
		}

		[SpecialName]
		internal global::OcaInt32SensorConstructionParameters* op_Implicit()
		{
			return (global::OcaInt32SensorConstructionParameters*)Native;
		}

		/// <summary>
		/// The wrapper constructs its own native object from the pointed-to one and does not retain
		/// value.
		/// </summary>
		public static explicit operator OcaInt32SensorConstructionParameters(void* value)
		{
			return new OcaInt32SensorConstructionParameters((global::OcaInt32SensorConstructionParameters*)value);
		}
	}
}
