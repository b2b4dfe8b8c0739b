using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.NetworkInformation;
using Xunit;

namespace Oca.Tests
{
    // Inside the namespace, so these come before the stack's internal global types.
    using Oca.HostInterface.Interfaces;
    using Oca.HostInterface.Windows;

    public class DiscoveryTests
    {
        [Fact]
        public void RegisteredService_IsFoundWithHostPortAndTxt_AndItsRemovalIsReported()
        {
            uint lo = (uint)NetworkInterface.GetAllNetworkInterfaces().First(n => n.Name == "lo").GetIPProperties().GetIPv4Properties().Index;
            string name = "Discovery test " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var replies = new BlockingCollection<ServiceBrowseReplyEventArgs>();
            using (var ocf = new OcfHostInterface())
            using (var host = new Ocp1HostInterface(ocf))
            {
                Assert.Null(host.RetrieveServiceBrowser());
                Assert.True(host.Initialize(new Ocp1HostInterfaceWindowsFactory(ocf), 0, 0, 0, SupportedIpControlNetwork.Ipv4));
                Ocp1ServiceBrowser browser = host.RetrieveServiceBrowser();
                browser.ServiceBrowseReply += (s, e) =>
                {
                    if (e.Service.Name == name)
                    {
                        e.KeepsServiceReference = true;
                        replies.Add(e);
                    }
                };
                Assert.True(browser.Browse(lo, "_oca._tcp.", Ocp1HostInterface.LocalRegistrationDomain, true));

                Ocp1Service service = host.RetrieveRegistrationService();
                Assert.True(service.Register(lo, name, "_oca._tcp", 50123, new[] { "txtvers=1", "protovers=1" }));
                Assert.False(service.Register(lo, name, "_oca._tcp", 50124, null));

                ServiceBrowseReplyEventArgs added;
                Assert.True(replies.TryTake(out added, 10000));
                Assert.True(added.ServiceAdded);
                Assert.Equal("127.0.0.1", added.Service.HostIpAddress);
                Assert.EndsWith(".local", added.Service.HostName);
                Assert.Equal((ushort)50123, added.Service.Port);
                Assert.Equal(new[] { "txtvers=1", "protovers=1" }, added.Service.TxtRecord);
                Assert.Equal("_oca._tcp.", added.Service.RegistrationType);
                Assert.Equal("local.", added.Service.DomainName);
                Assert.Equal(lo, added.Service.InterfaceIndex);

                service.Dispose();
                ServiceBrowseReplyEventArgs removed;
                Assert.True(replies.TryTake(out removed, 10000));
                Assert.False(removed.ServiceAdded);
                host.Terminate();
            }
        }
    }
}
