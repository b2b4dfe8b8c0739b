/*
 * Discovers devices over DNS-SD. Initialize starts one service browser per registration type and
 * domain and keeps them in m_browsers. OnServiceBrowseReply queues each browse reply onto a thread
 * pool, and HandleServiceBrowseReply processes it there. Domain-type replies open further browsers
 * on each announced subdomain; every other reply is recorded per domain, triggers reconfirmation
 * of registrations sharing its DeviceSpecific suffix, and is raised as DeviceDiscovered. Teardown
 * releases all browsers and clears both maps, and any path holding both locks takes
 * m_registrationsLocker before m_browsersLocker.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Ixdalin.Omneo.Helpers;
using Ixdalin.Omneo.HostInterface.Interfaces;
using Oca.HostInterface.Interfaces;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// Firmware Upload Device Discovery class
    /// </summary>
    public class DeviceDiscovery : BaseClass
    {
        /// <summary>
        /// Event Occurs when a device is discovered
        /// </summary>
        public event EventHandler<DiscoveredDeviceEventArgs> DeviceDiscovered;

        #region Private Members

        /// <summary>
        /// Browsers locker
        /// </summary>
        private readonly object m_browsersLocker = new object();

        /// <summary>
        /// Registrations locker
        /// </summary>
        private readonly object m_registrationsLocker = new object();

        /// <summary>
        /// Browser collection
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, object>> m_browsers;

        /// <summary>
        /// Omneo device registrations.
        /// </summary>
        /// <remarks>key outer is domain, key inner is device name</remarks>
        private readonly Dictionary<string, Dictionary<string, DeviceRegistration>> m_registrations;

        /// <summary>
        /// The network interface Index used for discovery
        /// </summary>
        private uint m_interfaceIndex;

        /// <summary>
        /// Determines if we want to browse for secure devices (Transport Layer Security (TLS))
        /// </summary>
        private bool m_bSecure;

        /// <summary>
        /// Determines if subdomains should also be browsed
        /// </summary>
        private bool m_bBrowseDomains;

        /// <summary>
        /// The DNS-SD service browse thread pool.
        /// </summary>
        private ManagedThreadPool m_serviceBrowsePool;

        /// <summary>
        /// The object that is used to access the Host Interface
        /// </summary>
        private OmneoHostInterface m_omneoHostInterface;

        #endregion

        #region Construction & Initialize

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceDiscovery()
            : base()
        {
            // Outer key is a dot-terminated domain, inner key a dot-terminated registration type.
            // Each value is either an OmneoServiceBrowser or, for the _ocp._tcp. and
            // _ocp-updt._tcp. types, an OmneoServiceBrowserWrapper around one, so readers test for
            // both. Lookups are case-sensitive because the default string comparer is used.
            m_browsers = new Dictionary<string, Dictionary<string, object>>();
            // Outer key is the reply's DomainName, inner key the service name; only browse
            // additions are stored here, and nothing is removed until Teardown clears the whole
            // map.
            m_registrations = new Dictionary<string, Dictionary<string, DeviceRegistration>>();

            // Browse replies are handled on this pool rather than on the thread that raises them;
            // once Teardown sets it to null, OnServiceBrowseReply drops further replies.
            m_serviceBrowsePool = new ManagedThreadPool(5);
        }

        /// <summary>
        /// Initializes the device discovery object.
        /// </summary>
        /// <param name="interfaceIndex">The interface index.</param>
        /// <param name="dnsSuffix">The domain.</param>
        /// <param name="omneoHostInterface">Omneo Host Interface</param>
        /// <param name="browseSecure">Browse secure flag</param>
        public void Initialize(OmneoHostInterface omneoHostInterface, uint interfaceIndex, string dnsSuffix, bool browseSecure)
        {
            // Must be set before any InitializeBrowser call, because it is the only source of
            // browsers; without it no browser is stored.
            m_omneoHostInterface = omneoHostInterface;
            m_interfaceIndex = interfaceIndex;
            m_bSecure = browseSecure;

            // A missing suffix, or one that does not contain ArniDnsDomain (compared
            // case-insensitively), falls back to the local registration domain; otherwise the
            // suffix itself is browsed.
            string browseDomain = (string.IsNullOrEmpty(dnsSuffix) || !dnsSuffix.ToUpperInvariant().Contains(OmneoHostInterface.ArniDnsDomain.ToUpperInvariant())) ?
                Ocp1HostInterface.LocalRegistrationDomain : dnsSuffix;

            // Subdomain browsing, including the extra local-domain browsers below, is on only when
            // the chosen domain contains ArniDnsDomain.
            m_bBrowseDomains = browseDomain.ToUpperInvariant().Contains(OmneoHostInterface.ArniDnsDomain.ToUpperInvariant());
            if (m_bBrowseDomains)
            {
                OcfHostInterface.LogInfo("Initializing domain browser");
                // The domain browser does not resolve; each reply it yields is turned into a new
                // set of browsers by HandleServiceBrowseReply.
                InitializeBrowser(FirmwareUploadManagerHelpers.REG_TYPE_DOMAIN, OmneoHostInterface.ArniParentDomain, false);
            }

            // InitializeBrowser appends a missing dot as well, so domains passed without one, such
            // as LocalRegistrationDomain below, land under the same dot-terminated key.
            browseDomain += ".";
            // Only one of the two OCA registration types is browsed, chosen by the secure flag;
            // the same stored flag later picks the type browsed on subdomains.
            if (browseSecure)
            {
                InitializeBrowser(FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC, browseDomain, true);
                if (m_bBrowseDomains)
                {
                    InitializeBrowser(FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC, Ocp1HostInterface.LocalRegistrationDomain, true);
                }
            }
            else
            {
                InitializeBrowser(FirmwareUploadManagerHelpers.REG_TYPE_OCA, browseDomain, true);
                if (m_bBrowseDomains)
                {
                    InitializeBrowser(FirmwareUploadManagerHelpers.REG_TYPE_OCA, Ocp1HostInterface.LocalRegistrationDomain, true);
                }
            }

            // These two types are browsed in either mode and are stored wrapped in
            // OmneoServiceBrowserWrapper by InitializeBrowser.
            InitializeBrowser("_ocp._tcp.", browseDomain, true);
            InitializeBrowser("_ocp-updt._tcp.", browseDomain, true);
            // If the local domain equals browseDomain, InitializeBrowser finds the key already
            // present and creates no duplicate browser.
            if (m_bBrowseDomains)
            {
                InitializeBrowser("_ocp._tcp.", Ocp1HostInterface.LocalRegistrationDomain, true);
                InitializeBrowser("_ocp-updt._tcp.", Ocp1HostInterface.LocalRegistrationDomain, true);
            }

            // Ixlato devices are browsed on the local domain only and without resolving.
            // ReportDiscovery builds their host name from the service name and domain.
            InitializeBrowser("_ixlato-safe._udp.", Ocp1HostInterface.LocalRegistrationDomain + ".", false);

            InitializeBrowser(FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT, browseDomain, true);
            if (m_bBrowseDomains)
            {
                InitializeBrowser(FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT, Ocp1HostInterface.LocalRegistrationDomain, true);
            }
        }
        #endregion

        #region Publics

        /// <summary>
        /// Terminates & disposes all browsers and registrations.
        /// </summary>
        public void Teardown()
        {
            if (m_browsers != null)
            {
                lock (m_browsersLocker)
                {
                    // Every browser is pre-terminated and detached from OnServiceBrowseReply in
                    // this first pass before any is terminated or disposed in the second, so none
                    // can still route replies here while others are being released.
                    foreach (string subDomainKey in m_browsers.Keys)
                    {
                        if (m_browsers[subDomainKey] != null)
                        {
                            foreach (object registration in m_browsers[subDomainKey].Values)
                            {
                                OmneoServiceBrowser serviceBrowser = registration as OmneoServiceBrowser;
                                if (serviceBrowser == null)
                                {
                                    // InitializeBrowser stores only raw browsers or wrappers, so a
                                    // value that is not an OmneoServiceBrowser is a wrapper.
                                    serviceBrowser = (registration as OmneoServiceBrowserWrapper).OmneoServiceBrowser;
                                }

                                serviceBrowser.PreTerminate();
                                serviceBrowser.ServiceBrowseReply -= OnServiceBrowseReply;
                            }
                        }
                    }

                    foreach (string subDomainKey in m_browsers.Keys)
                    {
                        if (m_browsers[subDomainKey] != null)
                        {
                            foreach (object registration in m_browsers[subDomainKey].Values)
                            {
                                OmneoServiceBrowser serviceBrowser = registration as OmneoServiceBrowser;
                                if (serviceBrowser == null)
                                {
                                    serviceBrowser = (registration as OmneoServiceBrowserWrapper).OmneoServiceBrowser;
                                }

                                serviceBrowser.Terminate(false);
                                serviceBrowser.Dispose();
                            }
                        }
                    }

                    // Afterwards GetServiceBrowser returns null for every key, and
                    // ReconfirmService and ReconfirmRegistrations do nothing.
                    m_browsers.Clear();
                }
            }

            if (m_registrations != null)
            {
                lock (m_registrationsLocker)
                {
                    m_registrations.Clear();
                }
            }

            if (m_serviceBrowsePool != null)
            {
                m_serviceBrowsePool.Terminate();
                m_serviceBrowsePool.Dispose();
                // Nulling the pool keeps Dispose from releasing it a second time and stops
                // OnServiceBrowseReply from queuing more replies.
                m_serviceBrowsePool = null;
            }
        }

        /// <summary>
        /// Gets the service browser.
        /// </summary>
        /// <param name="registrationType">Type of the registration.</param>
        /// <param name="domainName">Name of the domain.</param>
        /// <returns></returns>
        /// <remarks>
        /// Returns type OcpServiceBrowser which is only located in the Windows OcfHostInterfaceLibrary. Not able
        /// to return this type from here without these libraries being in the calling application which we want to avoid.
        /// So we return type object instead
        /// </remarks>
        public object GetServiceBrowser(string registrationType, string domainName)
        {
            object serviceBrowser = null;

            // Both keys are normalised the way InitializeBrowser stored them, so a domain given
            // with or without its trailing dot finds the same entry.
            registrationType = TailingDot(registrationType);
            domainName = TailingDot(domainName);

            if (m_browsers != null)
            {
                lock (m_browsersLocker)
                {
                    Dictionary<string, object> registrations;
                    if (m_browsers.TryGetValue(domainName, out registrations))
                    {
                        if (registrations != null)
                        {
                            registrations.TryGetValue(registrationType, out serviceBrowser);
                        }
                    }
                }
            }

            // Null when the domain or type has no browser, including when the host interface
            // supplied none during InitializeBrowser.
            return serviceBrowser;
        }

        /// <summary>
        /// Reconfirms the Service
        /// </summary>
        /// <param name="deviceName">Name of the device.</param>
        /// <param name="registrationType">Type of the registration.</param>
        /// <param name="domainName">Name of the domain.</param>
        public void ReconfirmService(string deviceName, string registrationType, string domainName)
        {
            registrationType = TailingDot(registrationType);
            domainName = TailingDot(domainName);

            // A missing browser makes this call a no-op.
            object serviceBrowser = GetServiceBrowser(registrationType, domainName);

            OmneoServiceBrowser omneoServiceBrowser = serviceBrowser as OmneoServiceBrowser;
            if (omneoServiceBrowser != null)
            {
                omneoServiceBrowser.ReconfirmService(deviceName);
            }
            else
            {
                OmneoServiceBrowserWrapper omneoServiceBrowserWrapper = serviceBrowser as OmneoServiceBrowserWrapper;
                if (omneoServiceBrowserWrapper != null)
                {
                    // Wrapped browsers are reached through their inner OmneoServiceBrowser, which
                    // reconfirms by name only.
                    omneoServiceBrowserWrapper.OmneoServiceBrowser.ReconfirmService(deviceName);
                }
            }
        }

        /// <summary>
        /// Reconfirms the all discovered Omneo devices
        /// </summary>
        public void ReconfirmAll()
        {
            if (m_registrations != null)
            {
                lock (m_registrationsLocker)
                {
                    // The registrations lock is held across the whole loop while each
                    // ReconfirmService takes m_browsersLocker, the same lock order
                    // HandleServiceBrowseReply uses. Each device is reconfirmed only under its
                    // current registration type, not its previous one.
                    foreach (var domain in m_registrations.Keys)
                    {
                        foreach (var deviceName in m_registrations[domain].Keys)
                        {
                            ReconfirmService(deviceName, m_registrations[domain][deviceName].RegistrationType, domain);
                        }
                    }
                }
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Override of base class dispose method
        /// </summary>
        /// <param name="disposing">True if disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Only the pool is released here; browsers are detached and disposed only by Teardown,
            // and after Teardown the pool is already null and skipped.
            if (disposing)
            {
                // dispose managed resources
                if (m_serviceBrowsePool != null)
                {
                    m_serviceBrowsePool.Terminate();
                    m_serviceBrowsePool.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Initializes the Browser(s)
        /// </summary>
        /// <param name="registrationType">Type of registration to browse for</param>
        /// <param name="domainName">The domain to browse</param>
        /// <param name="bResolve">Flag indicating wjhether to resolve</param>
        private void InitializeBrowser(string registrationType, string domainName, bool bResolve)
        {
            if (m_browsers != null)
            {
                lock (m_browsersLocker)
                {
                    // Normalising inside the lock keeps every stored key dot-terminated.
                    registrationType = TailingDot(registrationType);
                    domainName = TailingDot(domainName);

                    if (!m_browsers.ContainsKey(domainName))
                    {
                        // The domain entry is created even when no browser is obtained below,
                        // which leaves an empty inner map.
                        m_browsers.Add(domainName, new Dictionary<string, object>());
                    }

                    if (!m_browsers[domainName].ContainsKey(registrationType))
                    {
                        // With no host interface or no browser returned, nothing is stored for
                        // this type, so a later call with the same key tries again.
                        OmneoServiceBrowser serviceBrowser = m_omneoHostInterface?.RetrieveServiceBrowser();
                        if (serviceBrowser != null)
                        {
                            // The handler is attached before Browse starts so any reply raised by
                            // Browse reaches OnServiceBrowseReply.
                            serviceBrowser.ServiceBrowseReply += OnServiceBrowseReply;

                            serviceBrowser.Browse(m_interfaceIndex, registrationType, domainName, bResolve);

                            object registration;
                            // The type comparison ignores case, while the dictionary key stays
                            // exactly as normalised.
                            if ("_ocp._tcp.".Equals(registrationType, StringComparison.OrdinalIgnoreCase) ||
                                "_ocp-updt._tcp.".Equals(registrationType, StringComparison.OrdinalIgnoreCase))
                            {
                                registration = new OmneoServiceBrowserWrapper(serviceBrowser);
                            }
                            else
                            {
                                registration = serviceBrowser;
                            }

                            // The entry is added only after Browse has started and only when a
                            // browser was obtained.
                            m_browsers[domainName].Add(registrationType, registration);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tailings the dot.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        private static string TailingDot(string name)
        {
            // Null or empty input yields an empty string; otherwise one dot is ensured, e.g. local
            // becomes local. and local. stays unchanged.
            string result = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                if (!name.EndsWith(".", StringComparison.OrdinalIgnoreCase))
                {
                    result = string.Format(CultureInfo.InvariantCulture, "{0}.", name);
                }
                else
                {
                    result = name;
                }
            }

            return result;
        }

        /// <summary>
        /// Browser reply event handler
        /// </summary>
        /// <param name="sender">The object originating the event</param>
        /// <param name="e">Event data</param>
        private void OnServiceBrowseReply(object sender, ServiceBrowseReplyEventArgs e)
        {
            // When the pool is null, after Teardown, the reply is neither queued nor marked.
            if (m_serviceBrowsePool != null)
            {
                // Threads may occasionally wind up lingering when exiting the application. So ManagedThreadPool ensures they get cleaned up but make sure
                // every item which enters the queue gets serviced
                m_serviceBrowsePool.Execute(HandleServiceBrowseReply, new object[] { e });
                // Set once the reply is queued; the pooled handler later reads e.Service, and
                // ReportDiscovery disposes it after raising the event.
                e.KeepsServiceReference = true;
            }
        }

        /// <summary>
        /// Handles the Browse reply event.
        /// </summary>
        /// <param name="args">Service Browse Reply Event Args.</param>
        private void HandleServiceBrowseReply(object[] args)
        {
            // Anything other than ServiceBrowseReplyEventArgs in the first slot is ignored.
            ServiceBrowseReplyEventArgs e = args[0] as ServiceBrowseReplyEventArgs;

            if (e != null)
            {
                // Replies of the domain registration type, matched ignoring case, describe
                // subdomains rather than devices and never reach m_registrations or
                // DeviceDiscovered.
                if (FirmwareUploadManagerHelpers.REG_TYPE_DOMAIN.Equals(e.Service.RegistrationType, StringComparison.OrdinalIgnoreCase))
                {
                    OcfHostInterface.LogInfo("Domain browse reply {0} {1} on {2} ({3} {4})",
                        e.ServiceAdded ? "add" : "remove",
                        e.Service.Name,
                        e.Service.RegistrationType,
                        string.IsNullOrEmpty(e.Service.HostName) ? "unknown host" : e.Service.HostName,
                        string.IsNullOrEmpty(e.Service.HostIpAddress) ? "unknown ip" : e.Service.HostIpAddress);

                    // A removal is only logged; browsers already opened for that subdomain remain.
                    if (e.ServiceAdded)
                    {
                        // For example, a reply named abc opens browsers on abc followed by a dot
                        // and ArniDnsDomain.
                        string fullDomainName = string.Format(
                            CultureInfo.InvariantCulture,
                            "{0}.{1}",
                            e.Service.Name,
                            OmneoHostInterface.ArniDnsDomain);

                        // Subdomains get the same types as Initialize, without the local-domain
                        // duplicates or the _ixlato-safe._udp. browser; repeated add replies are
                        // dropped by InitializeBrowser's key check.
                        if (m_bSecure)
                        {
                            InitializeBrowser(FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC, fullDomainName, true);
                        }
                        else
                        {
                            InitializeBrowser(FirmwareUploadManagerHelpers.REG_TYPE_OCA, fullDomainName, true);
                        }

                        InitializeBrowser("_ocp._tcp.", fullDomainName, true);
                        InitializeBrowser("_ocp-updt._tcp.", fullDomainName, true);

                        InitializeBrowser(FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT, fullDomainName, true);
                    }
                }
                else
                {
                    // Built for every reply; it is stored only for additions and otherwise only
                    // supplies DeviceSpecific for logging and the event.
                    DeviceRegistration registration = new DeviceRegistration(e.Service.RegistrationType, e.Service.Name, e.Service.HostName);

                    OcfHostInterface.LogInfo("[{0}] Browse reply {1} {2} on {3} ({4} {5})",
                        registration.DeviceSpecific,
                        e.ServiceAdded ? "add" : "remove",
                        e.Service.Name,
                        e.Service.RegistrationType,
                        string.IsNullOrEmpty(e.Service.HostName) ? "unknown host" : e.Service.HostName,
                        string.IsNullOrEmpty(e.Service.HostIpAddress) ? "unknown ip" : e.Service.HostIpAddress);

                    if (e.ServiceAdded && m_registrations != null)
                    {
                        // Reconfirmation below runs with this lock held and takes m_browsersLocker
                        // inside GetServiceBrowser. Replies it provokes are only queued by
                        // OnServiceBrowseReply and wait for this lock, so the dictionary does not
                        // change during the scan.
                        lock (m_registrationsLocker)
                        {
                            // Removals never reach this block, so a removed service keeps its
                            // entry and is still reconfirmed by ReconfirmAll.
                            if (!m_registrations.ContainsKey(e.Service.DomainName))
                            {
                                m_registrations.Add(e.Service.DomainName, new Dictionary<string, DeviceRegistration>());
                            }

                            bool bUpdateRegistrationType = false;

                            // Add/Update this service
                            DeviceRegistration existingRegistration;
                            // A name already present with the same type is left unchanged, so its
                            // stored host name stays the one from its first add reply.
                            if (!m_registrations[e.Service.DomainName].TryGetValue(e.Service.Name, out existingRegistration))
                            {
                                m_registrations[e.Service.DomainName].Add(e.Service.Name, registration);
                                OcfHostInterface.LogInfo("[{0}] Adding entry for {1}.{2} on {3}", registration.DeviceSpecific, e.Service.Name, e.Service.RegistrationType, e.Service.DomainName);
                            }
                            else if (existingRegistration.RegistrationType != e.Service.RegistrationType)
                            {
                                OcfHostInterface.LogInfo("[{0}] Modify entry for {1}.{2} -> {3} on {4}", registration.DeviceSpecific, e.Service.Name, m_registrations[e.Service.DomainName][e.Service.Name].RegistrationType, e.Service.RegistrationType, e.Service.DomainName);
                                // The previous type moves to RegistrationTypeOld, so both the old
                                // and the new browser are reconfirmed below.
                                m_registrations[e.Service.DomainName][e.Service.Name].UpdateRegistationType(e.Service.RegistrationType);
                                bUpdateRegistrationType = true;
                            }

                            // Check for other registrations with the same hostname.
                            foreach (var keyValuePair in m_registrations[e.Service.DomainName])
                            {
                                // The scan includes the entry just added or updated. Example:
                                // dev-1A2B stored under type A reappears under type B; the entry
                                // becomes B with old type A, matches itself, and is reconfirmed
                                // under B and A. Names and host names without a dash all give an
                                // empty DeviceSpecific and so match each other.
                                if (registration.DeviceSpecific.Equals(keyValuePair.Value.DeviceSpecific, StringComparison.OrdinalIgnoreCase))
                                {
                                    // Entries whose type already equals the reply's are skipped
                                    // unless this reply changed the stored type.
                                    if (bUpdateRegistrationType || (keyValuePair.Value.RegistrationType != e.Service.RegistrationType))
                                    {
                                        // Try reconfirming service on Omneo subdomain
                                        if (!ReconfirmRegistrations(keyValuePair.Value.DeviceSpecific, keyValuePair.Value.RegistrationType,
                                            e.Service.DomainName, keyValuePair.Value.RegistrationName))
                                        {
                                            // Didn't find any matches, so fallback to reconfirming service on local domain
                                            ReconfirmRegistrations(keyValuePair.Value.DeviceSpecific, keyValuePair.Value.RegistrationType,
                                                Ocp1HostInterface.LocalRegistrationDomain, keyValuePair.Value.RegistrationName);
                                        }

                                        // The previous type gets the same fallback: the reply's
                                        // domain first, and the local domain only if no browser
                                        // there reports the name as found.
                                        if (keyValuePair.Value.RegistrationTypeOld != null)
                                        {
                                            // Try reconfirming service on Omneo subdomain
                                            if (!ReconfirmRegistrations(keyValuePair.Value.DeviceSpecific, keyValuePair.Value.RegistrationTypeOld,
                                                e.Service.DomainName, keyValuePair.Value.RegistrationName))
                                            {
                                                // Didn't find any matches, so fallback to reconfirming service on local domain
                                                ReconfirmRegistrations(keyValuePair.Value.DeviceSpecific, keyValuePair.Value.RegistrationTypeOld,
                                                    Ocp1HostInterface.LocalRegistrationDomain, keyValuePair.Value.RegistrationName);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Runs for additions and removals alike, outside the registrations lock.
                    ReportDiscovery(e, registration.DeviceSpecific);
                }
            }
        }

        /// <summary>
        /// Reconfirm registrations
        /// </summary>
        /// <param name="deviceSpecific">The common trailing identifier of an Omneo specific device.</param>
        /// <param name="registrationType">The type of the registration.</param>
        /// <param name="registrationDomain">The registration domain containing the registration.</param>
        /// <param name="registrationName">The registration name which requires reconfirmation.</param>
        /// <returns>True if registration found and reconfirmed.</returns>
        private bool ReconfirmRegistrations(string deviceSpecific, string registrationType, string registrationDomain, string registrationName)
        {
            // True only when a browser exists for that type and domain and its ReconfirmService
            // reports the name as found; callers use false to fall back to the local domain.
            bool bFound = false;

            // GetServiceBrowser adds missing trailing dots, so types and domains match whether or
            // not they end in one.
            object registration = GetServiceBrowser(registrationType, registrationDomain);
            if (registration != null)
            {
                OmneoServiceBrowser serviceBrowser = registration as OmneoServiceBrowser;
                if (serviceBrowser != null)
                {
                    OcfHostInterface.LogInfo("[{0}] Reconfirm {1}.{2} on {3}", deviceSpecific, registrationName, registrationDomain, registrationType);
                    bFound = serviceBrowser.ReconfirmService(registrationName);
                }
                else
                {
                    OmneoServiceBrowserWrapper serviceBrowserWrapper = registration as OmneoServiceBrowserWrapper;
                    if (serviceBrowserWrapper != null)
                    {
                        OcfHostInterface.LogInfo("[{0}] Reconfirm {1}.{2} on {3}", deviceSpecific, registrationName, registrationDomain, registrationType);
                        bFound = serviceBrowserWrapper.OmneoServiceBrowser.ReconfirmService(registrationName);
                    }
                }
            }

            return bFound;
        }

        /// <summary>
        ///  Reports a discovery to owning event listener(s)
        /// </summary>
        /// <param name="e">The ServiceBrowseReplyEventArgs ecapsulates browse reply event information.</param>
        /// <param name="deviceSpecific">The common trailing identifier of an Omneo specific device.</param>
        private void ReportDiscovery(ServiceBrowseReplyEventArgs e, string deviceSpecific)
        {
            // With no subscribers the discovery is only logged as an error; e.Service is disposed
            // in both cases.
            if (DeviceDiscovered != null)
            {
                string hostName;

                // This is an exact, case-sensitive match on the type browsed unresolved in
                // Initialize. For example, name abc in domain local. gives abc.local.
                if (e.Service.RegistrationType == "_ixlato-safe._udp.")
                {
                    // Ixlato devices have no host name.
                    hostName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", e.Service.Name, e.Service.DomainName);
                }
                else
                {
                    hostName = e.Service.HostName;
                }

                // Handlers run synchronously on the pool thread, before e.Service is disposed
                // below. The service name fills two constructor parameters.
                DeviceDiscovered(this, new DiscoveredDeviceEventArgs(
                    deviceSpecific,
                    e.ServiceAdded,
                    e.Service.DomainName,
                    e.Service.Name,
                    e.Service.HostIpAddress,
                    hostName,
                    e.Service.InterfaceIndex,
                    e.Service.Name,
                    e.Service.Port,
                    e.Service.RegistrationType,
                    e.Service.TxtRecord));
            }
            else
            {
                OcfHostInterface.LogError("DeviceDiscovered event not available. Ignoring {0}", e.Service.FullName);
            }

            // Every reply that reaches this method is disposed here, whether or not anyone
            // listened.
            e.Service.Dispose();
        }
        #endregion
    }
}
