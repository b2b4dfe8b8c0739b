/*
 * Wraps native numeric observer parameters made up of an observed property and a two-way flag.
 * Each constructor allocates native memory and runs a native construct routine into it. If
 * construction throws, the memory is freed again; otherwise the result is kept in the inherited
 * root pointer and cast back to this type by every member. ObservedProperty crosses as a pointer
 * into a wrapped native value, while TwoWay crosses as a plain bool. GetHashCode reads both
 * through their getters.
 */
namespace Oca.Occ.ConstructionParameters.Agents
{
	using System;

	[global::System.Serializable]
	public partial class OcaNumericObserverConstructionParameters : Oca.Occ.ConstructionParameters.Agents.OcaAgentConstructionParameters
	{
		/// <summary>
		/// Only forwards to the base serialization constructor; nothing is allocated here.
		/// </summary>
		protected OcaNumericObserverConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Creates a new native object from the given pointer with the same construct routine the
		/// copy constructor uses, so Native holds the construct result rather than the argument.
		/// </summary>
		private protected unsafe OcaNumericObserverConstructionParameters (global::OcaNumericObserverConstructionParameters* native)
		{
			var memory = (global::OcaNumericObserverConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaNumericObserverConstructionParameters)));
			// Becomes true only after the construct call returns, so an exception leaves it false
			// and the finally block frees the memory.
			bool constructed = false;
			global::OcaNumericObserverConstructionParameters* created;
			try {
				// A null allocation skips construction and leaves Native null.
				created = memory != null ? global::NativeMethods.ConstructNumericObserverConstructionParameters(memory, native) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaNumericObserverConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			global::System.GC.KeepAlive(this);
		}

		public unsafe OcaNumericObserverConstructionParameters (Oca.Occ.ConstructionParameters.Agents.OcaNumericObserverConstructionParameters source)
		{
			if (null == (object)source)
				throw new global::System.ArgumentNullException("source");
			var memory = (global::OcaNumericObserverConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaNumericObserverConstructionParameters)));
			bool constructed = false;
			global::OcaNumericObserverConstructionParameters* created;
			try {
				created = memory != null ? global::NativeMethods.ConstructNumericObserverConstructionParameters(memory, (global::OcaNumericObserverConstructionParameters*)source.Native) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaNumericObserverConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			// Keeps source reachable while native code copies from its raw pointer, which the
			// garbage collector does not track.
			global::System.GC.KeepAlive(source);
			global::System.GC.KeepAlive(this);
		}

		public unsafe OcaNumericObserverConstructionParameters ()
		{
			var memory = (global::OcaNumericObserverConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaNumericObserverConstructionParameters)));
			bool constructed = false;
			global::OcaNumericObserverConstructionParameters* created;
			try {
				created = memory != null ? global::NativeMethods.ConstructNumericObserverConstructionParameters(memory) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaNumericObserverConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			global::System.GC.KeepAlive(this);
		}

		public unsafe Oca.Occ.DataTypes.Framework.OcaProperty ObservedProperty {
			get
			{
				// Converts the native pointer result into a managed property through OcaProperty's
				// explicit conversion from void*.
				var result = (Oca.Occ.DataTypes.Framework.OcaProperty)(void*)global::NativeMethods.GetNumericObserverObservedProperty((global::OcaNumericObserverConstructionParameters*)Native);
				global::System.GC.KeepAlive(this);
				return result;
			}

			set {
				// The native call reads through a pointer into the property's storage during the call.
				global::NativeMethods.SetNumericObserverObservedProperty((global::OcaNumericObserverConstructionParameters*)this.Native, (global::OcaProperty*)value.op_Implicit());
				// Holding value reachable up to here keeps the property's storage valid until the
				// native setter returns.
				global::System.GC.KeepAlive((Oca.Occ.DataTypes.Framework.OcaProperty)value);
				global::System.GC.KeepAlive(this);
			}
		}

		public unsafe Oca.Occ.DataTypes.OcaBoolean TwoWay {
			get {
				var __ret = (Oca.Occ.DataTypes.OcaBoolean)global::NativeMethods.GetNumericObserverTwoWay((global::OcaNumericObserverConstructionParameters*)this.Native);
				global::System.GC.KeepAlive(this);
				return __ret;
			}
			set {
				// The flag reaches native code as a bool through OcaBoolean's explicit conversion.
				global::NativeMethods.SetNumericObserverTwoWay((global::OcaNumericObserverConstructionParameters*)this.Native, (bool)value);
				global::System.GC.KeepAlive(this);
			}
		}

		public override int GetHashCode()
		{
			// XOR combines the base hash with both fields; for example, two objects that differ
			// only in TwoWay differ in exactly that one term.
			var __ret = base.GetHashCode() ^ ObservedProperty.GetHashCode() ^ TwoWay.GetHashCode();
			global::System.GC.KeepAlive(this);
			return __ret;
		}

		/// <summary>
		/// Each conversion creates a separate wrapper owning its own native copy through the
		/// private pointer constructor.
		/// </summary>
		public static unsafe explicit operator Oca.Occ.ConstructionParameters.Agents.OcaNumericObserverConstructionParameters (void* value)
		{
			return new Oca.Occ.ConstructionParameters.Agents.OcaNumericObserverConstructionParameters((global::OcaNumericObserverConstructionParameters*)value);
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		internal unsafe global::OcaNumericObserverConstructionParameters* op_Implicit() {
			return (global::OcaNumericObserverConstructionParameters*)Native;
		}

	}
}
