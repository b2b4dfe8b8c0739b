namespace Ixdalin.Omneo {
	/// <summary>
	/// The class OmneoArniAgent is derived from OcaAgent and is responsible
	/// to manage the Omneo ARNI device.
	/// </summary>
	public class OmneoArniAgent : Oca.Occ.ControlClasses.Agents.OcaAgent
	{
		// The constructor is protected because this class can not be instantiated. Instances are returned by various
		// companion classes.
		protected OmneoArniAgent()
		{
		}

		/// <summary>
		/// Gets the object number of the singleton instance of OmneoArniAgent class.  The object that results from this call must not be disposed.
		/// </summary>
		public static Oca.Occ.DataTypes.Framework.OcaONo ObjectNumber
		{
			// Each read fetches the value from the native proxy's address again, so nothing is
			// cached on the managed side.
			get
			{
				// The native value is converted into an OcaONo by value, so the result does not
				// hold on to the native address.
				return (Oca.Occ.DataTypes.Framework.OcaONo)((global::OmneoLibrary.OmneoArniAgentNativeProxy.OcaArniAgentObjectNumberAddress).Value);
			}
		}



		/// <summary>
		/// DNS-SD registration type of the Omneo domain service (without the trailing dot).
		/// </summary>
		public const string OmneoDomainServiceType = global::OmneoLibrary.OmneoArniAgentNativeProxy.OmneoDomainServiceType;

		/// <summary>
		/// Gets the ARNI Device Insecure Listen Port number singleton instance of OmneoArniAgent class.  The object that results from this call must not be disposed.
		/// </summary>
		public static Oca.Occ.DataTypes.OcaUint16 ArniDeviceInsecureListenPort
		{
			// This is a fresh read from native storage on every access. Its value range is that of
			// OcaUint16.
			get
			{
				// This is the plain (non-secure) listening port. It is paired with
				// ArniDeviceSecureListenPort below, which is read the same way.
				return (Oca.Occ.DataTypes.OcaUint16)((global::OmneoLibrary.OmneoArniAgentNativeProxy.OcaArniDeviceInsecureListenPortAddress).Value);
			}
		}

		/// <summary>
		/// Gets the ARNI Device Secure Listen Port number singleton instance of OmneoArniAgent class.  The object that results from this call must not be disposed.
		/// </summary>
		public static Oca.Occ.DataTypes.OcaUint16 ArniDeviceSecureListenPort
		{
			get
			{
				return (Oca.Occ.DataTypes.OcaUint16)((global::OmneoLibrary.OmneoArniAgentNativeProxy.OcaArniDeviceSecureListenPortAddress).Value);
			}
		}
		
		/// <summary>
		/// Configures device network settings for IP v4
		/// </summary>
		/// <param name="deviceType">device type</param>
		/// <param name="deviceName">name of the network device</param>
		/// <param name="ipAddress">device IP address</param>
		/// <param name="subNetMask">the sub-network mask</param>
		/// <param name="defaultGateway">the IP address of a gateway</param>
		/// <param name="primaryDnsServer">IP address of primary DNS server</param>
		/// <param name="secondaryDnsServer">IP address of secondary DNS server</param>
		/// <param name="dnsDomainName">domain name</param>
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureGeneral(Ixdalin.Omneo.DataTypes.OmneoArniDeviceType deviceType, Oca.Occ.DataTypes.OcaString deviceName, Oca.Occ.DataTypes.OcaString ipAddress, Oca.Occ.DataTypes.OcaString subNetMask, Oca.Occ.DataTypes.OcaString defaultGateway, Oca.Occ.DataTypes.OcaString primaryDnsServer, Oca.Occ.DataTypes.OcaString secondaryDnsServer, Oca.Occ.DataTypes.OcaString dnsDomainName)
		{
			// The casts to object make these checks test the reference itself, so any overloaded
			// == on OcaString is bypassed. Checking every string before the native call also means
			// a null fails with an ArgumentNullException naming the parameter, instead of a
			// NullReferenceException from op_Implicit partway through building the argument list.
			if (null == (object)deviceName) { throw new System.ArgumentNullException("deviceName"); }
			if (null == (object)ipAddress) { throw new System.ArgumentNullException("ipAddress"); }
			if (null == (object)subNetMask) { throw new System.ArgumentNullException("subNetMask"); }
			if (null == (object)defaultGateway) { throw new System.ArgumentNullException("defaultGateway"); }
			if (null == (object)primaryDnsServer) { throw new System.ArgumentNullException("primaryDnsServer"); }
			if (null == (object)secondaryDnsServer) { throw new System.ArgumentNullException("secondaryDnsServer"); }
			if (null == (object)dnsDomainName) { throw new System.ArgumentNullException("dnsDomainName"); }

			// Each op_Implicit hands native code a raw pointer owned by the managed wrapper.
			// Native is read once, before the call runs, so after that read nothing else keeps the
			// wrapper referenced.
			global::OcaStatus _rtn = global::OmneoLibrary.OmneoArniAgentNativeProxy.ConfigureGeneralMethodProxy((global::OmneoArniAgent*)Native, (global::OmneoArniDeviceType)deviceType, (global::OcaString*)deviceName.op_Implicit(), (global::OcaString*)ipAddress.op_Implicit(), (global::OcaString*)subNetMask.op_Implicit(), (global::OcaString*)defaultGateway.op_Implicit(), (global::OcaString*)primaryDnsServer.op_Implicit(), (global::OcaString*)secondaryDnsServer.op_Implicit(), (global::OcaString*)dnsDomainName.op_Implicit());
			// These KeepAlive calls must stay after the native call. Without them the GC could
			// treat the wrappers as dead once their pointers were taken, and a finalizer could
			// free the native strings or agent while ConfigureGeneralMethodProxy is still using
			// them.
			System.GC.KeepAlive(deviceName);
			System.GC.KeepAlive(ipAddress);
			System.GC.KeepAlive(subNetMask);
			System.GC.KeepAlive(defaultGateway);
			System.GC.KeepAlive(primaryDnsServer);
			System.GC.KeepAlive(secondaryDnsServer);
			System.GC.KeepAlive(dnsDomainName);
			// This keeps the agent wrapper, and so the native object behind Native, alive until
			// the proxy returns.
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}

		/// <summary>
		/// Configures DHCP server settings
		/// </summary>
		/// <param name="enable">controls DHCP server state</param>
		/// <param name="peerAddress">IP address of peer DHCP server</param>
		/// <param name="dhcpSubnet">DHCP subnet address</param>
		/// <param name="subNetMask">DHCP subnet mask</param>
		/// <param name="dnsServer">IP address of the DNS server</param>
		/// <param name="defaultGateway">IP address of the default gateway</param>
		/// <param name="rangeStart">IP address range start</param>
		/// <param name="rangeEnd">IP address range end</param>
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureDhcp(Oca.Occ.DataTypes.OcaBoolean enable, Oca.Occ.DataTypes.OcaString peerAddress, Oca.Occ.DataTypes.OcaString dhcpSubnet, Oca.Occ.DataTypes.OcaString subNetMask, Oca.Occ.DataTypes.OcaString dnsServer, Oca.Occ.DataTypes.OcaString defaultGateway, Oca.Occ.DataTypes.OcaString rangeStart, Oca.Occ.DataTypes.OcaString rangeEnd)
		{
			if (null == (object)peerAddress) { throw new System.ArgumentNullException("peerAddress"); }
			if (null == (object)dhcpSubnet) { throw new System.ArgumentNullException("dhcpSubnet"); }
			if (null == (object)subNetMask) { throw new System.ArgumentNullException("subNetMask"); }
			if (null == (object)dnsServer) { throw new System.ArgumentNullException("dnsServer"); }
			if (null == (object)defaultGateway) { throw new System.ArgumentNullException("defaultGateway"); }
			if (null == (object)rangeStart) { throw new System.ArgumentNullException("rangeStart"); }
			if (null == (object)rangeEnd) { throw new System.ArgumentNullException("rangeEnd"); }

			// Booleans go through OcaBoolean.op_Implicit by value, so only the string wrappers and
			// this need KeepAlive below.
			global::OcaStatus _rtn = global::OmneoLibrary.OmneoArniAgentNativeProxy.ConfigureDhcpMethodProxy((global::OmneoArniAgent*)Native, (bool)enable, (global::OcaString*)peerAddress.op_Implicit(), (global::OcaString*)dhcpSubnet.op_Implicit(), (global::OcaString*)subNetMask.op_Implicit(), (global::OcaString*)dnsServer.op_Implicit(), (global::OcaString*)defaultGateway.op_Implicit(), (global::OcaString*)rangeStart.op_Implicit(), (global::OcaString*)rangeEnd.op_Implicit());
			// This has the same ordering rule as in ConfigureGeneral: these calls must come after
			// the native call so the string wrappers outlive their pointers.
			System.GC.KeepAlive(peerAddress);
			System.GC.KeepAlive(dhcpSubnet);
			System.GC.KeepAlive(subNetMask);
			System.GC.KeepAlive(dnsServer);
			System.GC.KeepAlive(defaultGateway);
			System.GC.KeepAlive(rangeStart);
			System.GC.KeepAlive(rangeEnd);
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}

		/// <summary>
		/// Configures IGMP snooping
		/// </summary>
		/// <param name="state">IGMP snooping state</param>
		/// <param name="version">IGMP protocol version</param>
		/// <param name="repetitionRate">IGMP query repetition rate</param>
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureIgmp(Oca.Occ.DataTypes.OcaBoolean state, Oca.Occ.DataTypes.OcaUint16 version, Oca.Occ.DataTypes.OcaUint16 repetitionRate)
		{

			// All arguments except the agent are passed by value (a bool and two ushort values),
			// so this is the only object that has to be kept alive.
			global::OcaStatus _rtn = global::OmneoLibrary.OmneoArniAgentNativeProxy.ConfigureIgmpMethodProxy((global::OmneoArniAgent*)Native, (bool)state, (ushort)version, (ushort)repetitionRate);
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}

		/// <summary>
		/// Configures DNS settings
		/// </summary>
		/// <param name="redundant">Enables redundancy for DNS owner operation</param>
		/// <param name="dnsDomainName">Name of the DNS domain</param>
		/// <param name="subnet">Address of the subnet</param>
		/// <param name="netmask">Subnet mask</param>
		/// <param name="peerAddress">Address of peer ARNI</param>
		/// <param name="parentAddress">Address of parent ARNI</param>
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureDns(Oca.Occ.DataTypes.OcaBoolean redundant, Oca.Occ.DataTypes.OcaString dnsDomainName, Oca.Occ.DataTypes.OcaString subnet, Oca.Occ.DataTypes.OcaString netmask, Oca.Occ.DataTypes.OcaString peerAddress, Oca.Occ.DataTypes.OcaString parentAddress)
		{
			// As in the other Configure methods, every string is checked before any native pointer
			// is taken. A null therefore leaves the device configuration untouched.
			if (null == (object)dnsDomainName) { throw new System.ArgumentNullException("dnsDomainName"); }
			if (null == (object)subnet) { throw new System.ArgumentNullException("subnet"); }
			if (null == (object)netmask) { throw new System.ArgumentNullException("netmask"); }
			if (null == (object)peerAddress) { throw new System.ArgumentNullException("peerAddress"); }
			if (null == (object)parentAddress) { throw new System.ArgumentNullException("parentAddress"); }

			// The proxy's status is returned unchanged. Callers must inspect the OcaStatus,
			// because no exception is raised for a device-side failure.
			global::OcaStatus _rtn = global::OmneoLibrary.OmneoArniAgentNativeProxy.ConfigureDnsMethodProxy((global::OmneoArniAgent*)Native, (bool)redundant, (global::OcaString*)dnsDomainName.op_Implicit(), (global::OcaString*)subnet.op_Implicit(), (global::OcaString*)netmask.op_Implicit(), (global::OcaString*)peerAddress.op_Implicit(), (global::OcaString*)parentAddress.op_Implicit());
			System.GC.KeepAlive(dnsDomainName);
			System.GC.KeepAlive(subnet);
			System.GC.KeepAlive(netmask);
			System.GC.KeepAlive(peerAddress);
			System.GC.KeepAlive(parentAddress);
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}

		/// <summary>
		/// Configures CARP settings
		/// </summary>
		/// <param name="enabled">controls CARP function state</param>
		/// <param name="virtualHostId">CARP virtual host ID</param> 
		/// <param name="sharedIpAddress">CARP shared IP address</param> 
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureCarp(Oca.Occ.DataTypes.OcaBoolean enabled, Oca.Occ.DataTypes.OcaUint16 virtualHostId, Oca.Occ.DataTypes.OcaString sharedIpAddress)
		{
			// Only the shared address is a reference argument here. enabled and virtualHostId are
			// value types and cannot be null.
			if (null == (object)sharedIpAddress) { throw new System.ArgumentNullException("sharedIpAddress"); }

			global::OcaStatus _rtn = global::OmneoLibrary.OmneoArniAgentNativeProxy.ConfigureCarpMethodProxy((global::OmneoArniAgent*)Native, (bool)enabled, (ushort)virtualHostId, (global::OcaString*)sharedIpAddress.op_Implicit());
			System.GC.KeepAlive(sharedIpAddress);
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}

		/// <summary>
		/// This method resets Omneo Arni configuration to default values
		/// </summary>
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ResetToDefault()
		{
			// This takes no arguments other than the agent, so only this is kept alive after the
			// call.
			global::OcaStatus _rtn = global::OmneoLibrary.OmneoArniAgentNativeProxy.ResetToDefaultMethodProxy((global::OmneoArniAgent*)Native);
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}

		/// <summary>
		/// This method configures Diagnostics View settings (legacy method)
		/// </summary>
		/// <param name="enable">controls access state</param>
		/// <param name="userName">user name</param>
		/// <param name="passwordHash">password hash</param>
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureDiagnosticsView(Oca.Occ.DataTypes.OcaBoolean enable, Oca.Occ.DataTypes.OcaString userName, Oca.Occ.DataTypes.OcaString passwordHash)
		{
			// The user name and the hash are checked together before the call, so the device is
			// never asked to change access with only one of them.
			if (null == (object)userName) { throw new System.ArgumentNullException("userName"); }
			if (null == (object)passwordHash) { throw new System.ArgumentNullException("passwordHash"); }

			// The hash string is passed through as given. This wrapper does no hashing or
			// validation of its contents.
			global::OcaStatus _rtn = global::OmneoLibrary.OmneoArniAgentNativeProxy.ConfigureDiagnosticsViewMethodProxy((global::OmneoArniAgent*)Native, (bool)enable, (global::OcaString*)userName.op_Implicit(), (global::OcaString*)passwordHash.op_Implicit());
			System.GC.KeepAlive(userName);
			System.GC.KeepAlive(passwordHash);
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}

		/// <summary>
		/// This method configures Diagnostics View settings
		/// </summary>
		/// <param name="enable">controls access state</param>
		/// <param name="userName">user name</param>
		/// <param name="password">the password of the user</param>
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureDiagnosticsViewUpd(Oca.Occ.DataTypes.OcaBoolean enable, Oca.Occ.DataTypes.OcaString userName, Oca.Occ.DataTypes.OcaString password)
		{
			// Unlike ConfigureDiagnosticsView, this overload sends the password itself rather than
			// a hash, and both values are required to be non-null.
			if (null == (object)userName) { throw new System.ArgumentNullException("userName"); }
			if (null == (object)password) { throw new System.ArgumentNullException("password"); }

			global::OcaStatus _rtn = global::OmneoLibrary.OmneoArniAgentNativeProxy.ConfigureDiagnosticsViewUpdMethodProxy((global::OmneoArniAgent*)Native, (bool)enable, (global::OcaString*)userName.op_Implicit(), (global::OcaString*)password.op_Implicit());
			System.GC.KeepAlive(userName);
			System.GC.KeepAlive(password);
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}

		/// <summary>
		/// Configures device network settings extended version
		/// </summary>
		/// <param name="deviceType">device type</param>
		/// <param name="deviceName">name of the network device</param>
		/// <param name="ipAddress">device IP address</param>
		/// <param name="subNetMask">the sub-network mask</param>
		/// <param name="defaultGateway">the IP address of a gateway</param>
		/// <param name="primaryDnsServer">IP address of the primary DNS server</param>
		/// <param name="secondaryDnsServer">IP address of the secondary DNS server</param>
		/// <param name="dnsDomainName">domain name</param>
		/// <param name="disablePTPv1">disable PTPv1 packet processing</param>
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureGeneralEx(Ixdalin.Omneo.DataTypes.OmneoArniDeviceType deviceType, Oca.Occ.DataTypes.OcaString deviceName, Oca.Occ.DataTypes.OcaString ipAddress, Oca.Occ.DataTypes.OcaString subNetMask, Oca.Occ.DataTypes.OcaString defaultGateway, Oca.Occ.DataTypes.OcaString primaryDnsServer, Oca.Occ.DataTypes.OcaString secondaryDnsServer, Oca.Occ.DataTypes.OcaString dnsDomainName, Oca.Occ.DataTypes.OcaBoolean disablePTPv1)
		{
			if (null == (object)deviceName) { throw new System.ArgumentNullException("deviceName"); }
			if (null == (object)ipAddress) { throw new System.ArgumentNullException("ipAddress"); }
			if (null == (object)subNetMask) { throw new System.ArgumentNullException("subNetMask"); }
			if (null == (object)defaultGateway) { throw new System.ArgumentNullException("defaultGateway"); }
			if (null == (object)primaryDnsServer) { throw new System.ArgumentNullException("primaryDnsServer"); }
			if (null == (object)secondaryDnsServer) { throw new System.ArgumentNullException("secondaryDnsServer"); }
			if (null == (object)dnsDomainName) { throw new System.ArgumentNullException("dnsDomainName"); }

			// This is the same argument order as ConfigureGeneral with disablePTPv1 appended last.
			// Keep the two parameter lists aligned if either changes.
			global::OcaStatus _rtn = global::OmneoLibrary.OmneoArniAgentNativeProxy.ConfigureGeneralExMethodProxy((global::OmneoArniAgent*)Native, (global::OmneoArniDeviceType)deviceType, (global::OcaString*)deviceName.op_Implicit(), (global::OcaString*)ipAddress.op_Implicit(), (global::OcaString*)subNetMask.op_Implicit(), (global::OcaString*)defaultGateway.op_Implicit(), (global::OcaString*)primaryDnsServer.op_Implicit(), (global::OcaString*)secondaryDnsServer.op_Implicit(), (global::OcaString*)dnsDomainName.op_Implicit(), (bool)disablePTPv1);
			System.GC.KeepAlive(deviceName);
			System.GC.KeepAlive(ipAddress);
			System.GC.KeepAlive(subNetMask);
			System.GC.KeepAlive(defaultGateway);
			System.GC.KeepAlive(primaryDnsServer);
			System.GC.KeepAlive(secondaryDnsServer);
			System.GC.KeepAlive(dnsDomainName);
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}


		/// <summary>
		/// Calls virtual method Initialize
		/// </summary>
		/// <returns>OcaBoolean</returns>
		public unsafe Oca.Occ.DataTypes.OcaBoolean Initialize()
		{
			// The native call returns a plain bool. It is wrapped in OcaBoolean after the call,
			// not inside it.
			bool _rtn = global::OmneoLibrary.OmneoArniAgentNativeProxy.InitializeMethodProxy((global::OmneoArniAgent*)Native);
			// The first KeepAlive covers the native call itself. The second, after the conversion,
			// keeps the agent alive until the result is ready to return.
			System.GC.KeepAlive(this);
			Oca.Occ.DataTypes.OcaBoolean _res = (Oca.Occ.DataTypes.OcaBoolean)_rtn;
			System.GC.KeepAlive(this);
			return _res;
		}
		
		/// <summary>
		/// Calls virtual method Shutdown
		/// </summary>
		/// <returns>OcaBoolean</returns>
		public unsafe Oca.Occ.DataTypes.OcaBoolean Shutdown()
		{
			// This follows the same pattern as Initialize: native bool, KeepAlive, conversion,
			// then KeepAlive again.
			bool _rtn = global::OmneoLibrary.OmneoArniAgentNativeProxy.ShutdownMethodProxy((global::OmneoArniAgent*)Native);
			System.GC.KeepAlive(this);
			Oca.Occ.DataTypes.OcaBoolean _res = (Oca.Occ.DataTypes.OcaBoolean)_rtn;
			System.GC.KeepAlive(this);
			return _res;
		}
	}
}
namespace Ixdalin.Omneo {
	/// <summary>
	/// The class OmneoAudioValidator is derived from OcaWorker and is the base class for all
	/// Omneo Audio validator
	/// </summary>
	public abstract class OmneoAudioValidator : Oca.Occ.ControlClasses.Workers.OcaWorker
	{
		

