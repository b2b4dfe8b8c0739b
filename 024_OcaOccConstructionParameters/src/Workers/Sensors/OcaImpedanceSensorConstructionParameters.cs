/*
 * Wraps a native impedance-sensor construction-parameters object, allocated as 96 bytes through
 * NativeModule, and exposes its minimum and maximum readings as managed OcaImpedance values. The
 * non-serialization constructors share one pattern: allocate, construct in place, free on failure,
 * then store the result as the base's Native pointer. Readings cross the boundary as native
 * pointers: the getters turn the pointer NativeModule returns into an OcaImpedance, and the
 * setters pass the native pointer behind the given value. GetHashCode reads both readings back
 * through these getters and mixes them with the base hash.
 */
using global::System;
using global::System.IO;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::vc.cppcli;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
	[Serializable]
	public unsafe class OcaImpedanceSensorConstructionParameters : OcaSensorConstructionParameters
	{
		protected OcaImpedanceSensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		private protected OcaImpedanceSensorConstructionParameters(global::OcaImpedanceSensorConstructionParameters* native)
		{
			// The same byte count is handed to delete on the failure path below, so the two
			// numbers must stay equal if the size changes.
			global::OcaImpedanceSensorConstructionParameters* memory = (global::OcaImpedanceSensorConstructionParameters*)NativeModule.@new(96uL);
			global::OcaImpedanceSensorConstructionParameters* constructed;
			try
			{
				global::OcaImpedanceSensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructImpedanceSensorParameters(memory, native));
				constructed = instance;
				// Once construction has succeeded the memory belongs to the constructed object, so
				// clearing the local stops the finally block from freeing it.
				memory = null;
			}
			finally
			{
				if (memory != null)
				{
					NativeModule.delete(memory, 96uL);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		public OcaImpedanceSensorConstructionParameters(OcaImpedanceSensorConstructionParameters source)
		{
			// The object cast keeps this a reference comparison regardless of any == operator the
			// type declares.
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaImpedanceSensorConstructionParameters* memory = (global::OcaImpedanceSensorConstructionParameters*)NativeModule.@new(96uL);
			global::OcaImpedanceSensorConstructionParameters* constructed;
			try
			{
				global::OcaImpedanceSensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructImpedanceSensorParameters(memory, (global::OcaImpedanceSensorConstructionParameters*)source.Native));
				constructed = instance;
				memory = null;
			}
			finally
			{
				if (memory != null)
				{
					NativeModule.delete(memory, 96uL);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			// Source must stay reachable until its native pointer has been passed to the
			// construction call.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		public OcaImpedanceSensorConstructionParameters()
		{
			global::OcaImpedanceSensorConstructionParameters* memory = (global::OcaImpedanceSensorConstructionParameters*)NativeModule.@new(96uL);
			global::OcaImpedanceSensorConstructionParameters* constructed;
			try
			{
				global::OcaImpedanceSensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructImpedanceSensorParameters(memory));
				constructed = instance;
				memory = null;
			}
			finally
			{
				if (memory != null)
				{
					NativeModule.delete(memory, 96uL);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The setter hands the native impedance behind value to the native object.
		/// </summary>
		public Oca.Occ.DataTypes.Worker.OcaImpedance MinReading
		{
			get
			{
				// The native getter returns a pointer, which OcaImpedance's explicit conversion
				// from void* turns into a managed value.
				var result = (Oca.Occ.DataTypes.Worker.OcaImpedance)(void*)NativeModule.GetImpedanceSensorMinReading((global::OcaImpedanceSensorConstructionParameters*)Native);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				NativeModule.SetImpedanceSensorMinReading((global::OcaImpedanceSensorConstructionParameters*)Native, (OcaImpedance*)value.op_Implicit());
				// Value must stay reachable until the native setter has finished with the pointer
				// taken from it.
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public Oca.Occ.DataTypes.Worker.OcaImpedance MaxReading
		{
			get
			{
				var result = (Oca.Occ.DataTypes.Worker.OcaImpedance)(void*)NativeModule.GetImpedanceSensorMaxReading((global::OcaImpedanceSensorConstructionParameters*)Native);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				NativeModule.SetImpedanceSensorMaxReading((global::OcaImpedanceSensorConstructionParameters*)Native, (OcaImpedance*)value.op_Implicit());
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public override int GetHashCode()
		{
			// XOR ignores order and cancels equal parts: if both readings hash to 9, 9 ^ 9 = 0 and
			// the result is the base hash alone. Both readings are fetched from the native object
			// on each call, so the hash follows their current values.
			int readingsHash = MinReading.GetHashCode() ^ MaxReading.GetHashCode();
			int result = base.GetHashCode() ^ readingsHash;
			GC.KeepAlive(this);
			return result;
		}

		[SpecialName]
		internal global::OcaImpedanceSensorConstructionParameters* op_Implicit()
		{
			return (global::OcaImpedanceSensorConstructionParameters*)Native;
		}

		/// <summary>
		/// The wrapper builds its own native object from the pointed-to one and does not keep value
		/// itself.
		/// </summary>
		public static explicit operator OcaImpedanceSensorConstructionParameters(void* value)
		{
			return new OcaImpedanceSensorConstructionParameters((global::OcaImpedanceSensorConstructionParameters*)value);
		}
	}
}
