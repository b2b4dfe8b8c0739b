/*
 * Abstract base for network agent parameters. It defines the link type, advertised node ID,
 * control and media protocols, and a read-only list of system interfaces, each reading and writing
 * native fields through the inherited Native pointer. None of its constructors allocate anything,
 * so a derived class must create the native object and set Native before any property is used.
 * Enum fields cross with direct casts, while IDAdvertised is passed as a pointer into a wrapped
 * native value.
 */
namespace Oca.Occ.ConstructionParameters.Agents
{
	using System;

	[global::System.Serializable]
	public abstract partial class OcaNetworkConstructionParameters : Oca.Occ.ConstructionParameters.Agents.OcaAgentConstructionParameters
	{
		/// <summary>
		/// Casts Native to the network native type, so Native must point at an object built by a
		/// derived constructor such as the Ixlato one.
		/// </summary>
		public unsafe Oca.Occ.DataTypes.Network.OcaNetworkLinkType LinkType {
			get {
				var __ret = (Oca.Occ.DataTypes.Network.OcaNetworkLinkType)global::NativeMethods.GetNetworkLinkType((global::OcaNetworkConstructionParameters*)this.Native);
				global::System.GC.KeepAlive(this);
				return __ret;
			}
			set {
				global::NativeMethods.SetNetworkLinkType((global::OcaNetworkConstructionParameters*)this.Native, (global::OcaNetworkLinkType)value);
				global::System.GC.KeepAlive(this);
			}
		}

		public unsafe Oca.Occ.DataTypes.Network.OcaNetworkNodeID IDAdvertised {
			get
			{
				// Turns the native pointer result into a managed node ID through
				// OcaNetworkNodeID's explicit conversion from void*.
				var result = (Oca.Occ.DataTypes.Network.OcaNetworkNodeID)(void*)global::NativeMethods.GetNetworkIDAdvertised((global::OcaNetworkConstructionParameters*)Native);
				global::System.GC.KeepAlive(this);
				return result;
			}

			set {
				global::NativeMethods.SetNetworkIDAdvertised((global::OcaNetworkConstructionParameters*)this.Native, (global::OcaNetworkNodeID*)value.op_Implicit());
				// Keeps value reachable until the native setter has finished reading through its
				// pointer.
				global::System.GC.KeepAlive((Oca.Occ.DataTypes.Network.OcaNetworkNodeID)value);
				global::System.GC.KeepAlive(this);
			}
		}

		public unsafe Oca.Occ.DataTypes.Network.OcaNetworkControlProtocol ControlProtocol {
			get {
				var __ret = (Oca.Occ.DataTypes.Network.OcaNetworkControlProtocol)global::NativeMethods.GetNetworkControlProtocol((global::OcaNetworkConstructionParameters*)this.Native);
				global::System.GC.KeepAlive(this);
				return __ret;
			}
			set {
				global::NativeMethods.SetNetworkControlProtocol((global::OcaNetworkConstructionParameters*)this.Native, (global::OcaNetworkControlProtocol)value);
				global::System.GC.KeepAlive(this);
			}
		}

		public unsafe Oca.Occ.DataTypes.Network.OcaNetworkMediaProtocol MediaProtocol {
			get {
				var __ret = (Oca.Occ.DataTypes.Network.OcaNetworkMediaProtocol)global::NativeMethods.GetNetworkMediaProtocol((global::OcaNetworkConstructionParameters*)this.Native);
				global::System.GC.KeepAlive(this);
				return __ret;
			}
			set {
				global::NativeMethods.SetNetworkMediaProtocol((global::OcaNetworkConstructionParameters*)this.Native, (global::OcaNetworkMediaProtocol)value);
				global::System.GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// No setter is defined, so the interface list is only readable through this wrapper.
		/// </summary>
		public unsafe global::System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.Network.OcaNetworkSystemInterfaceID> SystemInterfaces {
			get {
				var __ret = global::Oca.Occ.DataTypes.Helpers.NetworkSystemInterfaceIDListConverter.ConvertNativeToManaged(global::NativeMethods.GetNetworkSystemInterfaces((global::OcaNetworkConstructionParameters*)this.Native));
				global::System.GC.KeepAlive(this);
				return __ret;
			}
		}

		public override int GetHashCode()
		{
			// SystemInterfaces is a new collection on every read, so only its element count is hashed.
			var __ret = base.GetHashCode() ^ IDAdvertised.GetHashCode() ^ LinkType.GetHashCode() ^ MediaProtocol.GetHashCode() ^ ControlProtocol.GetHashCode() ^ SystemInterfaces.Count.GetHashCode();
			global::System.GC.KeepAlive(this);
			return __ret;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		internal unsafe global::OcaNetworkConstructionParameters* op_Implicit() {
			return (global::OcaNetworkConstructionParameters*)Native;
		}

		protected OcaNetworkConstructionParameters (global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Leaves Native untouched; derived constructors set it after allocating the native object.
		/// </summary>
		protected OcaNetworkConstructionParameters ()
		{
		}
	}
}
