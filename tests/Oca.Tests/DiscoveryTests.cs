/*
 * Exercises discovery and networking on the loopback interface. Two tests register or start a
 * network and watch a service browser's add and remove replies, which are handed from the browse
 * callback to the test thread through a BlockingCollection. A third test checks that datagrams
 * arriving on the UDP notification socket reach the engine. A fourth opens a session from connect
 * parameters.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Xunit;

namespace Oca.Tests
{
    // Inside the namespace, so these come before the stack's internal global types.
    using Oca.HostInterface.Interfaces;
    using Oca.HostInterface.Windows;

    public unsafe class DiscoveryTests
    {
        private static uint LoopbackIndex()
        {
            // Finds the interface named "lo"; First throws if there is none, and the test fails.
            return (uint)NetworkInterface.GetAllNetworkInterfaces().First(n => n.Name == "lo").GetIPProperties().GetIPv4Properties().Index;
        }

        [Fact]
        public void RegisteredService_IsFoundWithHostPortAndTxt_AndItsRemovalIsReported()
        {
            uint lo = LoopbackIndex();
            // A random suffix keeps replies about services from other runs from matching.
            string name = "Discovery test " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var replies = new BlockingCollection<ServiceBrowseReplyEventArgs>();
            using (var ocf = new OcfHostInterface())
            using (var host = new Ocp1HostInterface(ocf))
            {
                // Before Initialize there is no service browser.
                Assert.Null(host.RetrieveServiceBrowser());
                Assert.True(host.Initialize(new Ocp1HostInterfaceWindowsFactory(ocf), 0, 0, 0, SupportedIpControlNetwork.Ipv4));
                Ocp1ServiceBrowser browser = host.RetrieveServiceBrowser();
                browser.ServiceBrowseReply += (s, e) =>
                {
                    if (e.Service.Name == name)
                    {
                        // The test reads these args later on its own thread.
                        e.KeepsServiceReference = true;
                        replies.Add(e);
                    }
                };
                // Browsing starts before registering, so the add reply is not missed.
                Assert.True(browser.Browse(lo, "_oca._tcp.", Ocp1HostInterface.LocalRegistrationDomain, true));

                Ocp1Service service = host.RetrieveRegistrationService();
                Assert.True(service.Register(lo, name, "_oca._tcp", 50123, new[] { "txtvers=1", "protovers=1" }));
                // A second registration of the same name through the same service object fails.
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

                // Disposing the registration withdraws the service, which the browser reports as a
                // removal.
                service.Dispose();
                ServiceBrowseReplyEventArgs removed;
                Assert.True(replies.TryTake(out removed, 10000));
                Assert.False(removed.ServiceAdded);
                host.Terminate();
            }
        }
    
        [Fact]
        public void StartedNetwork_IsFoundByItsNodeID_TakesControllers_AndSendsTheResetMessageToThePeer()
        {
            uint lo = LoopbackIndex();
            string name = "Network test " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var device = new OcaDirectorModel();
            var model = new OcaNetworkModel(1, null, 1, 0, null) { ONo = 5000 };
            var id = new List<byte>();
            // The ID is an OCP.1 string wrapped in a blob. The browse handler filters on this
            // name, so the network is expected to advertise itself under it.
            Ocp1Codec.WriteString(id, name);
            var advertised = new List<byte>();
            Ocp1Codec.WriteBlob(advertised, id.ToArray());
            model.SetProperty("IDAdvertised", advertised.ToArray());
            var replies = new BlockingCollection<ServiceBrowseReplyEventArgs>();
            using (var ocf = new OcfHostInterface())
            using (var host = new Ocp1HostInterface(ocf))
            using (var reset = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                host.Initialize(new Ocp1HostInterfaceWindowsFactory(ocf), 0, 0, 0, SupportedIpControlNetwork.Ipv4);
                // Hosts a native Ocp1Network for the model on a director wrapping the device.
                global::Ocp1Network* native = OcaDirectorNative.Host<global::Ocp1Network>((global::IOcaDirector*)NativeHeap.New(device), model);
                Ocp1NetworkState network = Ocp1NetworkState.Of(native);
                // The host and the loopback index are set before Startup.
                network.Host = NativeModule.Of(host.op_Implicit());
                network.InterfaceIndexes.Add(lo);
                Ocp1ServiceBrowser browser = host.RetrieveServiceBrowser();
                browser.ServiceBrowseReply += (s, e) =>
                {
                    if (e.Service.Name == name)
                    {
                        e.KeepsServiceReference = true;
                        replies.Add(e);
                    }
                };
                browser.Browse(lo, Oca.Ocp1.Ocp1Network.InsecureRegistrationType, Ocp1HostInterface.LocalRegistrationDomain, true);

                Assert.True(network.Startup());
                // A second Startup on a running network returns false.
                Assert.False(network.Startup());
                ServiceBrowseReplyEventArgs found;
                Assert.True(replies.TryTake(out found, 10000));
                Assert.True(found.ServiceAdded);
                // The advertised port must be the network's insecure port.
                Assert.Equal(network.InsecurePort, found.Service.Port);

                // Connects using only the address and port the browser reported.
                ushort session = device.CommandHandlerController.Connect(found.Service.HostIpAddress, found.Service.Port, false, false, null, null);
                Assert.True(network.IsSessionIDValid(session));
                var key = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
                // The peer's UDP socket receives exactly the key bytes as one datagram.
                Assert.True(network.SendResetMessage(session, (ushort)((IPEndPoint)reset.Client.LocalEndPoint).Port, key));
                IPEndPoint from = null;
                reset.Client.ReceiveTimeout = 5000;
                Assert.Equal(key, reset.Receive(ref from));
                // Session 0 is not a valid session, so nothing is sent.
                Assert.False(network.SendResetMessage(0, 1, key));

                // Shutdown withdraws the service, which the browser reports as a removal.
                Assert.True(network.Shutdown());
                ServiceBrowseReplyEventArgs removed;
                Assert.True(replies.TryTake(out removed, 10000));
                Assert.False(removed.ServiceAdded);
                device.CommandHandlerController.Shutdown();
                host.Terminate();
            }
        }

        [Fact]
        public void UdpNotificationSocket_HandsArrivingNotificationsToTheEngine()
        {
            var device = new OcaDirectorModel();
            var model = new OcaNetworkModel(1, null, 1, 0, null) { ONo = 5001 };
            global::Ocp1Network* native = OcaDirectorNative.Host<global::Ocp1Network>((global::IOcaDirector*)NativeHeap.New(device), model);
            var got = new BlockingCollection<Ocp1Message>();
            device.CommandHandlerController.NotificationReceived = (session, m) => got.Add(m);
            // Closing before any open fails, and a second open while one is open fails too.
            Assert.False(global::Ocp1Network.CloseUdpNotificationSocket(native));
            // Port 0 lets the system pick the port, which UdpNotificationSocketPort reports.
            Assert.True(global::Ocp1Network.OpenUdpNotificationSocket(native, 0));
            Assert.False(global::Ocp1Network.OpenUdpNotificationSocket(native, 0));
            using (var sender = new UdpClient())
            {
                // A notification PDU for target ONo 4096; the test checks that this number reaches
                // the handler.
                byte[] pdu = Ocp1Pdu.Notification(4096, 3, 1, 2, new byte[] { 7 }, 100, 1, 1, new byte[] { 1, 2 });
                sender.Send(pdu, pdu.Length, new IPEndPoint(IPAddress.Loopback, global::Ocp1Network.UdpNotificationSocketPort(native)));
                Ocp1Message m;
                Assert.True(got.TryTake(out m, 5000));
                Assert.Equal(4096u, m.TargetONo);
            }
            Assert.True(global::Ocp1Network.CloseUdpNotificationSocket(native));
            // After closing, the reported port is 0.
            Assert.Equal(0, global::Ocp1Network.UdpNotificationSocketPort(native));
        }

        [Fact]
        public void ConnectParameters_OpenASessionThroughTheCommandHandlerController()
        {
            var device = new OcaDirectorModel();
            ushort port = device.CommandHandlerController.ListenTcp(IPAddress.Loopback, 0, false);
            // Wraps a fresh controller engine that is not shared with the device.
            var controller = new Oca.Ocf.OcaCommandHandlerController(global::OcaCommandHandlerController.New(new Ocp1ControllerEngine()));
            var parameters = (Oca.Ocp1.Ocp1ConnectParameters)global::Ocp1ConnectParameters.New(new Ocp1ConnectParametersModel
            {
                DestHostOrIPAddress = "127.0.0.1", Port = port, SocketProtocolType = SocketNetworkProtocolType.Tcp, Psk = new byte[] { 9, 8, 7 }
            });
            // GetPsk must return the three key bytes in the order they were set.
            Assert.Equal(new byte[] { 9, 8, 7 }, parameters.GetPsk().Select(b => (byte)b));
            // The connect call is given object number 0 along with the parameters.
            var session = controller.Connect((Oca.Occ.DataTypes.Framework.OcaONo)0u, parameters);
            Assert.True((bool)controller.IsSessionIDValid(session));
            device.CommandHandlerController.Shutdown();
        }
    }
}
