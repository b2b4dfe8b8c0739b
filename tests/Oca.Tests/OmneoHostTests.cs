/*
 * Exercises the OMNEO host interface end to end: a service browser that exists only between
 * initialization and teardown of the hosts it depends on, platform events posted into the host's
 * run thread and dispatched to an ixlato node handler, and AES67 stream parameters read out of an
 * encoded blob. Each test builds an OCF host and wraps it in OCP.1 and OMNEO host interfaces.
 * Nested using blocks dispose all three in reverse order.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Threading;
using Xunit;

namespace Oca.Tests
{
    using Ixdalin.Omneo.HostInterface.Events;
    using Ixdalin.Omneo.HostInterface.Interfaces;
    using Ixdalin.Omneo.HostInterface.Windows;
    using Oca.HostInterface.Interfaces;
    using Oca.HostInterface.Windows;
    using NativeMethods = Ixdalin.Omneo.HostInterface.NativeMethods;

    public class OmneoHostTests
    {
        [Fact]
        public void ServiceBrowser_ComesOnlyFromAnInitializedHost_AndFindsARegisteredService()
        {
            // Browsing and registration both run on the loopback interface, found by its name
            // "lo". First throws if no interface has that name, and Browse and Register both take
            // the IPv4 index.
            uint lo = (uint)NetworkInterface.GetAllNetworkInterfaces().First(n => n.Name == "lo").GetIPProperties().GetIPv4Properties().Index;
            // A random eight-hex-digit suffix keeps the name unique, so the reply handler can
            // ignore services registered by anything else on the interface.
            string name = "Omneo test " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var replies = new BlockingCollection<ServiceBrowseReplyEventArgs>();
            using (var ocf = new OcfHostInterface())
            using (var ocp1 = new Ocp1HostInterface(ocf))
            using (var omneo = new OmneoHostInterface(ocf))
            {
                // The OCP.1 host is initialized first, because the OMNEO factory and the
                // registration service below are both taken from it.
                Assert.True(ocp1.Initialize(new Ocp1HostInterfaceWindowsFactory(ocf), 0, 0, 0, SupportedIpControlNetwork.Ipv4));
                var factory = new OmneoHostInterfaceWindowsFactory(ocp1);
                // There is no browser before Initialize. A second Initialize on the same host
                // returns false rather than initializing again.
                Assert.Null(omneo.RetrieveServiceBrowser());
                Assert.True(omneo.Initialize(factory, 0, 0));
                Assert.False(omneo.Initialize(factory, 0, 0));
                OmneoServiceBrowser browser = omneo.RetrieveServiceBrowser();
                // Replies are handed over through a BlockingCollection so the test thread can wait
                // for them with a timeout.
                browser.ServiceBrowseReply += (s, e) => { if (e.Service.Name == name) replies.Add(e); };
                // Browsing starts before the service is registered, so its appearance is reported
                // as an added-service reply.
                Assert.True(browser.Browse(lo, "_oca._tcp.", Ocp1HostInterface.LocalRegistrationDomain, true));
                Ocp1Service service = ocp1.RetrieveRegistrationService();
                Assert.True(service.Register(lo, name, "_oca._tcp", 50125, null));
                ServiceBrowseReplyEventArgs added;
                // Waits up to ten seconds for the reply carrying the registered name, whose port
                // must match the one registered.
                Assert.True(replies.TryTake(out added, 10000));
                Assert.True(added.ServiceAdded);
                Assert.Equal((ushort)50125, added.Service.Port);
                // The service and browser are disposed, then the OCP.1 host is terminated, after
                // which the OMNEO host hands out no browser again.
                service.Dispose();
                browser.Dispose();
                ocp1.Terminate();
                Assert.Null(omneo.RetrieveServiceBrowser());
            }
        }

        [Fact]
        public unsafe void PlatformEvent_ReachesTheNodeOnTheRunThread_ByItsHandlersEventID()
        {
            using (var ocf = new OcfHostInterface())
            using (var ocp1 = new Ocp1HostInterface(ocf))
            using (var omneo = new OmneoHostInterface(ocf))
            {
                var factory = new OmneoHostInterfaceWindowsFactory(ocp1);
                Assert.True(omneo.Initialize(factory, 0, 0));
                // The node is created without running its constructor; it only has to carry the
                // ManualFlowDeleted event that the handler raises.
                var node = (OmneoIxlatoNode)FormatterServices.GetUninitializedObject(typeof(OmneoIxlatoNode));
                var deleted = new BlockingCollection<Tuple<ushort, string>>();
                // Each delivery records the flow ID and the name of the thread it arrived on.
                node.ManualFlowDeleted += (s, e) => deleted.Add(Tuple.Create(e.FlowId, Thread.CurrentThread.Name));
                using (var handler = new OmneoIxlatoNodeEventHandler(node))
                {
                    // The factory exposes eight ixlato node event IDs, 0 through 7.
                    Assert.Equal(Enumerable.Range(0, 8), factory.IxlatoNodePlatformEventIDs);
                    // Event ID 99 lies outside that range and the test expects it to reach no
                    // handler. ID 2 carries flow 7 and must arrive as ManualFlowDeleted on the
                    // host's run thread.
                    NativeMethods.PostEvent(omneo.op_Implicit(), OmneoPlatformEventKind.IxlatoNode, handler.Native, 99, (ushort)6);
                    NativeMethods.PostEvent(omneo.op_Implicit(), OmneoPlatformEventKind.IxlatoNode, handler.Native, 2, (ushort)7);
                    Tuple<ushort, string> e;
                    Assert.True(deleted.TryTake(out e, 5000));
                    Assert.Equal(Tuple.Create((ushort)7, "OmneoHostInterfaceRunThread"), e);
                    // A further 300 ms with nothing in the queue shows that the event with ID 99
                    // produced no second delivery.
                    Assert.False(deleted.TryTake(out e, 300));
                }
            }
        }

        [Fact]
        public unsafe void Aes67StreamParameters_ReadTheirFieldsFromTheBlob_AndASetLeavesCopiesAlone()
        {
            // The fields are encoded into a blob that becomes the generic media stream parameters.
            // The AES67 view is then built on a new native object made from the stream's native
            // value.
            var fields = new OcaMediaStreamParametersAes67Fields { SdpVersion = 2, SessionName = "Studio A", PacketTime = 0.001f, PayloadType = 96 };
            var stream = new Oca.Occ.DataTypes.Network.MediaStream.OcaMediaStreamParameters(new Oca.Occ.DataTypes.OcaBlob(fields.Encode()));
            var aes67 = (Oca.Aes67.DataTypes.OcaMediaStreamParametersAes67)(void*)NativeHeap.New(NativeHeap.Get(stream.op_Implicit()));
            Assert.Equal("Studio A", aes67.SessionName.ToString());
            Assert.Equal(0.001f, (float)aes67.PacketTime);
            // Setting PayloadType must change only the AES67 view: the stream's own blob still
            // decodes to 96 afterwards, and SdpVersion is unaffected.
            aes67.PayloadType = (Oca.Occ.DataTypes.OcaUint8)(byte)97;
            Assert.Equal((byte)97, (byte)aes67.PayloadType);
            Assert.Equal((ushort)2, (ushort)aes67.SdpVersion);
            Assert.Equal((byte)96, NativeRecord.Decode<OcaMediaStreamParametersAes67Fields>(stream.Value.GetData().Select(b => (byte)b).ToArray()).PayloadType);
        }
    }
}
