
namespace Ixdalin.Omneo.Events
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.Proxies.Events;

	/// <summary>
	/// Immutable event data. The field is 32 bits wide although it holds a percentage.
	/// </summary>
	public sealed class OmneoArniAgentDnsUtilizationEventArgs : OcaEventArgs
	{
		#region Member Variables
		/// <summary>
		/// Expected to be 0 to 100, but nothing here enforces that range.
		/// </summary>
		private OcaUint32 m_dnsUtilization; // Specifies the dns utilization in percent (0-100) of the device.
		#endregion

		#region Properties
		/// <summary>
		/// Gets unsigned 32-bit integer parameter 'dnsUtilization' of the event being raised which specifies the dns utilization in percent (0-100) of the device.
		/// </summary>
        public OcaUint32 DnsUtilization
        {
            get { return m_dnsUtilization; }
        }
		#endregion

		#region Constructors & Destructors
		/// <summary>
		/// Internal constructor which initializes the event data for an invocation of the 'OmneoArniAgentDnsUtilizationEvent' event.
		/// </summary>
		/// <param name="sessionID">Specifies the connection ID of the Ocp.1 connection which triggered the event being raised.</param>
		/// <param name="context">OcaBlob which may contain additional context information pertaining to the current operation.</param>
		/// <param name="emitterONo">Specifies the object number of the device to which the event being raised pertains.</param>
		/// <param name="dnsUtilization">unsigned 32-bit integer parameter of the event being raised which specifies the dns utilization in percent (0-100) of the device.</param>
		internal OmneoArniAgentDnsUtilizationEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaUint32 dnsUtilization)
			: base(sessionID, context, emitterONo)
		{
			// Stored as received; no range check is made.
			m_dnsUtilization = dnsUtilization;
		}
		#endregion
	}
}
