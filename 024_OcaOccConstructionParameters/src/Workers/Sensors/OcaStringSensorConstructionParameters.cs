/*
 * Wraps a native string-sensor construction-parameters object, allocated as 64 bytes through
 * NativeModule, in a managed, serializable class derived from the basic sensor parameters wrapper.
 * Apart from the serialization constructor, each constructor allocates the memory, constructs the
 * native object in it (empty, from another wrapper's native object, or from a raw pointer), and
 * keeps the result as the base's Native pointer. The internal op_Implicit method returns that
 * pointer typed, and the explicit conversion from void* creates a wrapper around a new object
 * built from the given one.
 */
using global::System;
using global::System.IO;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::vc.cppcli;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
	[Serializable]
	public unsafe class OcaStringSensorConstructionParameters : OcaBasicSensorConstructionParameters
	{
		protected OcaStringSensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Builds a separate native object from the pointer given; the wrapper does not store that
		/// pointer.
		/// </summary>
		private protected OcaStringSensorConstructionParameters(global::OcaStringSensorConstructionParameters* native)
		{
			global::OcaStringSensorConstructionParameters* memory = (global::OcaStringSensorConstructionParameters*)NativeModule.@new(64uL);
			global::OcaStringSensorConstructionParameters* constructed;
			try
			{
				global::OcaStringSensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructStringSensorParameters(memory, native));
				constructed = instance;
				// Only after construction succeeds is the local cleared, so the finally block
				// frees the memory just when the construction call threw.
				memory = null;
			}
			finally
			{
				if (memory != null)
				{
					NativeModule.delete(memory, 64uL);
				}
			}
			// A null allocation leaves Native null instead of failing here.
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		public OcaStringSensorConstructionParameters(OcaStringSensorConstructionParameters source)
		{
			// Casting to object keeps this a reference comparison, independent of any == operator.
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaStringSensorConstructionParameters* memory = (global::OcaStringSensorConstructionParameters*)NativeModule.@new(64uL);
			global::OcaStringSensorConstructionParameters* constructed;
			try
			{
				global::OcaStringSensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructStringSensorParameters(memory, (global::OcaStringSensorConstructionParameters*)source.Native));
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
			// Keeps source reachable until its native pointer has been used by the construction
			// call.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		public OcaStringSensorConstructionParameters()
		{
			global::OcaStringSensorConstructionParameters* memory = (global::OcaStringSensorConstructionParameters*)NativeModule.@new(64uL);
			global::OcaStringSensorConstructionParameters* constructed;
			try
			{
				global::OcaStringSensorConstructionParameters* instance = ((memory == null) ? null : NativeModule.ConstructStringSensorParameters(memory));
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
		/// No readings are added at this level, so the base hash is returned unchanged.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		[SpecialName]
		internal global::OcaStringSensorConstructionParameters* op_Implicit()
		{
			return (global::OcaStringSensorConstructionParameters*)Native;
		}

		public static explicit operator OcaStringSensorConstructionParameters(void* value)
		{
			return new OcaStringSensorConstructionParameters((global::OcaStringSensorConstructionParameters*)value);
		}
	}
}