		// The constructor is only called by the native runtime. *This is critical for marshaling of managed object references*.
		private protected unsafe OmneoAudioValidator(global::OmneoAudioValidator* native) : base((global::OcaWorker*)native)
		{
		}


		// The constructor is protected because this class can not be instantiated. Instances are returned by various
		// companion classes.
		protected OmneoAudioValidator()
		{
		}
		
	}

	/// <summary>
	/// Cast helper class gives access to the protected OmneoAudioValidator constructor
	/// </summary>
	internal class OmneoAudioValidatorCastHelper : OmneoAudioValidator
	{
		/// <summary>
		/// OmneoAudioValidator is abstract and its native-pointer constructor is protected. This
		/// concrete subclass exists only so that code inside the assembly can wrap a native pointer
		/// in a managed instance.
		/// </summary>
		internal unsafe OmneoAudioValidatorCastHelper(global::OmneoAudioValidator* native) : base(native)
		{
		}
	}
}
namespace Oca.Occ.DataTypes.Helpers {
	/// <summary>
	/// Collects static helper methods for <see cref="T:Oca.Occ.DataTypes.Framework.OcaONo">OcaONo</see> vectors.
	/// </summary>
	internal static class NativeListConverter
	{
		/// <summary>
		/// Converts a native object number list into a managed read only collection of
		/// <see cref="T:Oca.Occ.DataTypes.Framework.OcaONo">OcaONo</see> instances.
		/// </summary>
		/// <param name="native">Pointer to a native array.</param>
		/// <returns>Read only collection of managed <see cref="T:Oca.Occ.DataTypes.Framework.OcaONo">OcaONo</see> instances.</returns>
		public static unsafe System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaONo> ConvertNativeToManaged(global::NativeObjectNumberList* native)
		{
			// A non-empty native list fills the managed list. An empty native list yields an
			// empty, non-null read-only collection.
			System.Collections.Generic.List<Oca.Occ.DataTypes.Framework.OcaONo> managed = new System.Collections.Generic.List<Oca.Occ.DataTypes.Framework.OcaONo>();

			// The size is read from native code on every iteration rather than once. The native
			// list must therefore not change length while this loop runs.
			for ( ushort index = 0; index < global::Module1.GetNativeObjectNumberListSize(native); index++ )
			{
				// Each element is dereferenced as a uint and copied into an OcaONo. The returned
				// collection therefore holds values and no pointers into native memory.
				Oca.Occ.DataTypes.Framework.OcaONo currentList = (Oca.Occ.DataTypes.Framework.OcaONo)(*((uint*)global::Module1.GetNativeObjectNumberListAt(native, index)));
				managed.Add(currentList);
			}
			
			// This is wrapped read-only so that callers cannot add or remove object numbers from
			// the snapshot.
			return new System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaONo>(managed);
		}
	}
	
}
namespace Ixdalin.Omneo {
	/// <summary>
	/// The class OmneoBridgeAgent is derived from OcaAgent and is responsible
	/// to manage the Omneo connection bridge.
	/// </summary>
	public class OmneoBridgeAgent : Oca.Occ.ControlClasses.Agents.OcaAgent
	{
		// The constructor is protected because this class can not be instantiated. Instances are returned by various
		// companion classes.
		protected OmneoBridgeAgent()
		{
		}

