/*
 * Calls into the native ARNI agent library for configuration operations and turns each result into
 * an OcaStatus. Each Configure method first rejects null string arguments with
 * ArgumentNullException. It then passes Native and the converted arguments to the
 * OmneoArni.NativeMethods function of the same name, keeps its managed arguments and the proxy
 * reachable until that call returns, and casts the status back. Each End method does the same with
 * one OcaUint32 handle converted to UInt32. The class holds no state of its own and tracks no
 * handles.
 */
using System;



using OmneoArni = OmneoArniLibraryManaged;

namespace Ixdalin.Omneo
{
    using Oca.HostInterface;
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Agents;
    using Oca.Ocf.Interfaces;

    /// <summary>
    /// OCP.1 proxy class override for the IOmneoArniAgent interface.
    /// </summary>
    public partial class OmneoArniAgentProxy : Oca.Occ.Proxies.Agents.OcaAgentProxy
    {
        /// <summary>
        /// Constructor for a derived class that will not override the internal command handler.
        /// </summary>
        /// 
        protected  OmneoArniAgentProxy(IOcaCommandHandlerController controller) : base(controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the OmneoArniAgentProxy class.
        /// </summary>
        /// <param name="sessionID">Specifies the connection ID of the Ocp.1 connection through which objects should be proxied or marshalled.</param>
        /// 
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OmneoArniAgentProxy(OcaSessionID sessionID) : this(DirectorInstance.Director.CommandHandlerController, sessionID)
        {
        }

        /// <summary>
        /// Sends general device settings. deviceType is cast to the native enum by its underlying
        /// value with no check that it is a defined member, so any value reaches the native call.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureGeneral(Ixdalin.Omneo.DataTypes.OmneoArniDeviceType deviceType, Oca.Occ.DataTypes.OcaString deviceName, Oca.Occ.DataTypes.OcaString ipAddress, Oca.Occ.DataTypes.OcaString subNetMask, Oca.Occ.DataTypes.OcaString defaultGateway, Oca.Occ.DataTypes.OcaString primaryDnsServer, Oca.Occ.DataTypes.OcaString secondaryDnsServer, Oca.Occ.DataTypes.OcaString dnsDomainName)
        {
            // Checks run in parameter order and stop at the first null, so with both deviceName
            // and ipAddress null the exception names deviceName. All checks come before the native
            // call, so a rejected call reaches no native code. Empty strings pass.
            if (deviceName == null)
            {
                throw new System.ArgumentNullException("deviceName");
            }
            if (ipAddress == null)
            {
                throw new System.ArgumentNullException("ipAddress");
            }
            if (subNetMask == null)
            {
                throw new System.ArgumentNullException("subNetMask");
            }
            if (defaultGateway == null)
            {
                throw new System.ArgumentNullException("defaultGateway");
            }
            if (primaryDnsServer == null)
            {
                throw new System.ArgumentNullException("primaryDnsServer");
            }
            if (secondaryDnsServer == null)
            {
                throw new System.ArgumentNullException("secondaryDnsServer");
            }
            if (dnsDomainName == null)
            {
                throw new System.ArgumentNullException("dnsDomainName");
            }
            // op_Implicit is called on each OcaString to get the value handed to the native
            // function. Native, inherited from the base proxy, selects the native agent; arguments
            // keep this method's parameter order.
            OcaStatus result = OmneoArni.NativeMethods.ConfigureGeneral(Native, (global::OmneoArniDeviceType)deviceType, deviceName.op_Implicit(), ipAddress.op_Implicit(), subNetMask.op_Implicit(), defaultGateway.op_Implicit(), primaryDnsServer.op_Implicit(), secondaryDnsServer.op_Implicit(), dnsDomainName.op_Implicit());
            // Each string is used only to derive a native argument, so without these calls the
            // collector could treat it as unreachable before the native function returns. Placing
            // them after the call keeps every reference live across it.
            GC.KeepAlive(deviceName);
            GC.KeepAlive(ipAddress);
            GC.KeepAlive(subNetMask);
            GC.KeepAlive(defaultGateway);
            GC.KeepAlive(primaryDnsServer);
            GC.KeepAlive(secondaryDnsServer);
            GC.KeepAlive(dnsDomainName);
            // The proxy needs the same, because the native call receives Native rather than the
            // proxy itself.
            GC.KeepAlive(this);
            // The native status is cast to OcaStatus as is; no status becomes an exception, so
            // callers must inspect the result to detect failure.
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        /// <summary>
        /// Passes handle to the native EndConfigureGeneral, converted to UInt32 with no check. Only
        /// the proxy is kept alive, since no managed object is turned into a native argument.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndConfigureGeneral(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            OcaStatus result = OmneoArni.NativeMethods.EndConfigureGeneral(Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        /// <summary>
        /// Sends DHCP settings. enable is not checked, and the seven strings from peerAddress to
        /// rangeEnd are null-checked in that order. Nothing compares rangeStart with rangeEnd or
        /// tests any address format.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureDhcp(Oca.Occ.DataTypes.OcaBoolean enable, Oca.Occ.DataTypes.OcaString peerAddress, Oca.Occ.DataTypes.OcaString dhcpSubnet, Oca.Occ.DataTypes.OcaString subNetMask, Oca.Occ.DataTypes.OcaString dnsServer, Oca.Occ.DataTypes.OcaString defaultGateway, Oca.Occ.DataTypes.OcaString rangeStart, Oca.Occ.DataTypes.OcaString rangeEnd)
        {
            if (peerAddress == null)
            {
                throw new System.ArgumentNullException("peerAddress");
            }
            if (dhcpSubnet == null)
            {
                throw new System.ArgumentNullException("dhcpSubnet");
            }
            if (subNetMask == null)
            {
                throw new System.ArgumentNullException("subNetMask");
            }
            if (dnsServer == null)
            {
                throw new System.ArgumentNullException("dnsServer");
            }
            if (defaultGateway == null)
            {
                throw new System.ArgumentNullException("defaultGateway");
            }
            if (rangeStart == null)
            {
                throw new System.ArgumentNullException("rangeStart");
            }
            if (rangeEnd == null)
            {
                throw new System.ArgumentNullException("rangeEnd");
            }
            OcaStatus result = OmneoArni.NativeMethods.ConfigureDhcp(Native, (Oca.Occ.DataTypes.OcaBoolean)enable, peerAddress.op_Implicit(), dhcpSubnet.op_Implicit(), subNetMask.op_Implicit(), dnsServer.op_Implicit(), defaultGateway.op_Implicit(), rangeStart.op_Implicit(), rangeEnd.op_Implicit());
            GC.KeepAlive(peerAddress);
            GC.KeepAlive(dhcpSubnet);
            GC.KeepAlive(subNetMask);
            GC.KeepAlive(dnsServer);
            GC.KeepAlive(defaultGateway);
            GC.KeepAlive(rangeStart);
            GC.KeepAlive(rangeEnd);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        /// <summary>
        /// Passes handle to the native EndConfigureDhcp, with the same unchecked UInt32 conversion
        /// as the other End methods.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndConfigureDhcp(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            OcaStatus result = OmneoArni.NativeMethods.EndConfigureDhcp(Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        /// <summary>
        /// Sends IGMP settings. No argument is null-checked; version and repetitionRate are
        /// converted to UInt16, so only the proxy is kept alive after the call.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureIgmp(Oca.Occ.DataTypes.OcaBoolean state, Oca.Occ.DataTypes.OcaUint16 version, Oca.Occ.DataTypes.OcaUint16 repetitionRate)
        {
            OcaStatus result = OmneoArni.NativeMethods.ConfigureIgmp(Native, (Oca.Occ.DataTypes.OcaBoolean)state, (UInt16)version, (UInt16)repetitionRate);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndConfigureIgmp(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            OcaStatus result = OmneoArni.NativeMethods.EndConfigureIgmp(Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        /// <summary>
        /// Sends DNS settings. redundant is not checked; dnsDomainName, subnet, netmask,
        /// peerAddress and parentAddress are null-checked in that order before anything reaches the
        /// native library.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureDns(Oca.Occ.DataTypes.OcaBoolean redundant, Oca.Occ.DataTypes.OcaString dnsDomainName, Oca.Occ.DataTypes.OcaString subnet, Oca.Occ.DataTypes.OcaString netmask, Oca.Occ.DataTypes.OcaString peerAddress, Oca.Occ.DataTypes.OcaString parentAddress)
        {
            if (dnsDomainName == null)
            {
                throw new System.ArgumentNullException("dnsDomainName");
            }
            if (subnet == null)
            {
                throw new System.ArgumentNullException("subnet");
            }
            if (netmask == null)
            {
                throw new System.ArgumentNullException("netmask");
            }
            if (peerAddress == null)
            {
                throw new System.ArgumentNullException("peerAddress");
            }
            if (parentAddress == null)
            {
                throw new System.ArgumentNullException("parentAddress");
            }
            OcaStatus result = OmneoArni.NativeMethods.ConfigureDns(Native, (Oca.Occ.DataTypes.OcaBoolean)redundant, dnsDomainName.op_Implicit(), subnet.op_Implicit(), netmask.op_Implicit(), peerAddress.op_Implicit(), parentAddress.op_Implicit());
            GC.KeepAlive(dnsDomainName);
            GC.KeepAlive(subnet);
            GC.KeepAlive(netmask);
            GC.KeepAlive(peerAddress);
            GC.KeepAlive(parentAddress);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndConfigureDns(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            OcaStatus result = OmneoArni.NativeMethods.EndConfigureDns(Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        /// <summary>
        /// Sends CARP settings. Only sharedIpAddress is null-checked and kept alive; enabled is
        /// passed as OcaBoolean and virtualHostId is converted to UInt16.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureCarp(Oca.Occ.DataTypes.OcaBoolean enabled, Oca.Occ.DataTypes.OcaUint16 virtualHostId, Oca.Occ.DataTypes.OcaString sharedIpAddress)
        {
            if (sharedIpAddress == null)
            {
                throw new System.ArgumentNullException("sharedIpAddress");
            }
            OcaStatus result = OmneoArni.NativeMethods.ConfigureCarp(Native, (Oca.Occ.DataTypes.OcaBoolean)enabled, (UInt16)virtualHostId, sharedIpAddress.op_Implicit());
            GC.KeepAlive(sharedIpAddress);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndConfigureCarp(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            OcaStatus result = OmneoArni.NativeMethods.EndConfigureCarp(Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        /// <summary>
        /// Takes no arguments, so the native call receives only Native and nothing is validated;
        /// the outcome is reported only through the returned status.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ResetToDefault()
        {
            OcaStatus result = OmneoArni.NativeMethods.ResetToDefault(Native);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndResetToDefault(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            OcaStatus result = OmneoArni.NativeMethods.EndResetToDefault(Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        /// <summary>
        /// Sends diagnostics view settings. passwordHash is handed to the native call as given;
        /// this method does no hashing or format checking. userName is checked before passwordHash.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureDiagnosticsView(Oca.Occ.DataTypes.OcaBoolean enable, Oca.Occ.DataTypes.OcaString userName, Oca.Occ.DataTypes.OcaString passwordHash)
        {
            if (userName == null)
            {
                throw new System.ArgumentNullException("userName");
            }
            if (passwordHash == null)
            {
                throw new System.ArgumentNullException("passwordHash");
            }
            OcaStatus result = OmneoArni.NativeMethods.ConfigureDiagnosticsView(Native, (Oca.Occ.DataTypes.OcaBoolean)enable, userName.op_Implicit(), passwordHash.op_Implicit());
            GC.KeepAlive(userName);
            GC.KeepAlive(passwordHash);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndConfigureDiagnosticsView(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            OcaStatus result = OmneoArni.NativeMethods.EndConfigureDiagnosticsView(Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        /// <summary>
        /// Like ConfigureDiagnosticsView, but its third argument is password rather than
        /// passwordHash. It is forwarded as given to the native ConfigureDiagnosticsViewUpd, with
        /// the same null checks and keep-alive order.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureDiagnosticsViewUpd(Oca.Occ.DataTypes.OcaBoolean enable, Oca.Occ.DataTypes.OcaString userName, Oca.Occ.DataTypes.OcaString password)
        {
            if (userName == null)
            {
                throw new System.ArgumentNullException("userName");
            }
            if (password == null)
            {
                throw new System.ArgumentNullException("password");
            }
            OcaStatus result = OmneoArni.NativeMethods.ConfigureDiagnosticsViewUpd(Native, (Oca.Occ.DataTypes.OcaBoolean)enable, userName.op_Implicit(), password.op_Implicit());
            GC.KeepAlive(userName);
            GC.KeepAlive(password);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndConfigureDiagnosticsViewUpd(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            OcaStatus result = OmneoArni.NativeMethods.EndConfigureDiagnosticsViewUpd(Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        /// <summary>
        /// Same checks in the same order as ConfigureGeneral, plus disablePTPv1, which is unchecked
        /// and passed as the last native argument. The native function called is
        /// ConfigureGeneralEx, not ConfigureGeneral.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureGeneralEx(Ixdalin.Omneo.DataTypes.OmneoArniDeviceType deviceType, Oca.Occ.DataTypes.OcaString deviceName, Oca.Occ.DataTypes.OcaString ipAddress, Oca.Occ.DataTypes.OcaString subNetMask, Oca.Occ.DataTypes.OcaString defaultGateway, Oca.Occ.DataTypes.OcaString primaryDnsServer, Oca.Occ.DataTypes.OcaString secondaryDnsServer, Oca.Occ.DataTypes.OcaString dnsDomainName, Oca.Occ.DataTypes.OcaBoolean disablePTPv1)
        {
            if (deviceName == null)
            {
                throw new System.ArgumentNullException("deviceName");
            }
            if (ipAddress == null)
            {
                throw new System.ArgumentNullException("ipAddress");
            }
            if (subNetMask == null)
            {
                throw new System.ArgumentNullException("subNetMask");
            }
            if (defaultGateway == null)
            {
                throw new System.ArgumentNullException("defaultGateway");
            }
            if (primaryDnsServer == null)
            {
                throw new System.ArgumentNullException("primaryDnsServer");
            }
            if (secondaryDnsServer == null)
            {
                throw new System.ArgumentNullException("secondaryDnsServer");
            }
            if (dnsDomainName == null)
            {
                throw new System.ArgumentNullException("dnsDomainName");
            }
            OcaStatus result = OmneoArni.NativeMethods.ConfigureGeneralEx(Native, (global::OmneoArniDeviceType)deviceType, deviceName.op_Implicit(), ipAddress.op_Implicit(), subNetMask.op_Implicit(), defaultGateway.op_Implicit(), primaryDnsServer.op_Implicit(), secondaryDnsServer.op_Implicit(), dnsDomainName.op_Implicit(), (Oca.Occ.DataTypes.OcaBoolean)disablePTPv1);
            GC.KeepAlive(deviceName);
            GC.KeepAlive(ipAddress);
            GC.KeepAlive(subNetMask);
            GC.KeepAlive(defaultGateway);
            GC.KeepAlive(primaryDnsServer);
            GC.KeepAlive(secondaryDnsServer);
            GC.KeepAlive(dnsDomainName);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }

        /// <summary>
        /// Passes handle to the native EndConfigureGeneralEx, which is distinct from
        /// EndConfigureGeneral.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndConfigureGeneralEx(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            OcaStatus result = OmneoArni.NativeMethods.EndConfigureGeneralEx(Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)result;
        }
    }
}
