// Stand-in for the Bonjour (DNS-SD) service: registers services and answers their queries
// (RFC 6762 sections 6, 8.3, 10.1; RFC 6763 sections 4-6). No probing or conflict resolution.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

namespace Mdns
{
    /// <summary>A registered service; disposing it unregisters it.</summary>
    public sealed class MdnsRegistration : IDisposable
    {
        internal MdnsResponder Responder;
        internal int InterfaceIndex;
        internal DnsRecord Ptr, Srv, Txt, A;

        public void Dispose()
        {
            Responder.Unregister(this);
        }
    }

    public sealed class MdnsResponder : IDisposable
    {
        private readonly Dictionary<int, MdnsSocket> m_sockets = new Dictionary<int, MdnsSocket>();
        private readonly List<MdnsRegistration> m_registrations = new List<MdnsRegistration>();

        /// <summary>
        /// Registers name.type.domain (domain null: "local") at port on the interface with index
        /// ifIndex, with host (null: this machine's name) and the TXT strings ("key=value"), and
        /// announces it twice, one second apart.
        /// </summary>
        public MdnsRegistration Register(int ifIndex, string name, string type, int port, IList<string> txt, string domain = null, string host = null)
        {
            MdnsSocket socket;
            lock (m_registrations)
            {
                if (!m_sockets.TryGetValue(ifIndex, out socket))
                {
                    // The sender's end point is dropped, so every reply goes to the multicast
                    // group; RFC 6762 section 6.7 sends replies to legacy unicast queries back to
                    // the querier's own address and port.
                    socket = new MdnsSocket(ifIndex, (message, from) => OnMessage(ifIndex, message));
                    m_sockets.Add(ifIndex, socket);
                }
            }
            string[] serviceName = DnsMessage.Labels(type, domain ?? "local");
            var instanceName = new List<string> { name };
            instanceName.AddRange(serviceName);
            string[] hostName = DnsMessage.Labels(host ?? HostLabel(Environment.MachineName), "local");
            var registration = new MdnsRegistration
            {
                Responder = this,
                InterfaceIndex = ifIndex,
                Ptr = new DnsRecord { Name = serviceName, Type = DnsRecord.PTR, Ttl = 4500, Target = instanceName.ToArray() },
                Srv = new DnsRecord { Name = instanceName.ToArray(), Type = DnsRecord.SRV, CacheFlush = true, Ttl = 120, Port = (ushort)port, Target = hostName },
                Txt = new DnsRecord { Name = instanceName.ToArray(), Type = DnsRecord.TXT, CacheFlush = true, Ttl = 4500, Txt = new List<string>(txt ?? new string[0]) },
                A = new DnsRecord { Name = hostName, Type = DnsRecord.A, CacheFlush = true, Ttl = 120, Address = socket.LocalAddress }
            };
            lock (m_registrations)
            {
                m_registrations.Add(registration);
            }
            Announce(registration, 4500);
            Timer timer = null;
            timer = new Timer(state =>
            {
                lock (m_registrations)
                {
                    if (m_registrations.Contains(registration))
                    {
                        Announce(registration, 4500);
                    }
                }
                timer.Dispose();
            }, null, 1000, Timeout.Infinite);
            return registration;
        }

        /// <summary>Withdraws a registration with a goodbye (TTL 0).</summary>
        public void Unregister(MdnsRegistration registration)
        {
            lock (m_registrations)
            {
                if (m_registrations.Remove(registration))
                {
                    Announce(registration, 0);
                }
            }
        }

        public void Dispose()
        {
            lock (m_registrations)
            {
                foreach (MdnsRegistration registration in m_registrations.ToArray())
                {
                    Unregister(registration);
                }
                foreach (MdnsSocket socket in m_sockets.Values)
                {
                    socket.Dispose();
                }
                m_sockets.Clear();
            }
        }

        private void Announce(MdnsRegistration registration, uint ttl)
        {
            var message = new DnsMessage { IsResponse = true };
            message.Answers.Add(registration.Ptr.WithTtl(ttl));
            message.Answers.Add(registration.Srv.WithTtl(Math.Min(ttl, registration.Srv.Ttl)));
            message.Answers.Add(registration.Txt.WithTtl(ttl));
            if (ttl > 0)
            {
                message.Additionals.Add(registration.A);
            }
            Send(registration.InterfaceIndex, message);
        }

        private void OnMessage(int ifIndex, DnsMessage query)
        {
            if (query.IsResponse)
            {
                return;
            }
            var response = new DnsMessage { IsResponse = true };
            lock (m_registrations)
            {
                foreach (MdnsRegistration r in m_registrations)
                {
                    if (r.InterfaceIndex != ifIndex)
                    {
                        continue;
                    }
                    // Known answers listed in the query are not consulted, so records the querier
                    // already holds are sent again, unlike RFC 6762 section 7.1.
                    foreach (DnsQuestion q in query.Questions)
                    {
                        bool any = q.Type == DnsRecord.ANY;
                        if ((any || q.Type == DnsRecord.PTR) && DnsMessage.SameName(q.Name, r.Ptr.Name))
                        {
                            Add(response.Answers, r.Ptr);
                            Add(response.Additionals, r.Srv, r.Txt, r.A);
                        }
                        if (DnsMessage.SameName(q.Name, r.Srv.Name))
                        {
                            if (any || q.Type == DnsRecord.SRV)
                            {
                                Add(response.Answers, r.Srv);
                                Add(response.Additionals, r.A);
                            }
                            if (any || q.Type == DnsRecord.TXT)
                            {
                                Add(response.Answers, r.Txt);
                            }
                        }
                        if ((any || q.Type == DnsRecord.A) && DnsMessage.SameName(q.Name, r.A.Name))
                        {
                            Add(response.Answers, r.A);
                        }
                    }
                }
            }
            response.Additionals.RemoveAll(response.Answers.Contains);
            if (response.Answers.Count > 0)
            {
                // The reply goes out at once; RFC 6762 section 6 delays answers that hold shared
                // records such as PTR by 20 to 120 milliseconds.
                Send(ifIndex, response);
            }
        }

        private static void Add(List<DnsRecord> section, params DnsRecord[] records)
        {
            foreach (DnsRecord record in records)
            {
                if (!section.Contains(record))
                {
                    section.Add(record);
                }
            }
        }

        private void Send(int ifIndex, DnsMessage message)
        {
            MdnsSocket socket;
            lock (m_registrations)
            {
                m_sockets.TryGetValue(ifIndex, out socket);
            }
            if (socket != null)
            {
                socket.Send(message);
            }
        }

        private static string HostLabel(string machineName)
        {
            var label = new StringBuilder();
            foreach (char c in machineName)
            {
                label.Append(char.IsLetterOrDigit(c) ? c : '-');
            }
            return label.ToString();
        }
    }
}