		/// <summary>
		/// Gets the object number of the singleton instance of OmneoBridgeAgent class.  The object that results from this call must not be disposed.
		/// </summary>
		public static Oca.Occ.DataTypes.Framework.OcaONo ObjectNumber
		{
			// This works the same way as OmneoArniAgent.ObjectNumber: the value is read from the
			// native address on each access.
			get
			{
				return (Oca.Occ.DataTypes.Framework.OcaONo)((global::OmneoLibrary.OmneoBridgeAgentNativeProxy.OcaBridgeAgentObjectNumberAddress).Value);
			}
		}

		
		/// <summary>
		/// Calls virtual method Initialize
		/// </summary>
		/// <returns>OcaBoolean</returns>
		public unsafe Oca.Occ.DataTypes.OcaBoolean Initialize()
		{
			// The native bool is only converted after the call, and this is kept alive on both
			// sides of the conversion.
			bool _rtn = global::OmneoLibrary.OmneoBridgeAgentNativeProxy.InitializeMethodProxy((global::OmneoBridgeAgent*)Native);
			System.GC.KeepAlive(this);
			Oca.Occ.DataTypes.OcaBoolean _res = (Oca.Occ.DataTypes.OcaBoolean)_rtn;
			System.GC.KeepAlive(this);
			return _res;
		}
		
