// Stand-in for the Bonjour (DNS-SD) service: one service instance found by a browse (RFC 6763).
using System;
using System.Collections.Generic;
using System.Net;

namespace Mdns
{
    public sealed class MdnsService
    {
        /// <summary>Instance name, e.g. "Device 1".</summary>
        public string Name { get; internal set; }

        /// <summary>Service type, e.g. "_oca._tcp".</summary>
        public string Type { get; internal set; }

        /// <summary>Domain, e.g. "local".</summary>
        public string Domain { get; internal set; }

        public string FullName
        {
            get { return Name + "." + Type + "." + Domain; }
        }

        /// <summary>Target host of the SRV record, e.g. "device1.local"; null when not resolved.</summary>
        public string HostName { get; internal set; }

        public IPAddress Address { get; internal set; }

        public int Port { get; internal set; }

        /// <summary>The TXT record's strings ("key=value").</summary>
        public IList<string> Txt { get; internal set; }

        public int InterfaceIndex { get; internal set; }
    }

    public sealed class MdnsServiceEventArgs : EventArgs
    {
        public MdnsServiceEventArgs(MdnsService service)
        {
            Service = service;
        }

        public MdnsService Service { get; private set; }
    }
}
