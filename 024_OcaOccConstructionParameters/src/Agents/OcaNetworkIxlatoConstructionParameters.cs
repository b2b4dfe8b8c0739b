/*
 * Concrete network parameters type with no fields of its own. It supplies the native allocation
 * and construction that the abstract network base lacks, so every property it exposes comes from
 * that base and acts on the native object built here. On a failed construct call, the allocated
 * memory is freed again.
 */
namespace Oca.Occ.ConstructionParameters.Agents
{
	using System;

	[global::System.Serializable]
	public class OcaNetworkIxlatoConstructionParameters : Oca.Occ.ConstructionParameters.Agents.OcaNetworkConstructionParameters
	{
		/// <summary>
		/// Only forwards to the base serialization constructor; no native object is allocated here.
		/// </summary>
		protected OcaNetworkIxlatoConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Builds a separate native object from the given pointer; Native takes the construct
		/// result, not the argument.
		/// </summary>
		private protected unsafe OcaNetworkIxlatoConstructionParameters (global::OcaNetworkIxlatoConstructionParameters* native)
		{
			var memory = (global::OcaNetworkIxlatoConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaNetworkIxlatoConstructionParameters)));
			// Stays false if the construct call throws, which is the only case where the finally
			// block frees the memory.
			bool constructed = false;
			global::OcaNetworkIxlatoConstructionParameters* created;
			try {
				// When allocation returns null, no construction happens and Native becomes null.
				created = memory != null ? global::NativeMethods.ConstructNetworkIxlatoConstructionParameters(memory, native) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaNetworkIxlatoConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			global::System.GC.KeepAlive(this);
		}

		public unsafe OcaNetworkIxlatoConstructionParameters (Oca.Occ.ConstructionParameters.Agents.OcaNetworkIxlatoConstructionParameters source)
		{
			if (null == (object)source)
				throw new global::System.ArgumentNullException("source");
			var memory = (global::OcaNetworkIxlatoConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaNetworkIxlatoConstructionParameters)));
			bool constructed = false;
			global::OcaNetworkIxlatoConstructionParameters* created;
			try {
				created = memory != null ? global::NativeMethods.ConstructNetworkIxlatoConstructionParameters(memory, (global::OcaNetworkIxlatoConstructionParameters*)source.Native) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaNetworkIxlatoConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			// Keeps source reachable while native code copies from its raw Native pointer.
			global::System.GC.KeepAlive(source);
			global::System.GC.KeepAlive(this);
		}

		public unsafe OcaNetworkIxlatoConstructionParameters ()
		{
			var memory = (global::OcaNetworkIxlatoConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaNetworkIxlatoConstructionParameters)));
			bool constructed = false;
			global::OcaNetworkIxlatoConstructionParameters* created;
			try {
				created = memory != null ? global::NativeMethods.ConstructNetworkIxlatoConstructionParameters(memory) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaNetworkIxlatoConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			global::System.GC.KeepAlive(this);
		}

		public override int GetHashCode()
		{
			// Adds nothing, because this type has no fields of its own; the network fields are
			// already mixed into the base hash.
			return base.GetHashCode();
		}

		public static unsafe explicit operator Oca.Occ.ConstructionParameters.Agents.OcaNetworkIxlatoConstructionParameters (void* value)
		{
			// Each conversion creates a new wrapper owning its own native copy through the private
			// pointer constructor.
			return new Oca.Occ.ConstructionParameters.Agents.OcaNetworkIxlatoConstructionParameters((global::OcaNetworkIxlatoConstructionParameters*)value);
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		internal unsafe global::OcaNetworkIxlatoConstructionParameters* op_Implicit() {
			return (global::OcaNetworkIxlatoConstructionParameters*)Native;
		}

	}
}
