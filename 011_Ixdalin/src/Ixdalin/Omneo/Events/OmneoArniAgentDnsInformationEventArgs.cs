
namespace Ixdalin.Omneo.Events {
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.Proxies.Events;

	/// <summary>
	/// Immutable event data for DNS process status; the three flags are independent and set only in
	/// the constructor.
	/// </summary>
	public sealed class OmneoArniAgentDnsInformationEventArgs : OcaEventArgs {
		#region Member Variables
		/// <summary>
		/// Enabled and the running flags can disagree; a process can be enabled without running.
		/// </summary>
		private OcaBoolean m_enabled; // Specifies whether the dns process is enabled.
		private OcaBoolean m_namedRunning; // Specifies whether the named ocasi process is running.
		private OcaBoolean m_dnsextdRunning; // Specifies whether the dnextd ocasi process is running.
		#endregion
		
		#region Properties
		/// <summary>
		/// Gets boolean parameter 'enabled' of the event being raised which specifies whether the dns process is enabled.
		/// </summary>
		public OcaBoolean Enabled
		{
			get { return m_enabled; }
		}
		
		/// <summary>
		/// Gets boolean parameter 'namedRunning' of the event being raised which specifies whether the named ocasi process is running.
		/// </summary>
		public OcaBoolean NamedRunning
		{
			get { return m_namedRunning; }
		}
		
		/// <summary>
		/// Gets boolean parameter 'dnsextdRunning' of the event being raised which specifies whether the dnextd ocasi process is running.
		/// </summary>
		public OcaBoolean DnsextdRunning
		{
			get { return m_dnsextdRunning; }
		}
		#endregion

		#region Constructors & Destructors
		/// <summary>
		/// Internal constructor which initializes the event data for an invocation of the 'OmneoArniAgentDnsInformationEvent' event.
		/// </summary>
		/// <param name="sessionID">Specifies the connection ID of the Ocp.1 connection which triggered the event being raised.</param>
		/// <param name="context">OcaBlob which may contain additional context information pertaining to the current operation.</param>
		/// <param name="emitterONo">Specifies the object number of the device to which the event being raised pertains.</param>
		/// <param name="enabled">boolean parameter of the event being raised which specifies whether the dns process is enabled.</param>
		/// <param name="namedRunning">boolean parameter of the event being raised which specifies whether the named ocasi process is running.</param>
		/// <param name="dnsextdRunning">boolean parameter of the event being raised which specifies whether the dnextd ocasi process is running.</param>
		internal OmneoArniAgentDnsInformationEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaBoolean enabled, OcaBoolean namedRunning, OcaBoolean dnsextdRunning)
			: base(sessionID, context, emitterONo)
		{
			// The flags are copied as received, and no consistency between them is enforced.
			m_enabled = enabled;
			m_namedRunning = namedRunning;
			m_dnsextdRunning = dnsextdRunning;
		}
		#endregion
	}
}