		/// <summary>
		/// Calls virtual method Shutdown
		/// </summary>
		/// <returns>OcaBoolean</returns>
		public unsafe Oca.Occ.DataTypes.OcaBoolean Shutdown()
		{
			// This uses the same KeepAlive pattern as Initialize. Shutdown's success is reported
			// only through the returned OcaBoolean.
			bool _rtn = global::OmneoLibrary.OmneoBridgeAgentNativeProxy.ShutdownMethodProxy((global::OmneoBridgeAgent*)Native);
			System.GC.KeepAlive(this);
			Oca.Occ.DataTypes.OcaBoolean _res = (Oca.Occ.DataTypes.OcaBoolean)_rtn;
			System.GC.KeepAlive(this);
			return _res;
		}
	}
}
namespace Ixdalin.Omneo {
	/// <summary>
	/// This class is the representation of an Omneo Ixlato media clock
	/// </summary>
	public class OmneoIxlatoMediaClock : Oca.Occ.ControlClasses.Agents.OcaMediaClock
	{
		

		// The constructor is only called by the native runtime. *This is critical for marshaling of managed object references*.
		private protected unsafe OmneoIxlatoMediaClock(global::OmneoIxlatoMediaClock* native) : base((global::OcaMediaClock*)native)
		{
		}


