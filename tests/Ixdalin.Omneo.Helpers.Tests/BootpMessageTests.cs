/*
 * Builds a BOOTP request carrying DHCP vendor options and turns it into wire bytes. It checks the
 * exact option bytes, then parses the bytes back through BootpMessage.Create and checks each field
 * and option. A reply is then built from the parsed request's fields and sent through the same
 * round trip.
 */
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using Ixdalin.Omneo.Helpers.Bootp;
using Xunit;

public class BootpMessageTests
{
    /// <summary>
    /// The DHCP magic cookie; it marks the vendor area as holding DHCP options, and the test
    /// expects it back unchanged after parsing.
    /// </summary>
    private const long MagicCookie = 0x63825363;
    private static readonly PhysicalAddress Mac = PhysicalAddress.Parse("00-1C-44-01-02-03");

    [Fact]
    public void RequestAndReplyRoundTripWithDhcpOptions()
    {
        // The request is built without vendor options; they are attached and filled in the next
        // lines.
        var request = new BootpRequestMessage(BootpMessage.HardwareType.Ethernet, 0x12345678, BootpMessage.MessageFlags.Broadcast, Mac, 0, 7, null);
        request.VendorOptions = new BootpVendorOptions(MagicCookie);
        request.VendorOptions.AddOption(new BootpDHCPMessageTypeOption(BootpDHCPMessageTypeOption.MessageType.DhcpRequest));
        request.VendorOptions.AddOption(new BootpRequestedIPAddressOption(IPAddress.Parse("192.168.0.20")));
        request.VendorOptions.AddOption(new BootpParameterRequestListOption(BootpOption.OptionId.Router, BootpOption.OptionId.HostName));
        request.VendorOptions.AddOption(new BootpMaximumDHCPMessageSizeOption(576));
        byte[] data = request.GetMarshalledData();
        Assert.Equal(new byte[] { 53, 1, 3, 50, 4, 192, 168, 0, 20, 55, 2, 3, 12, 57, 2, 2, 64, 255 }, data.Skip(240).Take(18).ToArray());

        // Create picks the message subclass from the bytes, so a marshalled request must come back
        // as a BootpRequestMessage.
        var read = Assert.IsType<BootpRequestMessage>(BootpMessage.Create(data));
        Assert.Equal(Mac, read.HardwareAddress);
        Assert.Equal(0x12345678, read.TransactionId);
        Assert.Equal(MagicCookie, read.VendorOptions.MagicCookie);
        var options = read.VendorOptions.Options;
        Assert.Equal(BootpDHCPMessageTypeOption.MessageType.DhcpRequest, options.OfType<BootpDHCPMessageTypeOption>().Single().Type);
        Assert.Equal(IPAddress.Parse("192.168.0.20"), options.OfType<BootpRequestedIPAddressOption>().Single().RequestedAddress);
        // Parameters must keep the order in which they were given to the constructor.
        Assert.Equal(new[] { BootpOption.OptionId.Router, BootpOption.OptionId.HostName }, options.OfType<BootpParameterRequestListOption>().Single().Parameters.ToArray());
        Assert.Equal(576, options.OfType<BootpMaximumDHCPMessageSizeOption>().Single().MaximumSize);

        // The reply copies hardware type, transaction id, flags and address from the parsed
        // request, so a client can match it to what it sent.
        var reply = new BootpReplyMessage(read.HardwareAddressType, read.TransactionId, read.Flags, read.HardwareAddress, IPAddress.Parse("192.168.0.20"), IPAddress.Parse("192.168.0.1"), null, "server", "boot.img");
        // The reply reuses the cookie the request carried.
        reply.VendorOptions = new BootpVendorOptions(read.VendorOptions.MagicCookie);
        reply.VendorOptions.AddOption(new BootpDHCPMessageTypeOption(BootpDHCPMessageTypeOption.MessageType.DhcpAck));
        reply.VendorOptions.AddOption(new BootpHostNameOption("server"));
        var readReply = Assert.IsType<BootpReplyMessage>(BootpMessage.Create(reply.GetMarshalledData()));
        Assert.Equal(IPAddress.Parse("192.168.0.20"), readReply.AssignedClientAddress);
        Assert.Equal("boot.img", readReply.BootFileName);
        Assert.Equal(BootpDHCPMessageTypeOption.MessageType.DhcpAck, readReply.VendorOptions.Options.OfType<BootpDHCPMessageTypeOption>().Single().Type);
        Assert.Equal("server", readReply.VendorOptions.Options.OfType<BootpHostNameOption>().Single().HostName);
    }
}
