/*
 * Reads and writes the fixed 300-byte BOOTP packet. Create picks a request or reply subclass from
 * the first byte and hands the reader to Unmarshal. Unmarshal fills the fields in wire order and
 * routes most of them through the abstract Set hooks, so each subclass decides which received
 * fields it keeps. GetMarshalledData writes the same fields back, in the same order, into a new
 * 300-byte buffer. It writes zero bytes for null addresses and empty strings for null names, and
 * leaves the trailing vendor area to BootpVendorOptions. Both directions share the field widths in
 * the constants, so the two paths must stay in step.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;

namespace Ixdalin.Omneo.Helpers.Bootp
{
    public abstract class BootpMessage
    {
        #region Constants
        /// <summary>
        /// Sum of the fixed fields: op, htype, hlen and hops (1 each), xid (4), secs and flags (2
        /// each), four addresses (16), client hardware address (16), server name (64), file name
        /// (128) and vendor area (64) give 4 + 4 + 4 + 16 + 16 + 64 + 128 + 64 = 300.
        /// </summary>
        private const int BOOTP_MESSAGE_SIZE = 300;
        /// <summary>
        /// Width of the chaddr field; the hardware address is followed by zero padding up to this
        /// width on both read and write.
        /// </summary>
        private const int CLIENT_HARDWARE_ADDRESS_LENGTH = 16;
        private const int SERVER_HOST_NAME_LENGTH = 64;
        private const int BOOT_FILE_NAME_LENGTH = 128;
        private const int IP_ADDRESS_LENGTH = 4;
        #endregion

        #region Types
        // types of messages that can be sent or received from RFC 951
        public enum MessageType
        {
            /// <summary>
            /// Values are cast directly to and from the op byte, so Request must stay 1 and Reply
            /// 2; any other op byte makes Create build no message.
            /// </summary>
            Unknown = 0x0,  // unknown type
            Request,        // bootp request message
            Reply,          // bootp reply message
        }

        // harware types supported from RFC 1700
        public enum HardwareType
        {
            /// <summary>
            /// Member positions are the wire values (Ethernet is 1); Unmarshal rejects any htype
            /// byte above HighestKnown (21), so adding a type means moving HighestKnown as well.
            /// </summary>
            Unknown = 0,                    // unknown type
            Ethernet,                       // 10Mb Ethernet
            ExperimentalEthernet,           // experimental Ethernet (3Mb)
            AmateurRadioAX25,               // amateur radio AX.25
            ProteonProNETTokenRing,         // proteon ProNET Token Ring
            Chaos,                          // chaos
            IEEE802Networks,                // IEEE 802 networks
            ARCNET,                         // ARCNET
            Hyperchannel,                   // Hyperchannel
            Lanstar,                        // Lanstar
            AutonetShortAddress,            // Autonet Short Address
            LocalTalk,                      // LocalTalk
            LocalNet,                       // LocalNet
            UltraLink,                      // Ultra link
            SMDS,                           // SMDS
            FrameRelay,                     // Frame Relay
            AsynchronousTransmissionMode1,  // ATM
            HDLC,                           // HDLC
            FibreChannel,                   // Fibre Channel
            AsynchronousTransmissionMode2,  // ATM
            SerialLine,                     // Serial Line
            SynchronousTransmissionMode3,   // ATM
            HighestKnown = SynchronousTransmissionMode3
        }

        // flags support in messages
        // only for flags supported by Bootp
        [Flags]
        public enum MessageFlags
        {
            /// <summary>
            /// The top bit of the 16-bit flags field; Marshal masks Flags with AllValidFlags, so
            /// any other bit a caller sets is dropped on the wire.
            /// </summary>
            Broadcast = 0x8000,
            AllValidFlags = 0x8000
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Used by Create before Unmarshal fills the remaining fields from the wire.
        /// </summary>
        protected BootpMessage(MessageType messageType)
        {
            Type = messageType;
        }
        /// <summary>
        /// Sets the fields both message kinds share; the subclass constructors set the rest through
        /// the protected setters.
        /// </summary>
        protected BootpMessage(MessageType messageType, HardwareType hardwareType, long transactionId, MessageFlags flags, PhysicalAddress hardwareAddress)
        {
            Type = messageType;
            HardwareAddressType = hardwareType;
            TransactionId = transactionId;
            Flags = flags;
            HardwareAddress = hardwareAddress;
        }
        #endregion

        #region Properties
        public MessageType Type { get; }
        public HardwareType HardwareAddressType { get; private set; }
        /// <summary>
        /// Virtual so a subclass can pin the value; the reply overrides it to report 0.
        /// </summary>
        public virtual byte Hops { get; protected set; }
        public long TransactionId { get; private set; }
        public virtual int SecondsBooting { get; protected set; }
        public MessageFlags Flags { get; private set; }
        public IPAddress ClientAddress { get; protected set; }
        public IPAddress AssignedClientAddress { get; protected set; }
        public IPAddress ServerAddress { get; protected set; }
        public IPAddress GatewayAddress { get; protected set; }
        public PhysicalAddress HardwareAddress { get; private set; }
        public string ServerHostName { get; protected set; }
        public string BootFileName { get; protected set; }
        /// <summary>
        /// Public setter so a caller can attach options after construction; when null, Marshal
        /// writes an all-zero vendor area.
        /// </summary>
        public BootpVendorOptions VendorOptions { get; set; }
        #endregion

        /// <summary>
        /// Returns null for null input, input of two bytes or less, and an op byte other than 1 or
        /// 2. EndOfStreamException and InvalidDataException raised while parsing are logged instead
        /// of thrown to the caller.
        /// </summary>
        public static BootpMessage Create(byte[] data)
        {
            BootpMessage message = null;
            if (data != null && data.Length > 2)
            {
                BootpBinaryReader reader = null;
                try
                {
                    reader = new BootpBinaryReader(data);
                    MessageType messageType = (MessageType)reader.ReadByte();
                    switch (messageType)
                    {
                        case MessageType.Request:
                            message = new BootpRequestMessage();
                            break;
                        case MessageType.Reply:
                            message = new BootpReplyMessage();
                            break;
                    }
                    // The null-conditional leaves an unrecognised op byte unparsed, so the method
                    // returns null for it.
                    message?.Unmarshal(reader);
                }
                catch (System.IO.EndOfStreamException)
                {
                    OmneoHelpersLogger.LogError("Incomplete message received");
                }
                catch (System.IO.InvalidDataException)
                {
                    OmneoHelpersLogger.LogError("Invalid message received");
                }
                finally
                {
                    reader?.Close();
                }
            }
            return message;
        }

        public byte[] GetMarshalledData()
        {
            // A fresh zeroed buffer of exactly 300 bytes; the writer fills it in place, so its
            // length must match what Marshal writes.
            byte[] data = new byte[BOOTP_MESSAGE_SIZE];
            BootpBinaryWriter writer = null;
            try
            {
                writer = new BootpBinaryWriter(data);
                Marshal(writer);
            }
            finally
            {
                writer?.Close();
            }
            return data;
        }

        /// <summary>
        /// Reads in wire order after the op byte, which Create has already consumed. Hops, secs,
        /// the four addresses and both names go through the Set hooks. A request keeps hops, secs
        /// and ciaddr; a reply keeps yiaddr, siaddr, giaddr and the names. Htype, xid, flags and
        /// chaddr are stored directly.
        /// </summary>
        private void Unmarshal(BootpBinaryReader r)
        {
            HardwareAddressType = (HardwareType)r.ReadByte();
            if (HardwareAddressType < HardwareType.Unknown || HardwareAddressType > HardwareType.HighestKnown)
            {
                throw new System.IO.InvalidDataException("Unknown hardware type");
            }
            byte clientHardwareAddressLength = r.ReadByte();
            // Capping hlen at 16 keeps the skip count 16 - hlen non-negative: for Ethernet, hlen 6
            // reads six address bytes and then skips 10 padding bytes.
            if (clientHardwareAddressLength > CLIENT_HARDWARE_ADDRESS_LENGTH)
            {
                throw new System.IO.InvalidDataException("Hardware address length too large");
            }
            SetHops(r.ReadByte());
            // xid is read as an unsigned 32-bit value into a long, so values above int.MaxValue
            // stay positive.
            TransactionId = r.ReadUInt32();
            SetSecondsBooting(r.ReadUInt16());
            Flags = (MessageFlags)r.ReadUInt16();
            byte[] address = r.ReadBytes(IP_ADDRESS_LENGTH);
            if (IsUnknownAddress(address) || address.Equals(IPAddress.Broadcast))
            {
                SetClientAddress(null);
            }
            else
            {
                SetClientAddress(new IPAddress(address));
            }
            address = r.ReadBytes(IP_ADDRESS_LENGTH);
            if (IsUnknownAddress(address) || address.Equals(IPAddress.Broadcast))
            {
                SetAssignedClientAddress(null);
            }
            else
            {
                SetAssignedClientAddress(new IPAddress(address));
            }
            address = r.ReadBytes(IP_ADDRESS_LENGTH);
            if (IsUnknownAddress(address) || address.Equals(IPAddress.Broadcast))
            {
                SetServerAddress(null);
            }
            else
            {
                SetServerAddress(new IPAddress(address));
            }
            address = r.ReadBytes(IP_ADDRESS_LENGTH);
            if (IsUnknownAddress(address) || address.Equals(IPAddress.Broadcast))
            {
                SetGatewayAddress(null);
            }
            else
            {
                SetGatewayAddress(new IPAddress(address));
            }
            address = r.ReadBytes(clientHardwareAddressLength);
            // A zero hlen gives an empty PhysicalAddress, not null.
            HardwareAddress = new PhysicalAddress(address);
            r.ReadBytes(CLIENT_HARDWARE_ADDRESS_LENGTH - clientHardwareAddressLength);
            // The server name and file name come from their fixed 64- and 128-byte fields through
            // the reader's ReadString overload that takes a width.
            SetServerHostName(r.ReadString(SERVER_HOST_NAME_LENGTH));
            SetBootFileName(r.ReadString(BOOT_FILE_NAME_LENGTH));
            // A new options object is created on every parse, so options set earlier are replaced.
            VendorOptions = new BootpVendorOptions();
            VendorOptions.Unmarshal(r);
        }

        /// <summary>
        /// Must write exactly the fields Unmarshal reads, in the same order, to fill the 300-byte
        /// buffer.
        /// </summary>
        private void Marshal(BootpBinaryWriter w)
        {
            w.Write((byte)Type);
            w.Write((byte)HardwareAddressType);
            // A null hardware address is written as hlen 0 followed by 16 zero bytes.
            byte[] hardwareAddress = HardwareAddress?.GetAddressBytes() ?? new byte[0];
            w.Write((byte)hardwareAddress.Length);
            w.Write(Hops);
            // The long xid is cut to its low 32 bits; a value that Unmarshal read as an unsigned
            // 32-bit number comes back unchanged.
            w.Write((uint)TransactionId);
            w.Write((ushort)SecondsBooting);
            // Example: Flags 0x8001 is written as 0x8000, because only the broadcast bit survives
            // the mask.
            w.Write((ushort)(((uint)Flags) & (uint)MessageFlags.AllValidFlags));
            if (ClientAddress != null)
            {
                w.Write(ClientAddress.GetAddressBytes());
            }
            else
            {
                w.Write(UNKNOWN_ADDRESS);
            }
            if (AssignedClientAddress != null)
            {
                w.Write(AssignedClientAddress.GetAddressBytes());
            }
            else
            {
                w.Write(UNKNOWN_ADDRESS);
            }
            if (ServerAddress != null)
            {
                w.Write(ServerAddress.GetAddressBytes());
            }
            else
            {
                w.Write(UNKNOWN_ADDRESS);
            }
            if (GatewayAddress != null)
            {
                w.Write(GatewayAddress.GetAddressBytes());
            }
            else
            {
                w.Write(UNKNOWN_ADDRESS);
            }
            w.Write(hardwareAddress);
            // Pads chaddr to 16 bytes: a 6-byte Ethernet address gets 10 zero bytes.
            byte[] clientHardwareAddressPadding = new byte[CLIENT_HARDWARE_ADDRESS_LENGTH - hardwareAddress.Length];
            Array.Clear(clientHardwareAddressPadding, 0, clientHardwareAddressPadding.Length);
            w.Write(clientHardwareAddressPadding);
            // Null names are written as empty strings; the width argument gives the writer the
            // field size.
            w.Write(ServerHostName ?? string.Empty, SERVER_HOST_NAME_LENGTH);
            w.Write(BootFileName ?? string.Empty, BOOT_FILE_NAME_LENGTH);
            if (VendorOptions == null)
            {
                w.Write(BootpVendorOptions.EMPTY_OPTIONS);
            }
            else
            {
                VendorOptions.Marshal(w);
            }
        }

        /// <summary>
        /// Four zero bytes, the wire form of an absent address, used both to write null addresses
        /// and to recognise them on read.
        /// </summary>
        private readonly byte[] UNKNOWN_ADDRESS = new byte[IP_ADDRESS_LENGTH];
        /// <summary>
        /// Returns true only when the array has four bytes and all are zero. The loop's update
        /// clause does the comparison, so it runs once per index and stops at the first non-zero
        /// byte: {0,0,0,1} passes indices 0 to 2 and fails at 3.
        /// </summary>
        private bool IsUnknownAddress(byte[] address)
        {
            bool unknownAddress = address.Length == UNKNOWN_ADDRESS.Length;
            for (int i = 0; unknownAddress && i < UNKNOWN_ADDRESS.Length; unknownAddress = address[i] == UNKNOWN_ADDRESS[i], i++)
            {
            }
            return unknownAddress;
        }

        #region Abstracts
        /// <summary>
        /// Hooks Unmarshal calls so that each subclass keeps or discards a received field it does
        /// not own.
        /// </summary>
        protected abstract void SetHops(byte hops);
        protected abstract void SetSecondsBooting(int secondsBooting);
        protected abstract void SetClientAddress(IPAddress address);
        protected abstract void SetAssignedClientAddress(IPAddress address);
        protected abstract void SetServerAddress(IPAddress address);
        protected abstract void SetGatewayAddress(IPAddress address);
        protected abstract void SetServerHostName(string hostName);
        protected abstract void SetBootFileName(string fileName);
        #endregion
    }

}
