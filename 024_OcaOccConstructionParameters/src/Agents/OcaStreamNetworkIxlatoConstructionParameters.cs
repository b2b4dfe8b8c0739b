/*
 * Concrete stream-network parameter class backed by a native block allocated with size 112. It
 * adds no properties of its own and uses the advertised ID, link type and protocol accessors it
 * inherits, which read the same block through Native. Each constructor allocates the block and
 * runs the native construct call: empty, from another instance, or from a raw pointer. It then
 * stores the result in Native, or frees the block if the call throws.
 */
using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.ConstructionParameters.Agents
{
	[global::System.Serializable]
	public class OcaStreamNetworkIxlatoConstructionParameters : global::Oca.Occ.ConstructionParameters.Agents.OcaStreamNetworkConstructionParameters
	{
		protected OcaStreamNetworkIxlatoConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Behind the explicit void* operator. It allocates a separate block and constructs it from
		/// native.
		/// </summary>
		private protected unsafe OcaStreamNetworkIxlatoConstructionParameters(global::OcaStreamNetworkIxlatoConstructionParameters* native)
		{
			// The allocation size 112 must equal the size given to delete below.
			global::OcaStreamNetworkIxlatoConstructionParameters* memory = (global::OcaStreamNetworkIxlatoConstructionParameters*)NativeModule.@new(112ul);
			global::OcaStreamNetworkIxlatoConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				// Null memory skips construction and leaves Native null.
				if (memory != null)
				{
					constructed = NativeModule.ConstructStreamNetworkIxlatoParameters(memory, native);
				}
				succeeded = true;
			}
			finally
			{
				// Reached with succeeded false only if the construct call threw. The block is
				// freed and the exception propagates.
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 112ul);
				}
			}
			// The base's parameterless constructor ran first and set nothing, so this assignment
			// is what makes the inherited accessors usable.
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Copy constructor: a null source throws before allocating, then source's block feeds the
		/// construct call.
		/// </summary>
		public unsafe OcaStreamNetworkIxlatoConstructionParameters(global::Oca.Occ.ConstructionParameters.Agents.OcaStreamNetworkIxlatoConstructionParameters source)
		{
			if (null == source)
			{
				throw new global::System.ArgumentNullException("source");
			}
			global::OcaStreamNetworkIxlatoConstructionParameters* memory = (global::OcaStreamNetworkIxlatoConstructionParameters*)NativeModule.@new(112ul);
			global::OcaStreamNetworkIxlatoConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				if (memory != null)
				{
					constructed = NativeModule.ConstructStreamNetworkIxlatoParameters(memory, (global::OcaStreamNetworkIxlatoConstructionParameters*)source.Native);
				}
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 112ul);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Default constructor: the one-argument construct call initialises the block.
		/// </summary>
		public unsafe OcaStreamNetworkIxlatoConstructionParameters()
		{
			global::OcaStreamNetworkIxlatoConstructionParameters* memory = (global::OcaStreamNetworkIxlatoConstructionParameters*)NativeModule.@new(112ul);
			global::OcaStreamNetworkIxlatoConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				if (memory != null)
				{
					constructed = NativeModule.ConstructStreamNetworkIxlatoParameters(memory);
				}
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 112ul);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		public override int GetHashCode()
		{
			// No fields of its own, so the hash is exactly the stream-network hash.
			var result = base.GetHashCode();
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Native as the concrete native pointer.
		/// </summary>
		internal unsafe global::OcaStreamNetworkIxlatoConstructionParameters* op_Implicit()
		{
			return (global::OcaStreamNetworkIxlatoConstructionParameters*)Native;
		}

		/// <summary>
		/// Wraps a fresh block built from value, not value itself.
		/// </summary>
		public static unsafe explicit operator OcaStreamNetworkIxlatoConstructionParameters(void* value)
		{
			return new OcaStreamNetworkIxlatoConstructionParameters((global::OcaStreamNetworkIxlatoConstructionParameters*)value);
		}
	}
}
