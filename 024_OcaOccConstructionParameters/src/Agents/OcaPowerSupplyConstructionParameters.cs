/*
 * Wraps a native power-supply parameter block, allocated with size 88, and exposes its supply type
 * and model-information string. Constructors allocate the block and call the native construct
 * function, either empty, from another instance, or from a raw pointer. They keep the result in
 * Native and free the block if that function throws. Type is read and written directly as an enum
 * field. ModelInfo is read through a NativeModule accessor and written by copying the string
 * struct into the block.
 */
using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Helpers;
using Oca.Occ.DataTypes.Management;

namespace Oca.Occ.ConstructionParameters.Agents
{
	[global::System.Serializable]
	public class OcaPowerSupplyConstructionParameters : global::Oca.Occ.ConstructionParameters.Agents.OcaAgentConstructionParameters
	{
		protected OcaPowerSupplyConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Used by the explicit void* operator. A new block is allocated and initialised from
		/// native, rather than native being stored.
		/// </summary>
		private protected unsafe OcaPowerSupplyConstructionParameters(global::OcaPowerSupplyConstructionParameters* native)
		{
			// The allocation size 88 is repeated in the delete below, and both must change
			// together.
			global::OcaPowerSupplyConstructionParameters* memory = (global::OcaPowerSupplyConstructionParameters*)NativeModule.@new(88ul);
			global::OcaPowerSupplyConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				if (memory != null)
				{
					// When memory is null this call is skipped and Native becomes null.
					constructed = NativeModule.ConstructPowerSupplyParameters(memory, native);
				}
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					// Runs only if the construct call threw. The just-allocated block is freed so
					// it is not left without an owner.
					NativeModule.delete((void*)memory, 88ul);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Copy constructor: throws ArgumentNullException for null, then constructs from source's
		/// native block.
		/// </summary>
		public unsafe OcaPowerSupplyConstructionParameters(global::Oca.Occ.ConstructionParameters.Agents.OcaPowerSupplyConstructionParameters source)
		{
			if (null == source)
			{
				throw new global::System.ArgumentNullException("source");
			}
			global::OcaPowerSupplyConstructionParameters* memory = (global::OcaPowerSupplyConstructionParameters*)NativeModule.@new(88ul);
			global::OcaPowerSupplyConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				if (memory != null)
				{
					constructed = NativeModule.ConstructPowerSupplyParameters(memory, (global::OcaPowerSupplyConstructionParameters*)source.Native);
				}
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 88ul);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Default constructor: the block is initialised by the one-argument construct call.
		/// </summary>
		public unsafe OcaPowerSupplyConstructionParameters()
		{
			global::OcaPowerSupplyConstructionParameters* memory = (global::OcaPowerSupplyConstructionParameters*)NativeModule.@new(88ul);
			global::OcaPowerSupplyConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				if (memory != null)
				{
					constructed = NativeModule.ConstructPowerSupplyParameters(memory);
				}
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 88ul);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		public unsafe global::Oca.Occ.DataTypes.Management.OcaPowerSupplyType Type
		{
			get
			{
				// Enum-to-enum casts keep the underlying number. A native value 2 becomes the
				// managed member numbered 2, and a number with no named member passes through
				// unchanged.
				var result = (global::Oca.Occ.DataTypes.Management.OcaPowerSupplyType)((global::OcaPowerSupplyConstructionParameters*)Native)->Type;
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				((global::OcaPowerSupplyConstructionParameters*)Native)->Type = (global::OcaPowerSupplyType)value;
				GC.KeepAlive(this);
			}
		}

		public unsafe global::Oca.Occ.DataTypes.OcaString ModelInfo
		{
			get
			{
				// Cast to void* so OcaString's explicit pointer conversion builds the managed
				// string from the accessor's result.
				var result = (global::Oca.Occ.DataTypes.OcaString)(void*)NativeModule.GetPowerSupplyModelInfo((global::OcaPowerSupplyConstructionParameters*)Native);
				global::System.GC.KeepAlive(this);
				return result;
			}

			set
			{
				((global::OcaPowerSupplyConstructionParameters*)Native)->ModelInfo = *(global::OcaString*)value.op_Implicit();
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public override int GetHashCode()
		{
			// XOR of the Type hash, the ModelInfo hash and base's hash. ModelInfo is fetched
			// through its accessor each time.
			var result = ((((global::Oca.Occ.DataTypes.Management.OcaPowerSupplyType)Type).GetHashCode() ^ ModelInfo.GetHashCode()) ^ base.GetHashCode());
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Native as the concrete power-supply pointer.
		/// </summary>
		internal unsafe global::OcaPowerSupplyConstructionParameters* op_Implicit()
		{
			return (global::OcaPowerSupplyConstructionParameters*)Native;
		}

		/// <summary>
		/// Produces a wrapper over a fresh block built from value, not over value itself.
		/// </summary>
		public static unsafe explicit operator OcaPowerSupplyConstructionParameters(void* value)
		{
			return new OcaPowerSupplyConstructionParameters((global::OcaPowerSupplyConstructionParameters*)value);
		}
	}
}
