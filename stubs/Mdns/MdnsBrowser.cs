// Stand-in for the Bonjour (DNS-SD) service: browses for the instances of one service type and
// resolves them (RFC 6763 section 4, RFC 6762 sections 5.2, 10.1, 10.4).
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace Mdns
{
    public sealed class MdnsBrowser : IDisposable
    {
        private class Entry
        {
            public MdnsService Service;
            public bool Reported, Queried;
            public DateTime Expires;
            public DateTime? ReconfirmDeadline;
        }

        /// <summary>
        /// Filled only from SRV answers that browsers in this process have seen, so ResolveHost
        /// never asks the network; Bonjour's host lookup sends its own address query instead.
        /// </summary>
        private static readonly Dictionary<string, IPAddress> s_hosts = new Dictionary<string, IPAddress>(StringComparer.OrdinalIgnoreCase);
        private readonly object m_lock = new object();
        private readonly Dictionary<string, Entry> m_entries = new Dictionary<string, Entry>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, IPAddress> m_addresses = new Dictionary<string, IPAddress>(StringComparer.OrdinalIgnoreCase);
        private MdnsSocket m_socket;
        private Timer m_timer;
        private int m_ifIndex;
        private string[] m_serviceName;
        private string m_type, m_domain;
        private bool m_resolve;
        private DateTime m_nextQuery;
        private TimeSpan m_queryInterval;

        /// <summary>Raised when an instance appears (resolved first when Browse was asked to resolve).</summary>
        public event EventHandler<MdnsServiceEventArgs> ServiceFound;

        /// <summary>Raised when a reported instance says goodbye, expires or fails a reconfirm.</summary>
        public event EventHandler<MdnsServiceEventArgs> ServiceLost;

        /// <summary>The address of a host name (e.g. "dev.local") that a browser resolved, null when none did (Bonjour's name lookup).</summary>
        public static IPAddress ResolveHost(string hostName)
        {
            IPAddress address;
            lock (s_hosts)
                return hostName != null && s_hosts.TryGetValue(hostName.TrimEnd('.'), out address) ? address : null;
        }

        /// <summary>Starts browsing for type (e.g. "_oca._tcp") in domain (null: "local") on the interface with index ifIndex.</summary>
        public void Browse(int ifIndex, string type, string domain, bool resolve)
        {
            lock (m_lock)
            {
                if (m_socket != null)
                {
                    throw new InvalidOperationException("Already browsing");
                }
                m_ifIndex = ifIndex;
                m_type = string.Join(".", DnsMessage.Labels(type));
                m_domain = string.Join(".", DnsMessage.Labels(domain ?? "local"));
                m_serviceName = DnsMessage.Labels(m_type, m_domain);
                m_resolve = resolve;
                m_queryInterval = TimeSpan.FromSeconds(1);
                m_nextQuery = DateTime.UtcNow;
                m_socket = new MdnsSocket(ifIndex, OnMessage);
                m_timer = new Timer(state => OnTimer(), null, 0, 250);
            }
        }

        /// <summary>
        /// Asks whether the instance is still there; false when it is not known. Without an answer
        /// within three seconds it is reported lost.
        /// </summary>
        public bool Reconfirm(string name)
        {
            Entry entry;
            lock (m_lock)
            {
                if (m_socket == null || !m_entries.TryGetValue(name, out entry))
                {
                    return false;
                }
                entry.ReconfirmDeadline = DateTime.UtcNow.AddSeconds(3);
            }
            Query(name, DnsRecord.SRV, DnsRecord.TXT);
            return true;
        }

        public void Dispose()
        {
            lock (m_lock)
            {
                if (m_socket != null)
                {
                    m_timer.Dispose();
                    m_socket.Dispose();
                    m_socket = null;
                }
            }
        }

        private void Query(string instance, params ushort[] types)
        {
            // Queries carry no known answers, so the known-answer suppression of RFC 6762 section
            // 7.1 is not used here.
            var query = new DnsMessage();
            foreach (ushort type in types)
            {
                var name = new List<string>();
                if (instance != null)
                {
                    name.Add(instance);
                }
                name.AddRange(m_serviceName);
                query.Questions.Add(new DnsQuestion { Name = name.ToArray(), Type = type });
            }
            MdnsSocket socket = m_socket;
            if (socket != null)
            {
                socket.Send(query);
            }
        }

        private bool IsInstance(string[] name)
        {
            return name.Length == m_serviceName.Length + 1 && DnsMessage.SameName(name.Skip1(), m_serviceName);
        }

        private void OnMessage(DnsMessage message, IPEndPoint from)
        {
            var found = new List<MdnsService>();
            var lost = new List<MdnsService>();
            var unresolved = new List<string>();
            lock (m_lock)
            {
                if (!message.IsResponse || from.Port != 5353 || m_socket == null)
                {
                    return;
                }
                DateTime now = DateTime.UtcNow;
                var touched = new List<Entry>();
                foreach (DnsRecord r in message.Answers)
                {
                    if (r.Type == DnsRecord.A && r.Address != null)
                    {
                        // A records are kept for the browser's lifetime whatever their TTL, and a
                        // goodbye does not remove them, unlike an RFC 6762 cache.
                        m_addresses[string.Join(".", r.Name)] = r.Address;
                    }
                }
                foreach (DnsRecord r in message.Answers)
                {
                    Entry entry;
                    if (r.Type == DnsRecord.PTR && DnsMessage.SameName(r.Name, m_serviceName) && IsInstance(r.Target))
                    {
                        string name = r.Target[0];
                        // A goodbye drops the instance at once; RFC 6762 section 10.1 has the
                        // cache keep the record for one more second before deleting it.
                        if (r.Ttl == 0)
                        {
                            if (m_entries.TryGetValue(name, out entry) && m_entries.Remove(name) && entry.Reported)
                            {
                                lost.Add(entry.Service);
                            }
                            continue;
                        }
                        if (!m_entries.TryGetValue(name, out entry))
                        {
                            entry = new Entry { Service = new MdnsService { Name = name, Type = m_type, Domain = m_domain, InterfaceIndex = m_ifIndex } };
                            m_entries.Add(name, entry);
                        }
                        entry.Expires = now.AddSeconds(r.Ttl);
                    }
                    else if ((r.Type == DnsRecord.SRV || r.Type == DnsRecord.TXT) && r.Ttl > 0 && IsInstance(r.Name) && m_entries.TryGetValue(r.Name[0], out entry))
                    {
                        if (r.Type == DnsRecord.SRV)
                        {
                            entry.Service.HostName = string.Join(".", r.Target);
                            entry.Service.Port = r.Port;
                            IPAddress address;
                            // Without an A record in the same message, the sender's address is
                            // taken; Bonjour resolves the host name with a separate address query
                            // instead.
                            entry.Service.Address = m_addresses.TryGetValue(entry.Service.HostName, out address) ? address : from.Address;
                            lock (s_hosts)
                                s_hosts[entry.Service.HostName] = entry.Service.Address;
                        }
                        else
                        {
                            entry.Service.Txt = r.Txt.AsReadOnly();
                        }
                    }
                    else
                    {
                        continue;
                    }
                    entry.ReconfirmDeadline = null;
                    touched.Add(entry);
                }
                foreach (Entry entry in touched)
                {
                    if (entry.Reported || !m_entries.ContainsKey(entry.Service.Name))
                    {
                        continue;
                    }
                    if (!m_resolve || (entry.Service.HostName != null && entry.Service.Txt != null))
                    {
                        entry.Reported = true;
                        found.Add(entry.Service);
                    }
                    else if (!entry.Queried)
                    {
                        entry.Queried = true;
                        unresolved.Add(entry.Service.Name);
                    }
                }
            }
            foreach (string name in unresolved)
            {
                Query(name, DnsRecord.SRV, DnsRecord.TXT);
            }
            Raise(found, lost);
        }

        private void OnTimer()
        {
            var lost = new List<MdnsService>();
            bool query = false;
            lock (m_lock)
            {
                if (m_socket == null)
                {
                    return;
                }
                DateTime now = DateTime.UtcNow;
                foreach (KeyValuePair<string, Entry> pair in new List<KeyValuePair<string, Entry>>(m_entries))
                {
                    Entry entry = pair.Value;
                    if (entry.Expires <= now || entry.ReconfirmDeadline <= now)
                    {
                        m_entries.Remove(pair.Key);
                        if (entry.Reported)
                        {
                            lost.Add(entry.Service);
                        }
                    }
                }
                if (now >= m_nextQuery)
                {
                    // Query intervals double up to one minute.
                    query = true;
                    m_nextQuery = now + m_queryInterval;
                    // RFC 6762 section 5.2 lets the interval keep doubling until it reaches an
                    // hour; this stub stops it at one minute.
                    m_queryInterval = TimeSpan.FromTicks(Math.Min(m_queryInterval.Ticks * 2, TimeSpan.FromMinutes(1).Ticks));
                }
            }
            if (query)
            {
                Query(null, DnsRecord.PTR);
            }
            Raise(new List<MdnsService>(), lost);
        }

        private void Raise(List<MdnsService> found, List<MdnsService> lost)
        {
            foreach (MdnsService service in lost)
            {
                EventHandler<MdnsServiceEventArgs> handler = ServiceLost;
                if (handler != null)
                {
                    handler(this, new MdnsServiceEventArgs(service));
                }
            }
            foreach (MdnsService service in found)
            {
                EventHandler<MdnsServiceEventArgs> handler = ServiceFound;
                if (handler != null)
                {
                    handler(this, new MdnsServiceEventArgs(service));
                }
            }
        }
    }

    internal static class LabelExtensions
    {
        public static string[] Skip1(this string[] labels)
        {
            var rest = new string[labels.Length - 1];
            Array.Copy(labels, 1, rest, 0, rest.Length);
            return rest;
        }
    }
}
