/*
 * Wraps a native physical-position parameter block, allocated with size 168, and exposes three
 * position descriptors: PositionDescriptor, MinPositionDescriptor and MaxPositionDescriptor.
 * Constructors allocate the block and run the native construct call, either empty, from another
 * instance, or from a raw pointer. They store the result in Native and free the block if that call
 * throws. Getters fetch each descriptor through a NativeModule accessor and turn the returned
 * pointer into a managed OcaPositionDescriptor. Setters copy the descriptor struct straight into
 * the matching field of the block. No ordering between the three descriptors is checked here.
 */
using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.ConstructionParameters.Agents
{
	[global::System.Serializable]
	public class OcaPhysicalPositionConstructionParameters : global::Oca.Occ.ConstructionParameters.Agents.OcaAgentConstructionParameters
	{
		protected OcaPhysicalPositionConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Reached from the explicit void* operator. It allocates its own block and builds it from
		/// native through the two-argument construct call.
		/// </summary>
		private protected unsafe OcaPhysicalPositionConstructionParameters(global::OcaPhysicalPositionConstructionParameters* native)
		{
			// The allocation and the delete in the finally block both use 168, and the two must
			// stay equal.
			global::OcaPhysicalPositionConstructionParameters* memory = (global::OcaPhysicalPositionConstructionParameters*)NativeModule.@new(168ul);
			global::OcaPhysicalPositionConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				// A null allocation skips construction, so Native ends up null.
				if (memory != null)
				{
					constructed = NativeModule.ConstructPhysicalPositionParameters(memory, native);
				}
				succeeded = true;
			}
			finally
			{
				// Reached with succeeded false only when the construct call threw. The block is
				// released and the exception propagates.
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 168ul);
				}
			}
			// Stored upcast to the root type. The descriptor members cast it back to the
			// physical-position native type.
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Copy constructor: null is rejected before anything is allocated. Then source's block is
		/// handed to the same construct call the raw-pointer path uses.
		/// </summary>
		public unsafe OcaPhysicalPositionConstructionParameters(global::Oca.Occ.ConstructionParameters.Agents.OcaPhysicalPositionConstructionParameters source)
		{
			if (null == source)
			{
				throw new global::System.ArgumentNullException("source");
			}
			global::OcaPhysicalPositionConstructionParameters* memory = (global::OcaPhysicalPositionConstructionParameters*)NativeModule.@new(168ul);
			global::OcaPhysicalPositionConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				if (memory != null)
				{
					constructed = NativeModule.ConstructPhysicalPositionParameters(memory, (global::OcaPhysicalPositionConstructionParameters*)source.Native);
				}
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 168ul);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			// Keeps source reachable until its native block has been read by the construct call.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Default constructor: the one-argument construct call initialises the block without a
		/// source.
		/// </summary>
		public unsafe OcaPhysicalPositionConstructionParameters()
		{
			global::OcaPhysicalPositionConstructionParameters* memory = (global::OcaPhysicalPositionConstructionParameters*)NativeModule.@new(168ul);
			global::OcaPhysicalPositionConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				if (memory != null)
				{
					constructed = NativeModule.ConstructPhysicalPositionParameters(memory);
				}
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 168ul);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		public unsafe global::Oca.Occ.DataTypes.Framework.OcaPositionDescriptor PositionDescriptor
		{
			get
			{
				// The accessor's result is cast to void* so that OcaPositionDescriptor's explicit
				// pointer conversion builds the managed value.
				var result = (global::Oca.Occ.DataTypes.Framework.OcaPositionDescriptor)(void*)NativeModule.GetPhysicalPositionPositionDescriptor((global::OcaPhysicalPositionConstructionParameters*)Native);
				global::System.GC.KeepAlive(this);
				return result;
			}

			set
			{
				((global::OcaPhysicalPositionConstructionParameters*)Native)->PositionDescriptor = *(global::OcaPositionDescriptor*)value.op_Implicit();
				// value must stay reachable until its struct has been read out of its native
				// memory.
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public unsafe global::Oca.Occ.DataTypes.Framework.OcaPositionDescriptor MinPositionDescriptor
		{
			get
			{
				var result = (global::Oca.Occ.DataTypes.Framework.OcaPositionDescriptor)(void*)NativeModule.GetPhysicalPositionMinPositionDescriptor((global::OcaPhysicalPositionConstructionParameters*)Native);
				global::System.GC.KeepAlive(this);
				return result;
			}

			set
			{
				((global::OcaPhysicalPositionConstructionParameters*)Native)->MinPositionDescriptor = *(global::OcaPositionDescriptor*)value.op_Implicit();
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public unsafe global::Oca.Occ.DataTypes.Framework.OcaPositionDescriptor MaxPositionDescriptor
		{
			get
			{
				var result = (global::Oca.Occ.DataTypes.Framework.OcaPositionDescriptor)(void*)NativeModule.GetPhysicalPositionMaxPositionDescriptor((global::OcaPhysicalPositionConstructionParameters*)Native);
				global::System.GC.KeepAlive(this);
				return result;
			}

			set
			{
				((global::OcaPhysicalPositionConstructionParameters*)Native)->MaxPositionDescriptor = *(global::OcaPositionDescriptor*)value.op_Implicit();
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public override int GetHashCode()
		{
			// Each term re-reads a descriptor through its native accessor. XOR does not depend on
			// order, so swapping the Min and Max descriptors gives the same hash, since a ^ b
			// equals b ^ a.
			var result = (((PositionDescriptor.GetHashCode() ^ MinPositionDescriptor.GetHashCode()) ^ MaxPositionDescriptor.GetHashCode()) ^ base.GetHashCode());
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Same address as Native, typed as the physical-position native struct.
		/// </summary>
		internal unsafe global::OcaPhysicalPositionConstructionParameters* op_Implicit()
		{
			return (global::OcaPhysicalPositionConstructionParameters*)Native;
		}

		/// <summary>
		/// Wraps a raw pointer by building a fresh block from it through the private protected
		/// constructor.
		/// </summary>
		public static unsafe explicit operator OcaPhysicalPositionConstructionParameters(void* value)
		{
			return new OcaPhysicalPositionConstructionParameters((global::OcaPhysicalPositionConstructionParameters*)value);
		}
	}
}
