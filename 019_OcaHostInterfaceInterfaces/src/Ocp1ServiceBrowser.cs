using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Sockets;

namespace Oca.HostInterface.Interfaces
{
    /// <summary>A DNS-SD service: one found by a browse, or a registration service (Register).</summary>
    public sealed class Ocp1Service : IDisposable
    {
        private readonly Mdns.MdnsResponder m_responder;
        private Mdns.MdnsRegistration m_registration;

        internal Ocp1Service(Mdns.MdnsService service)
        {
            Set(service.Name, service.Type, service.Domain, (uint)service.InterfaceIndex, (ushort)service.Port, service.Txt);
            HostName = service.HostName;
            HostIpAddress = service.Address == null ? null : service.Address.ToString();
        }

        internal Ocp1Service(Mdns.MdnsResponder responder)
        {
            m_responder = responder;
        }

        public string Name { get; private set; }
        /// <summary>The service type with a trailing dot, e.g. "_oca._tcp.".</summary>
        public string RegistrationType { get; private set; }
        /// <summary>The domain with a trailing dot, e.g. "local.".</summary>
        public string DomainName { get; private set; }
        public string FullName { get { return Name + "." + RegistrationType + DomainName; } }
        public string HostName { get; private set; }
        public string HostIpAddress { get; private set; }
        public ushort Port { get; private set; }
        public uint InterfaceIndex { get; private set; }
        public ReadOnlyCollection<string> TxtRecord { get; private set; }

        /// <summary>
        /// Registers name.registrationType.domain (domain null: the local domain) at port on the interface with
        /// index interfaceIndex with the TXT strings ("key=value"); false when already registered or it fails.
        /// </summary>
        public bool Register(uint interfaceIndex, string name, string registrationType, ushort port, IList<string> txtRecord, string domain = null)
        {
            if (m_responder == null || m_registration != null)
            {
                return false;
            }
            domain = domain ?? Ocp1HostInterface.LocalRegistrationDomain;
            try
            {
                m_registration = m_responder.Register((int)interfaceIndex, name, registrationType, port, txtRecord, domain);
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                OcfHostInterface.LogError("Registering {0}.{1} failed: {2}", name, registrationType, e.Message);
                return false;
            }
            Set(name, registrationType, domain, interfaceIndex, port, txtRecord);
            return true;
        }

        private void Set(string name, string type, string domain, uint interfaceIndex, ushort port, IList<string> txt)
        {
            Name = name;
            RegistrationType = type.TrimEnd('.') + ".";
            DomainName = domain.TrimEnd('.') + ".";
            InterfaceIndex = interfaceIndex;
            Port = port;
            TxtRecord = new ReadOnlyCollection<string>(new List<string>(txt ?? new string[0]));
        }

        /// <summary>Withdraws the registration, if any.</summary>
        public void Dispose()
        {
            Mdns.MdnsRegistration registration = m_registration;
            m_registration = null;
            if (registration != null)
            {
                registration.Dispose();
            }
        }
    }

    public sealed class ServiceBrowseReplyEventArgs : EventArgs
    {
        internal ServiceBrowseReplyEventArgs(Ocp1Service service, bool serviceAdded)
        {
            Service = service;
            ServiceAdded = serviceAdded;
        }

        public Ocp1Service Service { get; private set; }

        /// <summary>True when the service appeared, false when it went away.</summary>
        public bool ServiceAdded { get; private set; }

        /// <summary>Set by a handler that keeps Service (and disposes it later); otherwise it is disposed after the reply.</summary>
        public bool KeepsServiceReference { get; set; }
    }

    /// <summary>Browses one DNS-SD service type on one interface and reports its services coming and going.</summary>
    public class Ocp1ServiceBrowser : IDisposable
    {
        private readonly object m_lock = new object();
        private Mdns.MdnsBrowser m_browser;
        private volatile bool m_bPreTerminated;

        protected internal Ocp1ServiceBrowser()
        {
        }

        ~Ocp1ServiceBrowser()
        {
            Dispose(false);
        }

        public event EventHandler<ServiceBrowseReplyEventArgs> ServiceBrowseReply;

        /// <summary>
        /// Starts browsing for registrationType in domain on the interface with index interfaceIndex, resolving
        /// each service's host, address, port and TXT record first when resolve is set; false when already browsing or it fails.
        /// </summary>
        public bool Browse(uint interfaceIndex, string registrationType, string domain, bool resolve)
        {
            lock (m_lock)
            {
                if (m_browser != null)
                {
                    return false;
                }
                var browser = new Mdns.MdnsBrowser();
                browser.ServiceFound += (sender, e) => Reply(e.Service, true);
                browser.ServiceLost += (sender, e) => Reply(e.Service, false);
                try
                {
                    browser.Browse((int)interfaceIndex, registrationType, domain, resolve);
                }
                catch (Exception e) when (e is SocketException || e is InvalidOperationException)
                {
                    browser.Dispose();
                    OcfHostInterface.LogError("Browsing {0} in {1} on interface {2} failed: {3}", registrationType, domain, interfaceIndex, e.Message);
                    return false;
                }
                m_bPreTerminated = false;
                m_browser = browser;
                return true;
            }
        }

        /// <summary>Asks whether the named service is still there; it is reported removed when it does not answer. False when unknown.</summary>
        public bool ReconfirmService(string name)
        {
            Mdns.MdnsBrowser browser = m_browser;
            return browser != null && browser.Reconfirm(name);
        }

        /// <summary>Stops reporting replies ahead of Terminate.</summary>
        public void PreTerminate()
        {
            m_bPreTerminated = true;
        }

        /// <summary>Stops browsing; finalizing is set on the finalizer's path.</summary>
        public void Terminate(bool finalizing)
        {
            Mdns.MdnsBrowser browser;
            if (finalizing)
            {
                browser = m_browser;
                m_browser = null;
            }
            else
            {
                lock (m_lock)
                {
                    browser = m_browser;
                    m_browser = null;
                }
            }
            if (browser != null)
            {
                browser.Dispose();
            }
        }

        private void Reply(Mdns.MdnsService found, bool added)
        {
            EventHandler<ServiceBrowseReplyEventArgs> handler = ServiceBrowseReply;
            if (m_bPreTerminated || handler == null)
            {
                return;
            }
            var e = new ServiceBrowseReplyEventArgs(new Ocp1Service(found), added);
            handler(this, e);
            if (!e.KeepsServiceReference)
            {
                e.Service.Dispose();
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            Terminate(!disposing);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
