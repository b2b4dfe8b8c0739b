/*
 * Stream network wrapper that starts and stops sending to a receiver address and stops receiving
 * on a channel. Each operation is one native call that returns a status, and a null address throws
 * before any native call.
 */
using System;


namespace Ixdalin.Omneo
{
	using Oca;
	using Oca.Ocp1;
	using Oca.Occ.ControlClasses.Agents;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;

	public class OmneoStreamNetworkBridge : OcaStreamNetwork
	{
		/// <summary>
		/// Reachable only from derived classes in this assembly; it casts the bridge pointer to the
		/// base native stream network type for the base constructor.
		/// </summary>
		private protected unsafe OmneoStreamNetworkBridge(OmneoStreamNetworkBridge_Native* native)
			: base((global::OcaStreamNetwork*)native)
		{
		}

		protected OmneoStreamNetworkBridge()
			: base()
		{
		}

		public unsafe OcaStatus StartSending(Ocp1NetworkAddress receiverAddress, OcaONo channel, OcaUint8 pinIndex)
		{
			if (receiverAddress == null)
			{
				throw new ArgumentNullException("receiverAddress");
			}

			OcaStatus result = NativeMethods.omneo_stream_network_bridge_start_sending(Native, receiverAddress, channel, pinIndex);

			// Keeps the address reachable until the native call that uses it has returned.
			GC.KeepAlive(receiverAddress);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe OcaStatus StopSending(Ocp1NetworkAddress receiverAddress, OcaONo channel)
		{
			if (receiverAddress == null)
			{
				throw new ArgumentNullException("receiverAddress");
			}

			OcaStatus result = NativeMethods.omneo_stream_network_bridge_stop_sending(Native, receiverAddress, channel);

			GC.KeepAlive(receiverAddress);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe OcaStatus StopReceiving(OcaONo channel)
		{
			OcaStatus result = NativeMethods.omneo_stream_network_bridge_stop_receiving(Native, channel);

			GC.KeepAlive(this);
			return result;
		}
	}
}