		// The constructor is protected because this class can not be instantiated. Instances are returned by various
		// companion classes.
		protected OmneoIxlatoMediaClock()
		{
		}
		
		/// <summary>
		/// This method can be used to set the subdomain name, this specifies the multicast address that PTP uses for its communication
		/// </summary>
		/// <param name="subdomainName">the name of the subdomain</param>
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetSubdomainName(Oca.Occ.DataTypes.OcaString subdomainName)
		{
			// A null subdomain name is rejected here before any pointer is passed to native code.
			if (null == (object)subdomainName) { throw new System.ArgumentNullException("subdomainName"); }

			// The subdomain string's pointer is only valid while subdomainName is reachable, which
			// the KeepAlive below guarantees.
			global::OcaStatus _rtn = global::OmneoLibrary.OmneoIxlatoMediaClockNativeProxy.SetSubdomainNameMethodProxy((global::OmneoIxlatoMediaClock*)Native, (global::OcaString*)subdomainName.op_Implicit());
			System.GC.KeepAlive(subdomainName);
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}
	}
}
namespace Ixdalin.Omneo {
	/// <summary>
	/// The class OmneoFirmwareManager is derived from OcaFirmwareManager and is responsible
	/// to manage the firmware for Omneo products.
	/// </summary>
	public abstract class OmneoFirmwareManager : Oca.Occ.ControlClasses.Managers.OcaFirmwareManager
	{
		
