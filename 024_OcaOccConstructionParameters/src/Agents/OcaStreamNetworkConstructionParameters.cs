/*
 * Holds the stream-network fields shared by derived parameter classes: advertised node ID, link
 * type, control protocol and media protocol. The class is abstract and allocates nothing. Its
 * protected constructors are empty, and a concrete subclass constructor allocates the native block
 * and stores it in Native. Every accessor here casts Native to the stream-network native type, so
 * it relies on each subclass block being readable as that type.
 */
using System;
using System.Runtime.Serialization;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;
using Oca.Occ.DataTypes.Network;

namespace Oca.Occ.ConstructionParameters.Agents
{
	[global::System.Serializable]
	public abstract partial class OcaStreamNetworkConstructionParameters : global::Oca.Occ.ConstructionParameters.Agents.OcaAgentConstructionParameters
	{
		public unsafe global::Oca.Occ.DataTypes.Network.OcaNetworkNodeID IDAdvertised
		{
			get
			{
				// The void* cast selects OcaNetworkNodeID's explicit pointer conversion for the
				// accessor's result.
				var result = (global::Oca.Occ.DataTypes.Network.OcaNetworkNodeID)(void*)NativeModule.GetStreamNetworkIDAdvertised((global::OcaStreamNetworkConstructionParameters*)Native);
				global::System.GC.KeepAlive(this);
				return result;
			}

			set
			{
				((global::OcaStreamNetworkConstructionParameters*)Native)->IDAdvertised = *(global::OcaNetworkNodeID*)value.op_Implicit();
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public unsafe global::Oca.Occ.DataTypes.Network.OcaNetworkLinkType LinkType
		{
			get
			{
				// Enum cast by underlying number, with no range check. The same holds for
				// ControlProtocol and MediaProtocol below.
				var result = (global::Oca.Occ.DataTypes.Network.OcaNetworkLinkType)((global::OcaStreamNetworkConstructionParameters*)Native)->LinkType;
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				((global::OcaStreamNetworkConstructionParameters*)Native)->LinkType = (global::OcaNetworkLinkType)value;
				GC.KeepAlive(this);
			}
		}

		public unsafe global::Oca.Occ.DataTypes.Network.OcaNetworkControlProtocol ControlProtocol
		{
			get
			{
				var result = (global::Oca.Occ.DataTypes.Network.OcaNetworkControlProtocol)((global::OcaStreamNetworkConstructionParameters*)Native)->ControlProtocol;
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				((global::OcaStreamNetworkConstructionParameters*)Native)->ControlProtocol = (global::OcaNetworkControlProtocol)value;
				GC.KeepAlive(this);
			}
		}

		public unsafe global::Oca.Occ.DataTypes.Network.OcaNetworkMediaProtocol MediaProtocol
		{
			get
			{
				var result = (global::Oca.Occ.DataTypes.Network.OcaNetworkMediaProtocol)((global::OcaStreamNetworkConstructionParameters*)Native)->MediaProtocol;
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				((global::OcaStreamNetworkConstructionParameters*)Native)->MediaProtocol = (global::OcaNetworkMediaProtocol)value;
				GC.KeepAlive(this);
			}
		}

		public override int GetHashCode()
		{
			// The system-interface list contributes only its count. For example, two parameter
			// sets that differ only in which interfaces they list, but list 2 each, get the same
			// term.
			var result = (((((((global::Oca.Occ.DataTypes.Network.OcaNetworkMediaProtocol)MediaProtocol).GetHashCode() ^ ((global::Oca.Occ.DataTypes.Network.OcaNetworkControlProtocol)ControlProtocol).GetHashCode()) ^ ((global::Oca.Occ.DataTypes.Network.OcaNetworkLinkType)LinkType).GetHashCode()) ^ SystemInterfaces.Count.GetHashCode()) ^ IDAdvertised.GetHashCode()) ^ base.GetHashCode());
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Native typed as the stream-network native struct, the same address for any subclass.
		/// </summary>
		internal unsafe global::OcaStreamNetworkConstructionParameters* op_Implicit()
		{
			return (global::OcaStreamNetworkConstructionParameters*)Native;
		}

		/// <summary>
		/// Defers to the base class. Nothing of this class's own is restored here.
		/// </summary>
		protected OcaStreamNetworkConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
		/// <summary>
		/// Leaves Native unset. Derived constructors call this implicitly and then assign Native
		/// themselves.
		/// </summary>
		protected OcaStreamNetworkConstructionParameters() {}
	}
}
