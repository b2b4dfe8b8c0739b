/*
 * Wraps a native 8-bit integer sensor construction-parameters object, allocated as 72 bytes
 * through NativeModule, and exposes its minimum and maximum readings as OcaInt8. Apart from the
 * serialization constructor, each constructor allocates the memory, constructs the native object
 * in it (empty, from another wrapper's native object, or from a raw pointer), frees the memory if
 * construction throws, and keeps the result as the base's Native pointer. The readings move
 * between OcaInt8 and sbyte by explicit casts, and GetHashCode mixes both with the base hash.
 */
using global::System;
using global::System.IO;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::vc.cppcli;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
	[Serializable]
	public unsafe class OcaInt8SensorConstructionParameters : OcaBasicSensorConstructionParameters
	{
		protected OcaInt8SensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Makes a new native object from the given pointer; the wrapper holds only the new object.
		/// </summary>
		private protected OcaInt8SensorConstructionParameters(global::OcaInt8SensorConstructionParameters* native)
		{
			global::OcaInt8SensorConstructionParameters* memory = (global::OcaInt8SensorConstructionParameters*)NativeModule.@new(72uL);
			global::OcaInt8SensorConstructionParameters* constructed;
			try
			{
				global::OcaInt8SensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructInt8SensorParameters(memory, native));
				constructed = instance;
				// Clearing the local hands the memory over to the constructed object, so the
				// finally block frees it only when construction failed.
				memory = null;
			}
			finally
			{
				if (memory != null)
				{
					NativeModule.delete(memory, 72uL);
				}
			}
			// When @new returned null, no construction happens and Native is set to null.
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		public OcaInt8SensorConstructionParameters(OcaInt8SensorConstructionParameters source)
		{
			// The cast to object makes this a reference test that user-defined operators cannot
			// override.
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaInt8SensorConstructionParameters* memory = (global::OcaInt8SensorConstructionParameters*)NativeModule.@new(72uL);
			global::OcaInt8SensorConstructionParameters* constructed;
			try
			{
				global::OcaInt8SensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructInt8SensorParameters(memory, (global::OcaInt8SensorConstructionParameters*)source.Native));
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
			// Source must not be collected before its native pointer has been used for the
			// construction.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		public OcaInt8SensorConstructionParameters()
		{
			global::OcaInt8SensorConstructionParameters* memory = (global::OcaInt8SensorConstructionParameters*)NativeModule.@new(72uL);
			global::OcaInt8SensorConstructionParameters* constructed;
			try
			{
				global::OcaInt8SensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructInt8SensorParameters(memory));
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

		public Oca.Occ.DataTypes.OcaInt8 MinReading
		{
			get
			{
				// The native reading is a signed byte and becomes an OcaInt8 through an explicit
				// cast.
				sbyte raw = NativeModule.GetInt8SensorMinReading((global::OcaInt8SensorConstructionParameters*)Native);
				Oca.Occ.DataTypes.OcaInt8 result = (Oca.Occ.DataTypes.OcaInt8)raw;
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				// OcaInt8's explicit conversion produces the sbyte written to the native object.
				NativeModule.SetInt8SensorMinReading((global::OcaInt8SensorConstructionParameters*)Native, (sbyte)value);
				GC.KeepAlive(this);
			}
		}

		public Oca.Occ.DataTypes.OcaInt8 MaxReading
		{
			get
			{
				sbyte raw = NativeModule.GetInt8SensorMaxReading((global::OcaInt8SensorConstructionParameters*)Native);
				Oca.Occ.DataTypes.OcaInt8 result = (Oca.Occ.DataTypes.OcaInt8)raw;
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				NativeModule.SetInt8SensorMaxReading((global::OcaInt8SensorConstructionParameters*)Native, (sbyte)value);
				GC.KeepAlive(this);
			}
		}

		public override int GetHashCode()
		{
			Oca.Occ.DataTypes.OcaInt8 minReading = MinReading;
			Oca.Occ.DataTypes.OcaInt8 maxReading = MaxReading;
			// Both readings are XORed into the base hash, so exchanging minimum and maximum leaves
			// the hash unchanged.
			int combined = base.GetHashCode() ^ maxReading.GetHashCode();
			int result = minReading.GetHashCode() ^ combined;
			GC.KeepAlive(this);
			return result;
		}

		[SpecialName]
		internal global::OcaInt8SensorConstructionParameters* op_Implicit()
		{
			return (global::OcaInt8SensorConstructionParameters*)Native;
		}

		/// <summary>
		/// The wrapper makes its own native object from the pointed-to one and keeps no reference
		/// to value.
		/// </summary>
		public static explicit operator OcaInt8SensorConstructionParameters(void* value)
		{
			return new OcaInt8SensorConstructionParameters((global::OcaInt8SensorConstructionParameters*)value);
		}
	}
}