		// The constructor is only called by the native runtime. *This is critical for marshaling of managed object references*.
		private protected unsafe OmneoFirmwareManager(global::OmneoFirmwareManager* native) : base((global::OcaFirmwareManager*)native)
		{
		}

		// The constructor is protected because this class can not be instantiated. Instances are returned by various
		// companion classes.
		protected OmneoFirmwareManager()
		{
		}
	}
	
	/// <summary>
	/// Cast helper class gives access to the protected OmneoFirmwareManager constructor
	/// </summary>
	internal class OmneoFirmwareManagerCastHelper : OmneoFirmwareManager
	{
		/// <summary>
		/// This works the same way as OmneoAudioValidatorCastHelper: it is the only way inside the
		/// assembly to reach the protected native-pointer constructor of the abstract
		/// OmneoFirmwareManager.
		/// </summary>
		internal unsafe OmneoFirmwareManagerCastHelper(global::OmneoFirmwareManager* native) : base(native)
		{
		}
	}
}
namespace Ixdalin.Omneo {
	/// <summary>
	/// This class is the representation of an Omneo Aes67/St2110 media clock
	/// </summary>
	public class OmneoMediaClock3Aes67St2110 : Oca.Occ.ControlClasses.Agents.OcaMediaClock3
	{
		// The constructor is protected because this class can not be instantiated. Instances are returned by various
		// companion classes.
		protected OmneoMediaClock3Aes67St2110()
		{
		}
	}
}
namespace Ixdalin.Omneo {
	/// <summary>
	/// This class is the representation of an Omneo media transport network
	/// </summary>
	public class OmneoMediaTransportNetworkAes67 : Oca.Aes67.ControlClasses.OcaMediaTransportNetworkAes67
	{
		

		// The constructor is only called by the native runtime. *This is critical for marshaling of managed object references*.
		private protected unsafe OmneoMediaTransportNetworkAes67(global::OmneoMediaTransportNetworkAes67* native) : base((global::OcaMediaTransportNetworkAes67*)native)
		{
		}


		// The constructor is protected because this class can not be instantiated. Instances are returned by various
		// companion classes.
		protected OmneoMediaTransportNetworkAes67()
		{
		}
	}
}
namespace Ixdalin.Omneo {
	/// <summary>
	/// The class OmneoMediaTransportNetworkSt2110 is derived from OcaMediaTransportNetwork and is the representation of an Omneo media transport network with ST2110 capabilities
	/// </summary>
	public class OmneoMediaTransportNetworkSt2110 : Oca.Occ.ControlClasses.Networks.OcaMediaTransportNetwork
	{
		

