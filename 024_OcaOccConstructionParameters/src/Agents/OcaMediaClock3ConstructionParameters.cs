/*
 * Wraps native media clock parameters: availability, time source object number, time offset,
 * current rate, and a map of supported rates keyed by object number. Constructors allocate native
 * memory and run a native construct routine into it. If construction throws, the memory is freed;
 * otherwise the result is stored as the inherited root pointer. Scalar-like fields cross the
 * boundary with plain casts, and CurrentRate crosses as a wrapped native pointer. SupportedRates
 * is rebuilt as a managed dictionary by a converter on each read, and GetHashCode reads every
 * field through these getters.
 */
namespace Oca.Occ.ConstructionParameters.Agents
{
	using System;
	using System.Collections.Generic;

	[global::System.Serializable]
	public partial class OcaMediaClock3ConstructionParameters : Oca.Occ.ConstructionParameters.Agents.OcaAgentConstructionParameters
	{
		/// <summary>
		/// Only forwards to the base serialization constructor; no native memory is allocated here.
		/// </summary>
		protected OcaMediaClock3ConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Builds a separate native object from the given pointer with the same construct routine
		/// the copy constructor uses; Native takes the construct result, not the argument.
		/// </summary>
		private protected unsafe OcaMediaClock3ConstructionParameters (global::OcaMediaClock3ConstructionParameters* native)
		{
			var memory = (global::OcaMediaClock3ConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaMediaClock3ConstructionParameters)));
			// Stays false if the construct call throws, which is the only case where the finally
			// block frees the memory.
			bool constructed = false;
			global::OcaMediaClock3ConstructionParameters* created;
			try {
				// When allocation yields null, no construction is attempted and Native becomes
				// null.
				created = memory != null ? global::NativeMethods.ConstructMediaClock3ConstructionParameters(memory, native) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaMediaClock3ConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			global::System.GC.KeepAlive(this);
		}

