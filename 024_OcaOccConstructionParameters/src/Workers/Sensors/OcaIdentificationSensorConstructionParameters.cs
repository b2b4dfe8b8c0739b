/*
 * Wraps a native identification-sensor construction-parameters object in a managed, serializable
 * class that derives from the sensor parameters wrapper. Apart from the serialization constructor,
 * each constructor allocates 64 bytes through NativeModule, constructs the native object in that
 * memory (empty, from another wrapper's native object, or from a raw native pointer), and stores
 * the result as the base's Native pointer. The internal op_Implicit method returns that pointer
 * typed, and the explicit conversion from void* produces a new wrapper built from the pointed-to
 * object.
 */
using global::System;
using global::System.IO;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::vc.cppcli;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
	[Serializable]
	public unsafe class OcaIdentificationSensorConstructionParameters : OcaSensorConstructionParameters
	{
		protected OcaIdentificationSensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Builds a new native object in fresh memory from the one passed in; the wrapper keeps the
		/// new object, not the passed pointer.
		/// </summary>
		private protected OcaIdentificationSensorConstructionParameters(global::OcaIdentificationSensorConstructionParameters* native)
		{
			global::OcaIdentificationSensorConstructionParameters* memory = (global::OcaIdentificationSensorConstructionParameters*)NativeModule.@new(64uL);
			global::OcaIdentificationSensorConstructionParameters* constructed;
			try
			{
				global::OcaIdentificationSensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructIdentificationSensorParameters(memory, native));
				constructed = instance;
				// Nulling memory after construction succeeds means the finally block frees the raw
				// allocation only when the construction call threw.
				memory = null;
			}
			finally
			{
				if (memory != null)
				{
					NativeModule.delete(memory, 64uL);
				}
			}
			// If @new returned null, construction is skipped, constructed is null, and Native ends
			// up null instead of an exception being raised here.
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		public OcaIdentificationSensorConstructionParameters(OcaIdentificationSensorConstructionParameters source)
		{
			// Casting to object makes this a plain reference check that no user-defined equality
			// operator can change.
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaIdentificationSensorConstructionParameters* memory = (global::OcaIdentificationSensorConstructionParameters*)NativeModule.@new(64uL);
			global::OcaIdentificationSensorConstructionParameters* constructed;
			try
			{
				global::OcaIdentificationSensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructIdentificationSensorParameters(memory, (global::OcaIdentificationSensorConstructionParameters*)source.Native));
				constructed = instance;
				memory = null;
			}
			finally
			{
				if (memory != null)
				{
					NativeModule.delete(memory, 64uL);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			// Keeps source reachable until its native pointer has been read and used for the
			// construction.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		public OcaIdentificationSensorConstructionParameters()
		{
			global::OcaIdentificationSensorConstructionParameters* memory = (global::OcaIdentificationSensorConstructionParameters*)NativeModule.@new(64uL);
			global::OcaIdentificationSensorConstructionParameters* constructed;
			try
			{
				global::OcaIdentificationSensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructIdentificationSensorParameters(memory));
				constructed = instance;
				memory = null;
			}
			finally
			{
				if (memory != null)
				{
					NativeModule.delete(memory, 64uL);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The class adds no readings of its own, so the hash is the base one.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		[SpecialName]
		internal global::OcaIdentificationSensorConstructionParameters* op_Implicit()
		{
			return (global::OcaIdentificationSensorConstructionParameters*)Native;
		}

		public static explicit operator OcaIdentificationSensorConstructionParameters(void* value)
		{
			return new OcaIdentificationSensorConstructionParameters((global::OcaIdentificationSensorConstructionParameters*)value);
		}
	}
}
