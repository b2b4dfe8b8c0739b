
namespace Ixdalin.Omneo.Events
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.Proxies.Events;

	/// <summary>
	/// Immutable event data; the value is set once in the internal constructor.
	/// </summary>
	public sealed class OmneoArniAgentMemoryUtilizationEventArgs : OcaEventArgs
	{
		#region Member Variables
		/// <summary>
		/// Expected to be 0 to 100, but nothing here enforces that range.
		/// </summary>
		private OcaUint8 m_memoryUtilization; // Specifies the memory utilization in percent (0-100) of the device.
		#endregion

		#region Properties
		/// <summary>
		/// Gets unsigned 8-bit integer parameter 'memoryUtilization' of the event being raised which specifies the memory utilization in percent (0-100) of the device.
		/// </summary>
        public OcaUint8 MemoryUtilization
        {
            get { return m_memoryUtilization; }
        }
		#endregion

		#region Constructors & Destructors
		/// <summary>
		/// Internal constructor which initializes the event data for an invocation of the 'OmneoArniAgentMemoryUtilizationEvent' event.
		/// </summary>
		/// <param name="sessionID">Specifies the connection ID of the Ocp.1 connection which triggered the event being raised.</param>
		/// <param name="context">OcaBlob which may contain additional context information pertaining to the current operation.</param>
		/// <param name="emitterONo">Specifies the object number of the device to which the event being raised pertains.</param>
		/// <param name="memoryUtilization">unsigned 8-bit integer parameter of the event being raised which specifies the memory utilization in percent (0-100) of the device.</param>
		internal OmneoArniAgentMemoryUtilizationEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaUint8 memoryUtilization)
			: base(sessionID, context, emitterONo)
		{
			// Stored as received; no range check is made.
			m_memoryUtilization = memoryUtilization;
		}
		#endregion
	}
}