		public unsafe OcaMediaClock3ConstructionParameters (Oca.Occ.ConstructionParameters.Agents.OcaMediaClock3ConstructionParameters source)
		{
			if (null == (object)source)
				throw new global::System.ArgumentNullException("source");
			var memory = (global::OcaMediaClock3ConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaMediaClock3ConstructionParameters)));
			bool constructed = false;
			global::OcaMediaClock3ConstructionParameters* created;
			try {
				created = memory != null ? global::NativeMethods.ConstructMediaClock3ConstructionParameters(memory, (global::OcaMediaClock3ConstructionParameters*)source.Native) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaMediaClock3ConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			// Holds source reachable while native code copies from its raw Native pointer, which
			// the garbage collector cannot see.
			global::System.GC.KeepAlive(source);
			global::System.GC.KeepAlive(this);
		}

		public unsafe OcaMediaClock3ConstructionParameters ()
		{
			var memory = (global::OcaMediaClock3ConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaMediaClock3ConstructionParameters)));
			bool constructed = false;
			global::OcaMediaClock3ConstructionParameters* created;
			try {
				created = memory != null ? global::NativeMethods.ConstructMediaClock3ConstructionParameters(memory) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaMediaClock3ConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			global::System.GC.KeepAlive(this);
		}

		public unsafe Oca.Occ.DataTypes.Clocking.OcaMediaClockAvailability Availability {
			get {
				// Every get goes straight to native storage with nothing cached, so two reads can
				// differ if a setter ran in between.
				var __ret = (Oca.Occ.DataTypes.Clocking.OcaMediaClockAvailability)global::NativeMethods.GetMediaClock3Availability((global::OcaMediaClock3ConstructionParameters*)this.Native);
				global::System.GC.KeepAlive(this);
				return __ret;
			}
			set {
				global::NativeMethods.SetMediaClock3Availability((global::OcaMediaClock3ConstructionParameters*)this.Native, (global::OcaMediaClockAvailability)value);
				global::System.GC.KeepAlive(this);
			}
		}

		public unsafe Oca.Occ.DataTypes.Framework.OcaONo TimeSourceONo {
			get {
				var __ret = (Oca.Occ.DataTypes.Framework.OcaONo)global::NativeMethods.GetMediaClock3TimeSourceONo((global::OcaMediaClock3ConstructionParameters*)this.Native);
				global::System.GC.KeepAlive(this);
				return __ret;
			}
			set {
				// The object number is passed as a uint here, and the offset below as a ulong,
				// each through its type's explicit conversion.
				global::NativeMethods.SetMediaClock3TimeSourceONo((global::OcaMediaClock3ConstructionParameters*)this.Native, (uint)value);
				global::System.GC.KeepAlive(this);
			}
		}

		public unsafe Oca.Occ.DataTypes.Clocking.OcaTimeOffset Offset {
			get {
				var __ret = (Oca.Occ.DataTypes.Clocking.OcaTimeOffset)global::NativeMethods.GetMediaClock3Offset((global::OcaMediaClock3ConstructionParameters*)this.Native);
				global::System.GC.KeepAlive(this);
				return __ret;
			}
			set {
				global::NativeMethods.SetMediaClock3Offset((global::OcaMediaClock3ConstructionParameters*)this.Native, (ulong)value);
				global::System.GC.KeepAlive(this);
			}
		}

		public unsafe Oca.Occ.DataTypes.Clocking.OcaMediaClockRate CurrentRate {
			get
			{
				// Converts the native pointer result into a managed rate through
				// OcaMediaClockRate's explicit conversion from void*.
				var result = (Oca.Occ.DataTypes.Clocking.OcaMediaClockRate)(void*)global::NativeMethods.GetMediaClock3CurrentRate((global::OcaMediaClock3ConstructionParameters*)Native);
				global::System.GC.KeepAlive(this);
				return result;
			}

			set {
				// The native side reads through a pointer into
				// the value's storage during the call.
				global::NativeMethods.SetMediaClock3CurrentRate((global::OcaMediaClock3ConstructionParameters*)this.Native, (global::OcaMediaClockRate*)value.op_Implicit());
				// Holding value reachable up to this point keeps its storage valid for the whole
				// native call.
				global::System.GC.KeepAlive((Oca.Occ.DataTypes.Clocking.OcaMediaClockRate)value);
				global::System.GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// No setter is defined, so this wrapper offers no way to replace the supported rates.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<Oca.Occ.DataTypes.Framework.OcaONo, global::System.Collections.Generic.IEnumerable<Oca.Occ.DataTypes.Clocking.OcaMediaClockRate>> SupportedRates {
			get {
				// The converter turns the native result into a dictionary from object number to an
				// enumerable of rates.
				var __ret = global::Oca.Occ.DataTypes.Helpers.MediaClockRateDictionaryConverter.ConvertNativeToManaged(global::NativeMethods.GetMediaClock3SupportedRates((global::OcaMediaClock3ConstructionParameters*)this.Native));
				global::System.GC.KeepAlive(this);
				return __ret;
			}
		}

		public override int GetHashCode()
		{
			// SupportedRates yields a new dictionary on every read, so only its entry count is hashed,
			// which keeps this hash stable between calls on an unchanged object.
			var __ret = base.GetHashCode() ^ Availability.GetHashCode() ^ CurrentRate.GetHashCode() ^ SupportedRates.Count.GetHashCode() ^ Offset.GetHashCode() ^ TimeSourceONo.GetHashCode();
			global::System.GC.KeepAlive(this);
			return __ret;
		}

		/// <summary>
		/// Each conversion makes a new wrapper with its own native copy through the private pointer
		/// constructor.
		/// </summary>
		public static unsafe explicit operator Oca.Occ.ConstructionParameters.Agents.OcaMediaClock3ConstructionParameters (void* value)
		{
			return new Oca.Occ.ConstructionParameters.Agents.OcaMediaClock3ConstructionParameters((global::OcaMediaClock3ConstructionParameters*)value);
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		internal unsafe global::OcaMediaClock3ConstructionParameters* op_Implicit() {
			return (global::OcaMediaClock3ConstructionParameters*)Native;
		}

	}
}
