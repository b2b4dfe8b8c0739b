/*
 * Wraps a native stream-connector parameter block, allocated with size 96, exposing the owning
 * network's object number, the advertised connector ID, a source-or-sink direction and a pin
 * count. Constructors allocate the block, run the native construct call (empty, from another
 * instance, or from a raw pointer) and keep the result in Native, freeing the block if the call
 * throws. OwnerNetwork, SourceOrSink and PinCount are plain fields converted by cast. IDAdvertised
 * goes through a NativeModule accessor on read and through a pointer to its __Internal layout on
 * write. GetHashCode folds all four with the base hash.
 */
using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;
using Oca.Occ.DataTypes.Network.Media;

namespace Oca.Occ.ConstructionParameters.Agents
{
	[global::System.Serializable]
	public class OcaStreamConnectorConstructionParameters : global::Oca.Occ.ConstructionParameters.Agents.OcaAgentConstructionParameters
	{
		protected OcaStreamConnectorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Used by the explicit void* operator. A new block is allocated and initialised from
		/// native.
		/// </summary>
		private protected unsafe OcaStreamConnectorConstructionParameters(global::OcaStreamConnectorConstructionParameters* native)
		{
			// The size 96 must stay equal to the one passed to delete below.
			global::OcaStreamConnectorConstructionParameters* memory = (global::OcaStreamConnectorConstructionParameters*)NativeModule.@new(96ul);
			global::OcaStreamConnectorConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				// Null allocation: construction is skipped and Native becomes null.
				if (memory != null)
				{
					constructed = NativeModule.ConstructStreamConnectorParameters(memory, native);
				}
				succeeded = true;
			}
			finally
			{
				// Entered with succeeded false only after the construct call threw, so the block
				// is freed and the exception continues.
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 96ul);
				}
			}
			// Upcast to the root pointer. Each property casts it back to the stream-connector
			// native type.
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Copy constructor: rejects null, then builds from source's native block.
		/// </summary>
		public unsafe OcaStreamConnectorConstructionParameters(global::Oca.Occ.ConstructionParameters.Agents.OcaStreamConnectorConstructionParameters source)
		{
			if (null == source)
			{
				throw new global::System.ArgumentNullException("source");
			}
			global::OcaStreamConnectorConstructionParameters* memory = (global::OcaStreamConnectorConstructionParameters*)NativeModule.@new(96ul);
			global::OcaStreamConnectorConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				if (memory != null)
				{
					constructed = NativeModule.ConstructStreamConnectorParameters(memory, (global::OcaStreamConnectorConstructionParameters*)source.Native);
				}
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 96ul);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Default constructor: the block is set up by the one-argument construct call.
		/// </summary>
		public unsafe OcaStreamConnectorConstructionParameters()
		{
			global::OcaStreamConnectorConstructionParameters* memory = (global::OcaStreamConnectorConstructionParameters*)NativeModule.@new(96ul);
			global::OcaStreamConnectorConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				if (memory != null)
				{
					constructed = NativeModule.ConstructStreamConnectorParameters(memory);
				}
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 96ul);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		public unsafe global::Oca.Occ.DataTypes.Framework.OcaONo OwnerNetwork
		{
			get
			{
				// The native field is a uint. The managed OcaONo is produced by cast, and the
				// setter casts back with (uint).
				var result = ((global::Oca.Occ.DataTypes.Framework.OcaONo)((global::OcaStreamConnectorConstructionParameters*)Native)->OwnerNetwork);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				((global::OcaStreamConnectorConstructionParameters*)Native)->OwnerNetwork = (uint)value;
				GC.KeepAlive(this);
			}
		}

		public unsafe global::Oca.Occ.DataTypes.Network.Media.OcaStreamConnectorID IDAdvertised
		{
			get
			{
				// Unlike the other object-valued properties, the accessor's result is cast to
				// OcaStreamConnectorID directly, without a void* step.
				var result = (global::Oca.Occ.DataTypes.Network.Media.OcaStreamConnectorID)NativeModule.GetStreamConnectorIDAdvertised((global::OcaStreamConnectorConstructionParameters*)Native);
				GC.KeepAlive(this);
				return result;
			}

			set
			{
				((global::OcaStreamConnectorConstructionParameters*)Native)->IDAdvertised = *(global::Oca.Occ.DataTypes.Network.Media.OcaStreamConnectorID.__Internal*)value;
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public unsafe global::Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaSourceOrSink SourceOrSink
		{
			get
			{
				// Enum cast by underlying number in both directions, with no check that the number
				// names a member.
				var result = (global::Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaSourceOrSink)((global::OcaStreamConnectorConstructionParameters*)Native)->SourceOrSink;
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				((global::OcaStreamConnectorConstructionParameters*)Native)->SourceOrSink = (global::OcaNetworkMediaSourceOrSink)value;
				GC.KeepAlive(this);
			}
		}

		public unsafe global::Oca.Occ.DataTypes.OcaUint16 PinCount
		{
			get
			{
				// Stored natively as a UInt16. A value of 65535 is the largest the field can hold.
				UInt16 result = ((global::OcaStreamConnectorConstructionParameters*)Native)->PinCount;
				global::Oca.Occ.DataTypes.OcaUint16 converted = (global::Oca.Occ.DataTypes.OcaUint16)result;
				GC.KeepAlive(this);
				return converted;
			}
			set
			{
				((global::OcaStreamConnectorConstructionParameters*)Native)->PinCount = (ushort)value;
				GC.KeepAlive(this);
			}
		}

		public override int GetHashCode()
		{
			// XORs the owner network, pin count, direction and advertised ID hashes with base's
			// hash. For example, an owner network and pin count that both hash to 7 cancel each
			// other, since 7 ^ 7 = 0.
			var result = (((((global::Oca.Occ.DataTypes.Framework.OcaONo)OwnerNetwork).GetHashCode() ^ ((global::Oca.Occ.DataTypes.OcaUint16)PinCount).GetHashCode()) ^ ((global::Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaSourceOrSink)SourceOrSink).GetHashCode()) ^ IDAdvertised.GetHashCode()) ^ base.GetHashCode();
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Native as the concrete stream-connector pointer.
		/// </summary>
		internal unsafe global::OcaStreamConnectorConstructionParameters* op_Implicit()
		{
			return (global::OcaStreamConnectorConstructionParameters*)Native;
		}

		/// <summary>
		/// Wraps a fresh block built from value through the private protected constructor.
		/// </summary>
		public static unsafe explicit operator OcaStreamConnectorConstructionParameters(void* value)
		{
			return new OcaStreamConnectorConstructionParameters((global::OcaStreamConnectorConstructionParameters*)value);
		}
	}
}