		// The constructor is only called by the native runtime. *This is critical for marshaling of managed object references*.
		private protected unsafe OmneoMediaTransportNetworkSt2110(global::OmneoMediaTransportNetworkSt2110* native) : base((global::OcaMediaTransportNetwork*)native)
		{
		}


		// The constructor is protected because this class can not be instantiated. Instances are returned by various
		// companion classes.
		protected OmneoMediaTransportNetworkSt2110()
		{
		}
		
		/// <summary>
		/// Sets the ST2110 feature enabled state
		/// </summary>
		/// <param name="enabled">The ST2110 feature enabled state</param>
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetSt2110Enabled(Oca.Occ.DataTypes.OcaBoolean enabled)
		{
			// The flag is passed by value, so only the network object needs to be kept alive.
			global::OcaStatus _rtn = global::OmneoLibrary.OmneoMediaTransportNetworkSt2110NativeProxy.SetSt2110EnabledMethodProxy((global::OmneoMediaTransportNetworkSt2110*)Native, (bool)enabled);
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}
		
		/// <summary>
		/// Sets the address prefix for ST2110 multicasts
		/// </summary>
		/// <param name="prefix">The multicast address prefix</param>
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetAddressPrefix(Oca.Occ.DataTypes.OcaUint32 prefix)
		{
			// The prefix is passed to native code as a raw uint. No range or format check happens
			// on the managed side.
			global::OcaStatus _rtn = global::OmneoLibrary.OmneoMediaTransportNetworkSt2110NativeProxy.SetAddressPrefixMethodProxy((global::OmneoMediaTransportNetworkSt2110*)Native, (uint)prefix);
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}

		/// <summary>
		/// Sets the UDP destination port for ST2110 multicasts
		/// </summary>
		/// <param name="port">The destination port for ST2110 RTP messages</param>
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetDestinationPort(Oca.Occ.DataTypes.OcaUint16 port)
		{
			// The port passes through as an unchecked ushort. Any value from 0 to 65535 reaches
			// the native proxy.
			global::OcaStatus _rtn = global::OmneoLibrary.OmneoMediaTransportNetworkSt2110NativeProxy.SetDestinationPortMethodProxy((global::OmneoMediaTransportNetworkSt2110*)Native, (ushort)port);
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}

		/// <summary>
		/// Sets the number of frames to be transmitted in a single packet
		/// </summary>
		/// <param name="framesPerPacket">Number of frames per packet for TX flows</param>
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetTransmitFlowPacketTime(Oca.Occ.DataTypes.OcaUint16 framesPerPacket)
		{
			// The parameter counts frames per packet even though the method name says packet time.
			// The value is passed unchanged as a ushort.
			global::OcaStatus _rtn = global::OmneoLibrary.OmneoMediaTransportNetworkSt2110NativeProxy.SetTransmitFlowPacketTimeMethodProxy((global::OmneoMediaTransportNetworkSt2110*)Native, (ushort)framesPerPacket);
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}

		/// <summary>
		/// Sets the Receive Latency to be used for all ST2110 streams
		/// </summary>
		/// <param name="latency">The receive latency</param>
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetReceiveLatency(Oca.Occ.DataTypes.OcaUint32 latency)
		{
			// The latency is passed as a raw uint with no unit conversion here.
			global::OcaStatus _rtn = global::OmneoLibrary.OmneoMediaTransportNetworkSt2110NativeProxy.SetReceiveLatencyMethodProxy((global::OmneoMediaTransportNetworkSt2110*)Native, (uint)latency);
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}

		/// <summary>
		/// Sets the all configuration parameters
		/// </summary>
		/// <param name="mask">parameter validation mask</param>
		/// <param name="prefix">The multicast address prefix</param>
		/// <param name="port">The destination port for ST2110 RTP messages</param>
		/// <param name="framesPerPacket">Number of frames per packet for TX flows</param>
		/// <param name="latency">The receive latency</param>
		/// <returns>OcaStatus</returns>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetMultiple(Oca.Occ.DataTypes.Framework.OcaParameterMask mask, Oca.Occ.DataTypes.OcaUint32 prefix, Oca.Occ.DataTypes.OcaUint16 port, Oca.Occ.DataTypes.OcaUint16 framesPerPacket, Oca.Occ.DataTypes.OcaUint32 latency)
		{
			// The mask is passed through as is, and the proxy interprets it. The other values keep
			// the same casts as the single-parameter setters, so each one matches its individual
			// method.
			global::OcaStatus _rtn = global::OmneoLibrary.OmneoMediaTransportNetworkSt2110NativeProxy.SetMultipleMethodProxy((global::OmneoMediaTransportNetworkSt2110*)Native, mask, (uint)prefix, (ushort)port, (ushort)framesPerPacket, (uint)latency);
			System.GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)_rtn;
		}

