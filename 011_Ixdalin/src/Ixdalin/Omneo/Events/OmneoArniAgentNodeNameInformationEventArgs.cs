
namespace Ixdalin.Omneo.Events {
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.Proxies.Events;

	/// <summary>
	/// Immutable event data describing a neighbor device; the string fields are set only in the
	/// constructor.
	/// </summary>
	public sealed class OmneoArniAgentNodeNameInformationEventArgs : OcaEventArgs {
		#region Member Variables
		/// <summary>
		/// These strings are stored as given and can be null, because the constructor does not
		/// check them.
		/// </summary>
		private Oca.Occ.DataTypes.OcaString m_nodeName; // Specifies the node name of the neighbor device.
		private Oca.Occ.DataTypes.OcaString m_dnsServer; // Specifies the DNS server name of the neighbor device.
		private Oca.Occ.DataTypes.OcaString m_dnsZone; // Specifies the DNS zone of the neighbor device.
		private Oca.Occ.DataTypes.OcaString m_ipAddress; // Specifies the current ip address of the neighbor device.
		#endregion
		
		#region Properties
		/// <summary>
		/// Gets string parameter 'nodeName' of the event being raised which specifies the node name of the neighbor device.
		/// </summary>
		public Oca.Occ.DataTypes.OcaString NodeName
		{
			get { return m_nodeName; }
		}
		
		/// <summary>
		/// Gets string parameter 'dnsServer' of the event being raised which specifies the DNS server name of the neighbor device.
		/// </summary>
		public Oca.Occ.DataTypes.OcaString DnsServer
		{
			get { return m_dnsServer; }
		}
		
		/// <summary>
		/// Gets string parameter 'dnsZone' of the event being raised which specifies the DNS zone of the neighbor device.
		/// </summary>
		public Oca.Occ.DataTypes.OcaString DnsZone
		{
			get { return m_dnsZone; }
		}
		
		/// <summary>
		/// Gets string parameter 'ipAddress' of the event being raised which specifies the current ip address of the neighbor device.
		/// </summary>
		public Oca.Occ.DataTypes.OcaString IpAddress
		{
			get { return m_ipAddress; }
		}
		#endregion

		#region Constructors & Destructors
		/// <summary>
		/// Internal constructor which initializes the event data for an invocation of the 'OmneoArniAgentNodeNameInformationEvent' event.
		/// </summary>
		/// <param name="sessionID">Specifies the connection ID of the Ocp.1 connection which triggered the event being raised.</param>
		/// <param name="context">OcaBlob which may contain additional context information pertaining to the current operation.</param>
		/// <param name="emitterONo">Specifies the object number of the device to which the event being raised pertains.</param>
		/// <param name="nodeName">string parameter of the event being raised which specifies the node name of the neighbor device.</param>
		/// <param name="dnsServer">string parameter of the event being raised which specifies the DNS server name of the neighbor device.</param>
		/// <param name="dnsZone">string parameter of the event being raised which specifies the DNS zone of the neighbor device.</param>
		/// <param name="ipAddress">string parameter of the event being raised which specifies the current ip address of the neighbor device.</param>
		internal OmneoArniAgentNodeNameInformationEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, Oca.Occ.DataTypes.OcaString nodeName, Oca.Occ.DataTypes.OcaString dnsServer, Oca.Occ.DataTypes.OcaString dnsZone, Oca.Occ.DataTypes.OcaString ipAddress)
			: base(sessionID, context, emitterONo)
		{
			// References are stored, not copies, so the values reflect whatever the caller passed
			// in.
			m_nodeName = nodeName;
			m_dnsServer = dnsServer;
			m_dnsZone = dnsZone;
			m_ipAddress = ipAddress;
		}
		#endregion
	}
}
