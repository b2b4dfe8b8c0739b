/*
 * Wraps native media clock parameters made up of a clock type, a domain ID and a list of supported
 * rates. Each constructor allocates native memory and runs a native construct routine into it. If
 * that routine throws, the memory is freed; otherwise the result is kept in the inherited root
 * pointer and cast back to this type by every member. Type and DomainID are read and written with
 * direct casts. RatesSupported is read-only and is converted into a managed collection on each
 * read.
 */
namespace Oca.Occ.ConstructionParameters.Agents
{
	using System;

	[global::System.Serializable]
	public class OcaMediaClockConstructionParameters : Oca.Occ.ConstructionParameters.Agents.OcaAgentConstructionParameters
	{
		/// <summary>
		/// Only forwards to the base serialization constructor; any Native value comes from the
		/// base.
		/// </summary>
		protected OcaMediaClockConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Creates a new native object from the one at the given pointer; Native holds the
		/// construct result rather than the argument.
		/// </summary>
		private protected unsafe OcaMediaClockConstructionParameters (global::OcaMediaClockConstructionParameters* native)
		{
			var memory = (global::OcaMediaClockConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaMediaClockConstructionParameters)));
			// Set to true only after the construct call returns, so a throwing constructor leaves
			// it false and triggers the free in the finally block.
			bool constructed = false;
			global::OcaMediaClockConstructionParameters* created;
			try {
				// A null allocation skips the construct call and leaves Native null.
				created = memory != null ? global::NativeMethods.ConstructMediaClockConstructionParameters(memory, native) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaMediaClockConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			global::System.GC.KeepAlive(this);
		}

		public unsafe OcaMediaClockConstructionParameters (Oca.Occ.ConstructionParameters.Agents.OcaMediaClockConstructionParameters source)
		{
			if (null == (object)source)
				throw new global::System.ArgumentNullException("source");
			var memory = (global::OcaMediaClockConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaMediaClockConstructionParameters)));
			bool constructed = false;
			global::OcaMediaClockConstructionParameters* created;
			try {
				created = memory != null ? global::NativeMethods.ConstructMediaClockConstructionParameters(memory, (global::OcaMediaClockConstructionParameters*)source.Native) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaMediaClockConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			// Keeps source reachable while native code copies from its raw pointer.
			global::System.GC.KeepAlive(source);
			global::System.GC.KeepAlive(this);
		}

		public unsafe OcaMediaClockConstructionParameters ()
		{
			var memory = (global::OcaMediaClockConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaMediaClockConstructionParameters)));
			bool constructed = false;
			global::OcaMediaClockConstructionParameters* created;
			try {
				created = memory != null ? global::NativeMethods.ConstructMediaClockConstructionParameters(memory) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaMediaClockConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			global::System.GC.KeepAlive(this);
		}

		public unsafe Oca.Occ.DataTypes.Sampling.OcaMediaClockType Type {
			get {
				// Each read calls native code anew, with no managed copy kept between reads.
				var __ret = (Oca.Occ.DataTypes.Sampling.OcaMediaClockType)global::NativeMethods.GetMediaClockType((global::OcaMediaClockConstructionParameters*)this.Native);
				global::System.GC.KeepAlive(this);
				return __ret;
			}
			set {
				global::NativeMethods.SetMediaClockType((global::OcaMediaClockConstructionParameters*)this.Native, (global::OcaMediaClockType)value);
				global::System.GC.KeepAlive(this);
			}
		}

		public unsafe Oca.Occ.DataTypes.OcaUint16 DomainID {
			get {
				var __ret = (Oca.Occ.DataTypes.OcaUint16)global::NativeMethods.GetMediaClockDomainID((global::OcaMediaClockConstructionParameters*)this.Native);
				global::System.GC.KeepAlive(this);
				return __ret;
			}
			set {
				// The managed DomainID reaches native code as a ushort through OcaUint16's
				// explicit conversion.
				global::NativeMethods.SetMediaClockDomainID((global::OcaMediaClockConstructionParameters*)this.Native, (ushort)value);
				global::System.GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// No setter is defined, so the supported rates cannot be replaced through this wrapper.
		/// </summary>
		public unsafe global::System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.Clocking.OcaMediaClockRate> RatesSupported {
			get {
				// The converter builds a ReadOnlyCollection from the native list returned for this
				// object.
				var __ret = global::Oca.Occ.DataTypes.Helpers.MediaClockRateListConverter.ConvertNativeToManaged(global::NativeMethods.GetMediaClockRatesSupported((global::OcaMediaClockConstructionParameters*)this.Native));
				global::System.GC.KeepAlive(this);
				return __ret;
			}
		}

		public override int GetHashCode()
		{
			// RatesSupported returns a new collection on each read, so only its element count
			// is combined to keep the hash repeatable for one object.
			var __ret = base.GetHashCode() ^ DomainID.GetHashCode() ^ Type.GetHashCode() ^ RatesSupported.Count.GetHashCode();
			global::System.GC.KeepAlive(this);
			return __ret;
		}

		/// <summary>
		/// Each conversion creates a separate wrapper owning its own native copy through the
		/// private pointer constructor.
		/// </summary>
		public static unsafe explicit operator Oca.Occ.ConstructionParameters.Agents.OcaMediaClockConstructionParameters (void* value)
		{
			return new Oca.Occ.ConstructionParameters.Agents.OcaMediaClockConstructionParameters((global::OcaMediaClockConstructionParameters*)value);
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		internal unsafe global::OcaMediaClockConstructionParameters* op_Implicit() {
			return (global::OcaMediaClockConstructionParameters*)Native;
		}

	}
}
