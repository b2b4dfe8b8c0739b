/*
 * Wraps a native 16-bit integer sensor construction-parameters object, allocated as 72 bytes
 * through NativeModule, and exposes its minimum and maximum readings as OcaInt16. Apart from the
 * serialization constructor, each constructor allocates the memory, constructs the native object
 * in it (empty, from another wrapper's native object, or from a raw pointer), frees the memory if
 * construction throws, and stores the result as the base's Native pointer. The reading properties
 * convert between OcaInt16 and the short that NativeModule reads and writes, and GetHashCode reads
 * both back to mix them with the base hash.
 */
using global::System;
using global::System.IO;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::vc.cppcli;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
	[Serializable]
	public unsafe class OcaInt16SensorConstructionParameters : OcaBasicSensorConstructionParameters
	{
		protected OcaInt16SensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Constructs a new native object from the given pointer; the wrapper owns the new object
		/// rather than the pointer it was given.
		/// </summary>
		private protected OcaInt16SensorConstructionParameters(global::OcaInt16SensorConstructionParameters* native)
		{
			global::OcaInt16SensorConstructionParameters* memory = (global::OcaInt16SensorConstructionParameters*)NativeModule.@new(72uL);
			global::OcaInt16SensorConstructionParameters* constructed;
			try
			{
				global::OcaInt16SensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructInt16SensorParameters(memory, native));
				constructed = instance;
				// Clearing memory here marks the allocation as taken over by the constructed
				// object, so the finally block leaves it alone.
				memory = null;
			}
			finally
			{
				if (memory != null)
				{
					NativeModule.delete(memory, 72uL);
				}
			}
			// A null result from @new leaves Native null rather than raising an error at this
			// point.
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		public OcaInt16SensorConstructionParameters(OcaInt16SensorConstructionParameters source)
		{
			// The object cast forces a reference check that no user-defined equality operator can
			// affect.
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaInt16SensorConstructionParameters* memory = (global::OcaInt16SensorConstructionParameters*)NativeModule.@new(72uL);
			global::OcaInt16SensorConstructionParameters* constructed;
			try
			{
				global::OcaInt16SensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructInt16SensorParameters(memory, (global::OcaInt16SensorConstructionParameters*)source.Native));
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
			// Keeps source alive until its native pointer has been used by the construction call.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		public OcaInt16SensorConstructionParameters()
		{
			global::OcaInt16SensorConstructionParameters* memory = (global::OcaInt16SensorConstructionParameters*)NativeModule.@new(72uL);
			global::OcaInt16SensorConstructionParameters* constructed;
			try
			{
				global::OcaInt16SensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructInt16SensorParameters(memory));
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

		public Oca.Occ.DataTypes.OcaInt16 MinReading
		{
			get
			{
				// The native side stores the reading as a plain short, which is converted to
				// OcaInt16 by an explicit cast.
				short raw = NativeModule.GetInt16SensorMinReading((global::OcaInt16SensorConstructionParameters*)Native);
				Oca.Occ.DataTypes.OcaInt16 result = (Oca.Occ.DataTypes.OcaInt16)raw;
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				// The value is narrowed to the native short through OcaInt16's explicit conversion
				// before being written.
				NativeModule.SetInt16SensorMinReading((global::OcaInt16SensorConstructionParameters*)Native, (short)value);
				GC.KeepAlive(this);
			}
		}

		public Oca.Occ.DataTypes.OcaInt16 MaxReading
		{
			get
			{
				short raw = NativeModule.GetInt16SensorMaxReading((global::OcaInt16SensorConstructionParameters*)Native);
				Oca.Occ.DataTypes.OcaInt16 result = (Oca.Occ.DataTypes.OcaInt16)raw;
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				NativeModule.SetInt16SensorMaxReading((global::OcaInt16SensorConstructionParameters*)Native, (short)value);
				GC.KeepAlive(this);
			}
		}

		public override int GetHashCode()
		{
			Oca.Occ.DataTypes.OcaInt16 minReading = MinReading;
			Oca.Occ.DataTypes.OcaInt16 maxReading = MaxReading;
			// Worked example: a base hash of 6 and a maximum hash of 3 give 6 ^ 3 = 5, and a
			// minimum hash of 5 then gives 5 ^ 5 = 0, so nonzero parts can combine to zero.
			int combined = base.GetHashCode() ^ maxReading.GetHashCode();
			int result = minReading.GetHashCode() ^ combined;
			GC.KeepAlive(this);
			return result;
		}

		[SpecialName]
		internal global::OcaInt16SensorConstructionParameters* op_Implicit()
		{
			return (global::OcaInt16SensorConstructionParameters*)Native;
		}

		/// <summary>
		/// Builds a separate native object from the one value points to; the wrapper does not keep
		/// value.
		/// </summary>
		public static explicit operator OcaInt16SensorConstructionParameters(void* value)
		{
			return new OcaInt16SensorConstructionParameters((global::OcaInt16SensorConstructionParameters*)value);
		}
	}
}
