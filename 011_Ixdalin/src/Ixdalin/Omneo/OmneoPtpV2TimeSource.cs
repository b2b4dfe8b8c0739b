/*
 * Configures a PtpV2 time source agent through native calls. It offers one setter per setting, a
 * combined setter, and initialize and teardown entry points. Each method passes the inherited
 * Native pointer and its arguments to one NativeMethods function, returns the native result and
 * calls GC.KeepAlive so the object stays reachable during the call.
 */
using System;


namespace Ixdalin.Omneo
{
	using Ixdalin.Omneo.DataTypes;
	using Oca;
	using Oca.Occ.ControlClasses.Agents;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;

	public class OmneoPtpV2TimeSource : OcaTimeSource
	{
		protected OmneoPtpV2TimeSource()
		{
		}

		public unsafe OcaStatus SetMode(OmneoPtpv2Mode mode)
		{
			// The mode enum is passed to native code as its underlying uint.
			OcaStatus result = NativeMethods.omneo_ptp_v2_time_source_agent_set_mode(Native, (uint)mode);

			GC.KeepAlive(this);
			return result;
		}

		public unsafe OcaStatus SetSlaveOnly(OcaBoolean slaveOnly)
		{
			OcaStatus result = NativeMethods.omneo_ptp_v2_time_source_agent_set_slave_only(Native, slaveOnly);

			GC.KeepAlive(this);
			return result;
		}

		public unsafe OcaStatus SetPriority1(OcaUint8 priority)
		{
			OcaStatus result = NativeMethods.omneo_ptp_v2_time_source_agent_set_priority1(Native, priority);

			GC.KeepAlive(this);
			return result;
		}

		public unsafe OcaStatus SetPriority2(OcaUint8 priority)
		{
			OcaStatus result = NativeMethods.omneo_ptp_v2_time_source_agent_set_priority2(Native, priority);

			GC.KeepAlive(this);
			return result;
		}

		public unsafe OcaStatus SetDomainNumber(OcaUint8 domainNumber)
		{
			OcaStatus result = NativeMethods.omneo_ptp_v2_time_source_agent_set_domain_number(Native, domainNumber);

			GC.KeepAlive(this);
			return result;
		}

		public unsafe OcaStatus SetSyncInterval(OcaInt8 syncInterval)
		{
			OcaStatus result = NativeMethods.omneo_ptp_v2_time_source_agent_set_sync_interval(Native, syncInterval);

			GC.KeepAlive(this);
			return result;
		}

		public unsafe OcaStatus SetAnnounceInterval(OcaInt8 announceInterval)
		{
			OcaStatus result = NativeMethods.omneo_ptp_v2_time_source_agent_set_announce_interval(Native, announceInterval);

			GC.KeepAlive(this);
			return result;
		}

		public unsafe OcaStatus SetMulticastPortTtl(OcaUint8 ttl)
		{
			OcaStatus result = NativeMethods.omneo_ptp_v2_time_source_agent_set_multicast_port_ttl(Native, ttl);

			GC.KeepAlive(this);
			return result;
		}

		public unsafe OcaStatus SetMultiple(OcaParameterMask mask, OmneoPtpv2Mode mode, OcaBoolean slaveOnly, OcaUint8 priority1, OcaUint8 priority2, OcaUint8 domainNumber, OcaInt8 syncInterval, OcaInt8 announceInterval, OcaUint8 ttl)
		{
			// Every value is sent on each call together with the mask, with mode converted to uint
			// as in SetMode.
			OcaStatus result = NativeMethods.omneo_ptp_v2_time_source_agent_set_multiple(Native, mask, (uint)mode, slaveOnly, priority1, priority2, domainNumber, syncInterval, announceInterval, ttl);

			GC.KeepAlive(this);
			return result;
		}

		public unsafe OcaBoolean Initialize()
		{
			// The native bool is converted to OcaBoolean on return.
			bool result = NativeMethods.omneo_ptp_v2_time_source_agent_initialize(Native);

			GC.KeepAlive(this);
			return (OcaBoolean)result;
		}

		public unsafe void Teardown()
		{
			// Returns nothing, so no native status reaches the caller here.
			NativeMethods.omneo_ptp_v2_time_source_agent_teardown(Native);

			GC.KeepAlive(this);
		}
	}
}
