/*
 * Models the 64-byte vendor area of a BOOTP packet: a 4-byte magic cookie, then options that start
 * with a one-byte id, ended by End and zero padding. Most options also carry a length byte and a
 * value. BootpVendorOptions.Unmarshal calls BootpOption.Create in a loop; Create reads an id,
 * picks a subclass and lets it read its own length and value, and it skips unsupported ids by
 * their length byte. Marshal writes the cookie, has each option write itself, adds End and pads
 * with zeros. It uses each option's Size to count the bytes used, so Size and each Marshal must
 * agree byte for byte.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace Ixdalin.Omneo.Helpers.Bootp
{
    public class BootpVendorOptions
    {
        #region Constants
        /// <summary>
        /// Fixed width of the vendor area; cookie, options, End and padding together fill it.
        /// </summary>
        private const int VENDOR_BYTES_LENGTH = 64;
        #endregion

        #region Member variables
        /// <summary>
        /// Options in the order they will be written; Unmarshal never stores Pad or End here, and
        /// Marshal appends End itself.
        /// </summary>
        private readonly List<BootpOption> m_options = new List<BootpOption>();
        #endregion

        /// <summary>
        /// Used by BootpMessage.Unmarshal; the cookie stays 0 until Unmarshal reads it.
        /// </summary>
        internal BootpVendorOptions()
        {
        }

        public BootpVendorOptions(long magicCookie)
        {
            MagicCookie = magicCookie;
        }

        #region Properties
        /// <summary>
        /// True only with a zero cookie and no options, in which case Marshal writes 64 zero bytes
        /// and no End option.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return MagicCookie == 0 && m_options.Count == 0;
            }
        }
        public long MagicCookie { get; private set; }
        /// <summary>
        /// Wraps the live list instead of copying it, so a collection held by a caller also shows
        /// later AddOption calls.
        /// </summary>
        public ReadOnlyCollection<BootpOption> Options
        {
            get
            {
                return new ReadOnlyCollection<BootpOption>(m_options);

            }
        }
        #endregion

        /// <summary>
        /// Null is ignored; options are written in the order they were added.
        /// </summary>
        public void AddOption(BootpOption option)
        {
            if(option != null)
            {
                m_options.Add(option);
            }
        }

        #region Marshalling
        internal static readonly byte[] EMPTY_OPTIONS = new byte[VENDOR_BYTES_LENGTH];
        internal virtual void Marshal(BinaryWriter w)
        {
            if (IsEmpty)
            {
                w.Write(EMPTY_OPTIONS);
            }
            else
            {
                // Counts the bytes written so that the padding fills the area: a cookie (4), a
                // DHCP message type option (3) and End (1) use 8 bytes, leaving 56 zeros.
                int optionsSize = 0;
                // The long cookie is written as its low 32 bits.
                w.Write((uint)MagicCookie);
                optionsSize += 4;
                foreach (BootpOption option in m_options)
                {
                    option.Marshal(w);
                    optionsSize += option.Size;
                }
                // write the End option
                BootpEndOption endOption = new BootpEndOption();
                endOption.Marshal(w);
                optionsSize += endOption.Size;
                // Write zeroes until the end of the VendorBytes
                byte[] padding = new byte[VENDOR_BYTES_LENGTH - optionsSize];
                Array.Clear(padding, 0, padding.Length);                
                w.Write(padding);
            }
        }
        /// <summary>
        /// A zero cookie means there are no options, and nothing more is read. Otherwise options
        /// are read until End. Nulls from unsupported ids and Pad bytes keep the loop going but are
        /// not stored. Bytes after End are left unread.
        /// </summary>
        internal virtual void Unmarshal(BinaryReader r)
        {
            MagicCookie = r.ReadUInt32();
            if (MagicCookie != 0)
            {
                BootpOption option;

                // loop until the end of the options
                do
                {
                    option = BootpOption.Create(r);
                    if (option != null && option.Option != BootpOption.OptionId.Pad && option.Option != BootpOption.OptionId.End)
                    {
                        m_options.Add(option);
                    }
                } while (option == null || option.Option != BootpOption.OptionId.End);
                // reading the rest of bytes is not needed
            }
        }
        #endregion
    }

    public abstract class BootpOption
    {
        #region Types
        /// <summary>
        /// Values are the option id bytes on the wire. Only ids with a case in Create are parsed;
        /// the others, such as Router, BootFileSize and RootPath, are skipped.
        /// </summary>
        public enum OptionId
        {
            Pad = 0, // 0
            Router = 3, // 4
            HostName = 12, // variable
            BootFileSize = 13, // 2
            RootPath = 17, // variable 
            RequestedIPAddress = 50, // 4
            DHCPMessageType = 53, // 1
            ParameterRequestList = 55, // 1-255 
            MaximumDHCPMessageSize = 57, // 2
            End = 255, // 0
        }
        #endregion

        protected BootpOption(OptionId option)
        {
            Option = option;
        }

        #region Properties
        public OptionId Option { get; }
        #endregion

        #region Parsing
        /// <summary>
        /// Reads the id byte and returns the matching option after it has read its own length and
        /// value. An unsupported id returns null after its length byte and value are skipped.
        /// Example: id 3 with length 4 consumes 1 + 1 + 4 bytes and returns null.
        /// </summary>
        internal static BootpOption Create(BinaryReader r)
        {
            BootpOption option = null;
            OptionId id = (OptionId)r.ReadByte();
            switch(id)
            {
                case OptionId.Pad:
                    option = new BootpPadOption();
                    break;
                case OptionId.HostName:
                    option = new BootpHostNameOption();
                    break;
                case OptionId.RequestedIPAddress:
                    option = new BootpRequestedIPAddressOption();
                    break;
                case OptionId.DHCPMessageType:
                    option = new BootpDHCPMessageTypeOption();
                    break;
                case OptionId.ParameterRequestList:
                    option = new BootpParameterRequestListOption();
                    break;
                case OptionId.MaximumDHCPMessageSize:
                    option = new BootpMaximumDHCPMessageSizeOption();
                    break;
                case OptionId.End:
                    option = new BootpEndOption();
                    break;
                default:
                    OmneoHelpersLogger.LogWarning(string.Format(CultureInfo.InvariantCulture, "Unsupported BootP option read: {0}. Option ignored.", id));
                    // skip the value
                    r.ReadBytes(r.ReadByte());
                    break;
            }
            option?.Unmarshal(r);
            return option;
        }

        /// <summary>
        /// Pad and End are written as the id byte alone; subclasses with data call this first, then
        /// add their length and value.
        /// </summary>
        internal virtual void Marshal(BinaryWriter w)
        {
            w.Write((byte)Option);
        }
        internal virtual void Unmarshal(BinaryReader r)
        {
            // Nothing added
        }
        /// <summary>
        /// Bytes that Marshal writes for this option, used by BootpVendorOptions to size the
        /// padding; 1 for the id-only Pad and End.
        /// </summary>
        internal virtual int Size
        {
            get { return 1; }
        }
        #endregion
    }

    internal sealed class BootpPadOption : BootpOption
    {
        internal BootpPadOption() : base(OptionId.Pad)
        {
        }
    }

    internal sealed class BootpEndOption : BootpOption
    {
        internal BootpEndOption() : base(OptionId.End)
        {
        }
    }

    /// <summary>
    /// Base for options written as id, length byte and value. Length is set by the public
    /// constructors of subclasses or read from the wire, and subclasses read Length value bytes
    /// after calling base.
    /// </summary>
    public abstract class BootpLengthOption : BootpOption
    {
        /// <summary>
        /// Used when parsing; Length stays 0 until Unmarshal reads it.
        /// </summary>
        protected BootpLengthOption(OptionId option) : base(option)
        {
        }

        protected BootpLengthOption(OptionId option, byte length) : base(option)
        {
            Length = length;
        }

        #region Properties
        protected byte Length { get; private set; }
        #endregion

        #region BootpOption overrides
        internal override void Marshal(BinaryWriter w)
        {
            base.Marshal(w);
            w.Write(Length);
        }
        internal override void Unmarshal(BinaryReader r)
        {
            base.Unmarshal(r);
            Length = r.ReadByte();
        }
        /// <summary>
        /// Sealed so every length-prefixed option reports id, length byte and value: a 3-character
        /// host name gives 1 + 1 + 3 = 5.
        /// </summary>
        internal sealed override int Size
        {
            get { return base.Size + 1 + Length; }
        }
        #endregion
    }

    /// <summary>
    /// Carries the DHCP message type as one value byte; the server uses it to tell a Discover from
    /// a Request.
    /// </summary>
    public sealed class BootpDHCPMessageTypeOption : BootpLengthOption
    {
        // DHCP message types from RFC 2132 section 9.6
        public enum MessageType
        {
            DhcpDiscover = 1,
            DhcpOffer,
            DhcpRequest,
            DhcpDecline,
            DhcpAck,
            DhcpNak,
            DhcpRelease,
            DhcpInform,
        }

        internal BootpDHCPMessageTypeOption() : base(OptionId.DHCPMessageType)
        {
        }

        public BootpDHCPMessageTypeOption(MessageType type) : base(OptionId.DHCPMessageType, 1)
        {
            Type = type;
        }

        public MessageType Type { get; private set; }

        internal override void Marshal(BinaryWriter w)
        {
            base.Marshal(w);
            w.Write((byte)Type);
        }
        internal override void Unmarshal(BinaryReader r)
        {
            base.Unmarshal(r);
            byte[] value = r.ReadBytes(Length);
            // An empty value yields 0, which is not a defined MessageType member.
            Type = (MessageType)(value.Length > 0 ? value[0] : 0);
        }
    }

    public sealed class BootpRequestedIPAddressOption : BootpLengthOption
    {
        internal BootpRequestedIPAddressOption() : base(OptionId.RequestedIPAddress)
        {
        }

        public BootpRequestedIPAddressOption(IPAddress requestedAddress) : base(OptionId.RequestedIPAddress, 4)
        {
            RequestedAddress = requestedAddress;
        }

        public IPAddress RequestedAddress { get; private set; }

        internal override void Marshal(BinaryWriter w)
        {
            base.Marshal(w);
            w.Write(RequestedAddress.GetAddressBytes());
        }
        internal override void Unmarshal(BinaryReader r)
        {
            base.Unmarshal(r);
            byte[] value = r.ReadBytes(Length);
            // Any length other than exactly four bytes leaves RequestedAddress null.
            RequestedAddress = value.Length == 4 ? new IPAddress(value) : null;
        }
    }

    public sealed class BootpParameterRequestListOption : BootpLengthOption
    {
        private readonly List<OptionId> m_parameters = new List<OptionId>();

        internal BootpParameterRequestListOption() : base(OptionId.ParameterRequestList)
        {
        }

        /// <summary>
        /// The length byte is the parameter count, one byte per option id: three ids give Length 3
        /// and Size 5.
        /// </summary>
        public BootpParameterRequestListOption(params OptionId[] parameters) : base(OptionId.ParameterRequestList, (byte)parameters.Length)
        {
            m_parameters.AddRange(parameters);
        }

        public ReadOnlyCollection<OptionId> Parameters
        {
            get { return new ReadOnlyCollection<OptionId>(m_parameters); }
        }

        internal override void Marshal(BinaryWriter w)
        {
            base.Marshal(w);
            m_parameters.ForEach(p => w.Write((byte)p));
        }
        internal override void Unmarshal(BinaryReader r)
        {
            base.Unmarshal(r);
            // Each value byte is stored as an OptionId even when no member has that value.
            foreach (byte p in r.ReadBytes(Length))
            {
                m_parameters.Add((OptionId)p);
            }
        }
    }

    public sealed class BootpHostNameOption : BootpLengthOption
    {
        internal BootpHostNameOption() : base(OptionId.HostName)
        {
        }

        /// <summary>
        /// Length is the ASCII byte count of the name, and Marshal writes exactly that many bytes:
        /// "abc" gives Length 3.
        /// </summary>
        public BootpHostNameOption(string hostName) : base(OptionId.HostName, (byte)Encoding.ASCII.GetByteCount(hostName))
        {
            HostName = hostName;
        }

        public string HostName { get; private set; }

        internal override void Marshal(BinaryWriter w)
        {
            base.Marshal(w);
            w.Write(Encoding.ASCII.GetBytes(HostName), 0, Length);
        }
        internal override void Unmarshal(BinaryReader r)
        {
            base.Unmarshal(r);
            HostName = Encoding.ASCII.GetString(r.ReadBytes(Length));
        }
    }

    public sealed class BootpMaximumDHCPMessageSizeOption : BootpLengthOption
    {
        internal BootpMaximumDHCPMessageSizeOption() : base(OptionId.MaximumDHCPMessageSize)
        {
        }

        public BootpMaximumDHCPMessageSizeOption(ushort maximumSize) : base(OptionId.MaximumDHCPMessageSize, 2)
        {
            MaximumSize = maximumSize;
        }

        public ushort MaximumSize { get; private set; }

        internal override void Marshal(BinaryWriter w)
        {
            base.Marshal(w);
            w.Write(MaximumSize);
        }
        internal override void Unmarshal(BinaryReader r)
        {
            base.Unmarshal(r);
            byte[] value = r.ReadBytes(Length);
            // Read as big-endian: bytes 0x02 0x40 give 576; any length other than 2 gives 0.
            MaximumSize = value.Length == 2 ? (ushort)(value[0] << 8 | value[1]) : (ushort)0;
        }
    }
}
