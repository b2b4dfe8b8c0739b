/*
 * Wraps a native numeric-observer-list parameter block, allocated with size 72, in a managed class
 * that exposes its observed-property list and its TwoWay flag. Each constructor allocates the
 * block with NativeModule.@new and runs a native construct call on it. The call is either empty,
 * fed from another managed instance, or fed from a raw pointer. The result is stored in the
 * inherited Native pointer, and the block is freed if that call throws. Properties then read and
 * write the block in place by casting Native back to the concrete native type.
 */
using System;
using System.Collections.ObjectModel;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.ConstructionParameters.Agents
{
	[global::System.Serializable]
	public class OcaNumericObserverListConstructionParameters : global::Oca.Occ.ConstructionParameters.Agents.OcaAgentConstructionParameters
	{
		protected OcaNumericObserverListConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Used by the explicit void* operator at the end of the class. It does not store native
		/// itself: it allocates a fresh block and passes both to the two-argument construct call,
		/// and Native becomes that call's result.
		/// </summary>
		private protected unsafe OcaNumericObserverListConstructionParameters(global::OcaNumericObserverListConstructionParameters* native)
		{
			// This size must match the one passed to delete in the finally block, or the block is
			// released with the wrong size.
			global::OcaNumericObserverListConstructionParameters* memory = (global::OcaNumericObserverListConstructionParameters*)NativeModule.@new(72ul);
			global::OcaNumericObserverListConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				// If the allocation returns null, the construct call is skipped, constructed stays
				// null, and Native is set to null.
				if (memory != null)
				{
					constructed = NativeModule.ConstructNumericObserverListParameters(memory, native);
				}
				succeeded = true;
			}
			finally
			{
				// succeeded is set only after the construct call returns, so false here means that
				// call threw. The block is freed and the exception keeps propagating, so no
				// wrapper is returned.
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 72ul);
				}
			}
			// Native is typed as the root parameter pointer. Every member below casts it back to
			// this class's native type, which holds because each constructor here fills it with
			// that type.
			Native = (global::OcaRootConstructionParameters*)constructed;
			// Keeps the wrapper reachable until the native work above has finished.
			GC.KeepAlive(this);
		}

		public unsafe OcaNumericObserverListConstructionParameters(global::Oca.Occ.ConstructionParameters.Agents.OcaNumericObserverListConstructionParameters source)
		{
			if (null == source)
			{
				throw new global::System.ArgumentNullException("source");
			}
			global::OcaNumericObserverListConstructionParameters* memory = (global::OcaNumericObserverListConstructionParameters*)NativeModule.@new(72ul);
			global::OcaNumericObserverListConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				if (memory != null)
				{
					constructed = NativeModule.ConstructNumericObserverListParameters(memory, (global::OcaNumericObserverListConstructionParameters*)source.Native);
				}
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 72ul);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			// source is kept alive too, because after its Native was read nothing else here
			// referenced it.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		public unsafe OcaNumericObserverListConstructionParameters()
		{
			global::OcaNumericObserverListConstructionParameters* memory = (global::OcaNumericObserverListConstructionParameters*)NativeModule.@new(72ul);
			global::OcaNumericObserverListConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				if (memory != null)
				{
					constructed = NativeModule.ConstructNumericObserverListParameters(memory);
				}
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 72ul);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		public unsafe global::System.Collections.ObjectModel.ReadOnlyCollection<global::Oca.Occ.DataTypes.Framework.OcaProperty> ObservedProperties
		{
			get
			{
				// The list is converted from the native field on every read, and there is no
				// setter.
				var result = NativeConverter.ConvertNativeToManaged(((global::OcaNumericObserverListConstructionParameters*)Native)->ObservedProperties);
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe global::Oca.Occ.DataTypes.OcaBoolean TwoWay
		{
			get
			{
				// The native field is a plain bool: it is converted to OcaBoolean on read and cast
				// back with (bool) on write.
				bool result = ((global::OcaNumericObserverListConstructionParameters*)Native)->TwoWay;
				global::Oca.Occ.DataTypes.OcaBoolean converted = (global::Oca.Occ.DataTypes.OcaBoolean)result;
				GC.KeepAlive(this);
				return converted;
			}
			set
			{
				((global::OcaNumericObserverListConstructionParameters*)Native)->TwoWay = (bool)value;
				GC.KeepAlive(this);
			}
		}

		public override int GetHashCode()
		{
			// Only the number of observed properties contributes, not which ones. For example, a
			// count of 3 (an int hashes to itself) with a base hash of 5 gives 3 ^ 5 = 6 before
			// TwoWay's hash is mixed in.
			var result = ((ObservedProperties.Count.GetHashCode() ^ base.GetHashCode()) ^ ((global::Oca.Occ.DataTypes.OcaBoolean)TwoWay).GetHashCode());
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Returns the same address held in Native, typed as the concrete native struct, for code
		/// in this assembly.
		/// </summary>
		internal unsafe global::OcaNumericObserverListConstructionParameters* op_Implicit()
		{
			return (global::OcaNumericObserverListConstructionParameters*)Native;
		}

		/// <summary>
		/// Goes through the private protected constructor, so the wrapper holds a newly allocated
		/// block rather than value itself.
		/// </summary>
		public static unsafe explicit operator OcaNumericObserverListConstructionParameters(void* value)
		{
			return new OcaNumericObserverListConstructionParameters((global::OcaNumericObserverListConstructionParameters*)value);
		}
	}
}
