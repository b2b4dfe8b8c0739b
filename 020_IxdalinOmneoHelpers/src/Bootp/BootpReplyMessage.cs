/*
 * A BOOTP reply as a server fills it in. From a parsed packet, its Set hooks keep yiaddr, siaddr,
 * giaddr and the two names, and discard hops, secs and ciaddr. Hops and SecondsBooting always read
 * as 0, so a reply is always marshalled with zero in both fields.
 */
using System.Net;
using System.Net.NetworkInformation;

namespace Ixdalin.Omneo.Helpers.Bootp
{
    public class BootpReplyMessage : BootpMessage
    {
        public BootpReplyMessage() : base(MessageType.Reply)
        {
        }

        public BootpReplyMessage(HardwareType hardwareType, long transactionId, MessageFlags flags, PhysicalAddress hardwareAddress, IPAddress assignedClientAddress, IPAddress serverAddress, IPAddress gatewayAddress, string serverHostName, string bootFileName) : base(MessageType.Reply, hardwareType, transactionId, flags, hardwareAddress)
        {
            AssignedClientAddress = assignedClientAddress;
            ServerAddress = serverAddress;
            GatewayAddress = gatewayAddress;
            ServerHostName = serverHostName;
            BootFileName = bootFileName;
        }

        #region BootpMessage overrides
        public override byte Hops
        {
            get
            {
                return 0;
            }
        }
        public override int SecondsBooting
        {
            get
            {
                return 0;
            }
        }
        protected override void SetHops(byte hops)
        {
            // ignore reset value of Hops
        }
        protected override void SetSecondsBooting(int secondsBooting)
        {
            // ignore reset value of SecondsBooting
        }
        /// <summary>
        /// Dropping ciaddr leaves ClientAddress null on a parsed reply, so marshalling it again
        /// writes four zero bytes there.
        /// </summary>
        protected override void SetClientAddress(IPAddress address)
        {
            // ignore ClientAddress
        }
        protected override void SetAssignedClientAddress(IPAddress address)
        {
            AssignedClientAddress = address;
        }
        protected override void SetServerAddress(IPAddress address)
        {
            ServerAddress = address;
        }
        protected override void SetGatewayAddress(IPAddress address)
        {
            GatewayAddress = address;
        }
        protected override void SetServerHostName(string hostName)
        {
            ServerHostName = hostName;
        }
        protected override void SetBootFileName(string fileName)
        {
            BootFileName = fileName;
        }
        #endregion
    }
}
