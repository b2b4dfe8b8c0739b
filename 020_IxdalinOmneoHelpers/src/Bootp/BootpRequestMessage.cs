/*
 * A BOOTP request as a client sends it. It keeps hops, secs and ciaddr from a parsed packet and
 * discards the fields a server fills in. On a parsed request, yiaddr, siaddr, giaddr and both
 * names therefore stay null and are marshalled as zeros or empty strings.
 */
using System.Net;
using System.Net.NetworkInformation;

namespace Ixdalin.Omneo.Helpers.Bootp
{
    public class BootpRequestMessage : BootpMessage
    {
        public BootpRequestMessage() : base(MessageType.Request)
        {
        }

        /// <summary>
        /// Unlike the reply, hops and secs are stored and marshalled as given; a null clientAddress
        /// is written as 0.0.0.0.
        /// </summary>
        public BootpRequestMessage(HardwareType hardwareType, long transactionId, MessageFlags flags, PhysicalAddress hardwareAddress, byte nrHops, int secondsBooting, IPAddress clientAddress) : base(MessageType.Request, hardwareType, transactionId, flags, hardwareAddress)
        {
            Hops = nrHops;
            SecondsBooting = secondsBooting;
            ClientAddress = clientAddress;
        }

        #region BootpMessage overrides
        protected override void SetHops(byte hops)
        {
            Hops = hops;
        }
        protected override void SetSecondsBooting(int secondsBooting)
        {
            SecondsBooting = secondsBooting;
        }
        protected override void SetClientAddress(IPAddress address)
        {
            ClientAddress = address;
        }
        protected override void SetAssignedClientAddress(IPAddress address)
        {
            // ignore AssignedClientAddress
        }
        protected override void SetServerAddress(IPAddress address)
        {
            // ignore ServerAddress
        }
        protected override void SetGatewayAddress(IPAddress address)
        {
            // ignore GatewayAddress
        }
        protected override void SetServerHostName(string hostName)
        {
            // ignore ServerHostName
        }
        protected override void SetBootFileName(string fileName)
        {
            // ignore BootFileName
        }
        #endregion
    }
}
