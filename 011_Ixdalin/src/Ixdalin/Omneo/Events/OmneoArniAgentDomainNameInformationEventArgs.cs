
namespace Ixdalin.Omneo.Events {
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.Proxies.Events;

	/// <summary>
	/// Immutable event data describing a neighbor's addressing; the fields are set only in the
	/// constructor.
	/// </summary>
	public sealed class OmneoArniAgentDomainNameInformationEventArgs : OcaEventArgs {
		#region Member Variables
		/// <summary>
		/// The device type uses the same enum as the configure calls on the proxy.
		/// </summary>
		private Ixdalin.Omneo.DataTypes.OmneoArniDeviceType m_deviceType; // Specifies the device type of the neighbor device.
		/// <summary>
		/// These strings are stored as given without null checks, so readers should allow for null.
		/// </summary>
		private Oca.Occ.DataTypes.OcaString m_nodeName; // Specifies the node name of the neighbor device.
		private Oca.Occ.DataTypes.OcaString m_subDomainName; // Specifies the sub domain name of the neighbor device.
		private Oca.Occ.DataTypes.OcaString m_dnsServer; // Specifies the DNS server name of the neighbor device.
		private Oca.Occ.DataTypes.OcaString m_ipAddress; // Specifies the current ip address of the neighbor device.
		private Oca.Occ.DataTypes.OcaString m_subnetMask; // Specifies the subnet mask of the neighbor device.
		#endregion
		
		#region Properties
		/// <summary>
		/// Gets OmneoArniDeviceType parameter 'deviceType' of the event being raised which specifies the device type of the neighbor device.
		/// </summary>
		public Ixdalin.Omneo.DataTypes.OmneoArniDeviceType DeviceType
		{
			get { return m_deviceType; }
		}
		
		/// <summary>
		/// Gets string parameter 'nodeName' of the event being raised which specifies the node name of the neighbor device.
		/// </summary>
		public Oca.Occ.DataTypes.OcaString NodeName
		{
			get { return m_nodeName; }
		}
		
		/// <summary>
		/// Gets string parameter 'subDomainName' of the event being raised which specifies the sub domain name of the neighbor device.
		/// </summary>
		public Oca.Occ.DataTypes.OcaString SubDomainName
		{
			get { return m_subDomainName; }
		}
		
		/// <summary>
		/// Gets string parameter 'dnsServer' of the event being raised which specifies the DNS server name of the neighbor device.
		/// </summary>
		public Oca.Occ.DataTypes.OcaString DnsServer
		{
			get { return m_dnsServer; }
		}
		
		/// <summary>
		/// Gets string parameter 'ipAddress' of the event being raised which specifies the current ip address of the neighbor device.
		/// </summary>
		public Oca.Occ.DataTypes.OcaString IpAddress
		{
			get { return m_ipAddress; }
		}
		
		/// <summary>
		/// Gets string parameter 'subnetMask' of the event being raised which specifies the subnet mask of the neighbor device.
		/// </summary>
		public Oca.Occ.DataTypes.OcaString SubnetMask
		{
			get { return m_subnetMask; }
		}
		#endregion

		#region Constructors & Destructors
		/// <summary>
		/// Internal constructor which initializes the event data for an invocation of the 'OmneoArniAgentDomainNameInformationEvent' event.
		/// </summary>
		/// <param name="sessionID">Specifies the connection ID of the Ocp.1 connection which triggered the event being raised.</param>
		/// <param name="context">OcaBlob which may contain additional context information pertaining to the current operation.</param>
		/// <param name="emitterONo">Specifies the object number of the device to which the event being raised pertains.</param>
		/// <param name="deviceType">OmneoArniDeviceType parameter of the event being raised which specifies the device type of the neighbor device.</param>
		/// <param name="nodeName">string parameter of the event being raised which specifies the node name of the neighbor device.</param>
		/// <param name="subDomainName">string parameter of the event being raised which specifies the sub domain name of the neighbor device.</param>
		/// <param name="dnsServer">string parameter of the event being raised which specifies the DNS server name of the neighbor device.</param>
		/// <param name="ipAddress">string parameter of the event being raised which specifies the current ip address of the neighbor device.</param>
		/// <param name="subnetMask">string parameter of the event being raised which specifies the subnet mask of the neighbor device.</param>
		internal OmneoArniAgentDomainNameInformationEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, Ixdalin.Omneo.DataTypes.OmneoArniDeviceType deviceType, Oca.Occ.DataTypes.OcaString nodeName, Oca.Occ.DataTypes.OcaString subDomainName, Oca.Occ.DataTypes.OcaString dnsServer, Oca.Occ.DataTypes.OcaString ipAddress, Oca.Occ.DataTypes.OcaString subnetMask)
			: base(sessionID, context, emitterONo)
		{
			// The values are assigned directly, with no validation or copying.
			m_deviceType = deviceType;
			m_nodeName = nodeName;
			m_subDomainName = subDomainName;
			m_dnsServer = dnsServer;
			m_ipAddress = ipAddress;
			m_subnetMask = subnetMask;
		}
		#endregion
	}
}