		/// <summary>
		/// Sets maximum number of simultaneously active receive and transmit streams
		/// </summary>
		/// <param name="maxNrTxStreams">The maximum number of simultaneously active transmit streams supported by the network</param>
		/// <param name="maxNrRxStreams">The maximum number of simultaneously active receive streams supported by the network</param>
		/// <returns>void</returns>
		public unsafe void SetStreamLimits(ushort maxNrTxStreams, ushort maxNrRxStreams)
		{
			// This returns void, so the caller gets no status that would confirm the limits were
			// applied.
			global::OmneoLibrary.OmneoMediaTransportNetworkSt2110NativeProxy.SetStreamLimitsMethodProxy((global::OmneoMediaTransportNetworkSt2110*)Native, maxNrTxStreams, maxNrRxStreams);
			System.GC.KeepAlive(this);
		}
	}
}
namespace Ixdalin.Omneo.DataTypes.Network {
	/// <summary>
	/// The class <see cref="OmneoNetworkAddress"/> encapsulates an IP address and a UDP port number.<p />
	/// </summary>
    [global::System.Serializable]
	public sealed partial class OmneoNetworkAddress : Oca.Occ.DataTypes.Network.OcaNetworkAddress, System.IEquatable<OmneoNetworkAddress>
	{
		/// <summary>
		///  The UDP port number.
		/// </summary>
		public unsafe Oca.Occ.DataTypes.OcaUint16 Port
		{
			// The port is read from the native object on every access. It is not stored in the
			// managed wrapper.
			get
			{
				// This is copied out as a ushort first, then converted, so the result holds no
				// native reference.
				ushort _type_on_stack_res = global::OmneoLibrary.OmneoNetworkAddressNativeProxy.PortPropertyGetProxy((global::OmneoNetworkAddress*)Native);
				Oca.Occ.DataTypes.OcaUint16 _res = (Oca.Occ.DataTypes.OcaUint16)_type_on_stack_res;
				System.GC.KeepAlive(this);
				return _res;
			}
		}

        #region Object overrides
		/// <summary>
		/// Checks for an identical <see cref="OmneoNetworkAddress"/> object.
		/// </summary>
		/// <param name="obj">Instance to be compared.</param>
		/// <returns>True if both instances have the same addess parts and port number.</returns>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public override sealed bool Equals(System.Object obj)
		{
			// If obj is null or of another type, as yields null, and Equals(OmneoNetworkAddress)
			// then returns false.
			var instance = obj as OmneoNetworkAddress;
			return this.Equals(instance);
		}

		/// <summary>
		/// Checks for an identical <see cref="OmneoNetworkAddress"/> object.
		/// </summary>
		/// <param name="other">Instance to be compared.</param>
		/// <returns>True if both instances have the same addess parts and port number.</returns>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Equals(OmneoNetworkAddress other)
		{
			// The cast to object stops this null test from calling the overloaded == of this
			// class.
			bool _type_on_stack_ret = (null != (object)other);
			if ( _type_on_stack_ret )
			{
				// Once other is known to be non-null, value equality is delegated to the ==
				// operator. != below is defined through the same operator, so the two stay
				// consistent.
				_type_on_stack_ret = this == other;
			}

			return _type_on_stack_ret;
		}

		/// <summary>
		/// Calculates the hash code for an instance of this class.
		/// </summary>
		/// <returns>Hash code</returns>
		public override sealed int GetHashCode()
		{
			// Equal instances must give equal hashes. Host and port are the parts combined here,
			// so Equals must compare at least these.
			Oca.Occ.DataTypes.OcaUint16 port = this.Port;
			// XOR combines the two hashes. For example, host hash 0x10 and port hash 0x01 give
			// 0x11. Swapping which value comes from which part would give the same result.
			int _type_on_stack_ret = base.Host.GetHashCode() ^ port.GetHashCode();
			// Port and Host both reach native code, so the wrapper is kept alive until both reads
			// are done.
			System.GC.KeepAlive(this);
			return _type_on_stack_ret;
		}

        #endregion /* Object overrides */

		/// <summary>
		/// Returns <see cref="OmneoNetworkAddress"/> pointer to native.
		/// </summary>
		/// <returns>The pointer to native.</returns>
		[global::System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OmneoNetworkAddress* op_Implicit()
        {
            // The pointer is only valid while this wrapper stays reachable. Callers that pass it
            // to native code must keep the wrapper alive for the duration of that use.
            return (global::OmneoNetworkAddress*) (this.Native);
        }

		///<Summary>
		/// This operator is overloaded to explicitly convert native OmneoNetworkAddress pointers
		/// to <see cref="OmneoNetworkAddress"/>.
		///</Summary>
		public static unsafe explicit operator OmneoNetworkAddress(void* value)
		{
			 // Each conversion creates a new wrapper, even for the same native pointer. Two
			 // wrappers of one pointer are distinct references, so compare them with Equals rather
			 // than reference equality.
			 return new OmneoNetworkAddress((global::OmneoNetworkAddress*)value);
		}

        #region Equality Operator overloads
		/// <summary>
		/// Checks if an <see cref="OmneoNetworkAddress"/> object is different from another.
		/// </summary>
		/// <param name="lhs">first operand</param>
		/// <param name="rhs">second operand</param>
		/// <returns>TRUE if the instances differ in their addess parts or port number.
		/// FALSE otherwise</returns>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool operator != (OmneoNetworkAddress lhs, OmneoNetworkAddress rhs) {
			// This is the logical negation of ==, so its result always agrees with Equals for
			// non-null operands.
			return ((!(lhs == rhs)) ? (true) : (false));
		}
        #endregion /* Equality Operator overloads */
	}
}
