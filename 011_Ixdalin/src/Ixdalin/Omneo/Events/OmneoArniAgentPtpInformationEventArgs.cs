
namespace Ixdalin.Omneo.Events {
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.Proxies.Events;

	/// <summary>
	/// Immutable event data for clock port status; the fields are set only in the constructor.
	/// </summary>
	public sealed class OmneoArniAgentPtpInformationEventArgs : OcaEventArgs {
		#region Member Variables
		/// <summary>
		/// At most 255, because the field is stored as an unsigned byte.
		/// </summary>
		private OcaUint8 m_numberOfUnicastDevices; // Specifies the number of unicast devices in the slave role.
		private Ixdalin.Omneo.DataTypes.OmneoArniPortState m_unicastPortState; // Specifies the current port state of the ptp port in unicast mode.
		private Ixdalin.Omneo.DataTypes.OmneoArniPortState m_multicastPortState; // Specifies the current port state of the ptp port in multicast mode.
		#endregion
		
		#region Properties
		/// <summary>
		/// Gets unsigned 8-bit integer parameter 'numberOfUnicastDevices' of the event being raised which specifies the number of unicast devices in the slave role.
		/// </summary>
		public OcaUint8 NumberOfUnicastDevices
		{
			get { return m_numberOfUnicastDevices; }
		}
		
		/// <summary>
		/// Gets OmneoArniPortState parameter 'unicastPortState' of the event being raised which specifies the current port state of the ptp port in unicast mode.
		/// </summary>
		public Ixdalin.Omneo.DataTypes.OmneoArniPortState UnicastPortState
		{
			get { return m_unicastPortState; }
		}
		
		/// <summary>
		/// Gets OmneoArniPortState parameter 'multicastPortState' of the event being raised which specifies the current port state of the ptp port in multicast mode.
		/// </summary>
		public Ixdalin.Omneo.DataTypes.OmneoArniPortState MulticastPortState
		{
			get { return m_multicastPortState; }
		}
		#endregion

		#region Constructors & Destructors
		/// <summary>
		/// Internal constructor which initializes the event data for an invocation of the 'OmneoArniAgentPtpInformationEvent' event.
		/// </summary>
		/// <param name="sessionID">Specifies the connection ID of the Ocp.1 connection which triggered the event being raised.</param>
		/// <param name="context">OcaBlob which may contain additional context information pertaining to the current operation.</param>
		/// <param name="emitterONo">Specifies the object number of the device to which the event being raised pertains.</param>
		/// <param name="numberOfUnicastDevices">unsigned 8-bit integer parameter of the event being raised which specifies the number of unicast devices in the slave role.</param>
		/// <param name="unicastPortState">OmneoArniPortState parameter of the event being raised which specifies the current port state of the ptp port in unicast mode.</param>
		/// <param name="multicastPortState">OmneoArniPortState parameter of the event being raised which specifies the current port state of the ptp port in multicast mode.</param>
		internal OmneoArniAgentPtpInformationEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaUint8 numberOfUnicastDevices, Ixdalin.Omneo.DataTypes.OmneoArniPortState unicastPortState, Ixdalin.Omneo.DataTypes.OmneoArniPortState multicastPortState)
			: base(sessionID, context, emitterONo)
		{
			// The values are assigned directly, with no validation.
			m_numberOfUnicastDevices = numberOfUnicastDevices;
			m_unicastPortState = unicastPortState;
			m_multicastPortState = multicastPortState;
		}
		#endregion
	}
}
