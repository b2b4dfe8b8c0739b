namespace Ixdalin.Omneo.Helpers.Tftp
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// TFTP read request message.
    /// </summary>
    public class TftpRRQMessage : TftpMessage
    {
        /// <summary>
        /// Default block size value.
        /// </summary>
        private const ushort DEFAULT_BLKSIZE = 512;

        /// <summary>
        /// Default time out.
        /// </summary>
        private const ushort DEFAULT_TIMEOUT = 2;

        /// <summary>
        /// Default transfer size.
        /// </summary>
        private const uint DEFAULT_TRANSFERSIZE = 0;

        /// <summary>
        /// The unused tsize field
        /// </summary>
        private uint m_transferSize;

        /// <summary>
        /// Initializes a new instance of the <see cref="TftpRRQMessage"/> class.
        /// </summary>
        public TftpRRQMessage()
            : base(MessageType.ReadRequestPacket)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TftpRRQMessage"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="mode">The transfer mode ("octet", "netascii" or "mail")</param>
        public TftpRRQMessage(string fileName, string mode)
            : base(MessageType.ReadRequestPacket)
        {
            this.FileName = fileName;
            this.Mode = mode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TftpRRQMessage"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="mode">The transfer mode ("octet", "netascii" or "mail")</param>
        /// <param name="timeout">The timeout in seconds (between 1 and 255)</param>
        public TftpRRQMessage(string fileName, string mode, ushort timeout)
            : base(MessageType.ReadRequestPacket)
        {
            this.FileName = fileName;
            this.Mode = mode;
            this.TimeOut = timeout;
        }

        /// <summary>
        /// Gets the optional fields.
        /// </summary>
        /// <value>
        /// The optional fields.
        /// </value>
        public Dictionary<string, string> Options
        {
            get
            {
                return m_options;
            }
        }

        /// <summary>
        /// Marshals the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected override void Marshal(BinaryWriter writer)
        {
            if (writer != null)
            {
                base.Marshal(writer);

                writer.Write(this.FileName);

                writer.Write(this.Mode);

                // The timeout option is written only when it differs from the default of 2
                // seconds, and Size applies the same rule so that the buffer length matches.
                if (DEFAULT_TIMEOUT != this.TimeOut)
                {
                    writer.Write(TimeoutId);
                    writer.Write(this.TimeOut.ToString(CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Unmarshals the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        protected override void Unmarshal(BinaryReader reader)
        {
            if (reader != null)
            {
                base.Unmarshal(reader);

                // File name and mode are zero-terminated strings read in wire order before any
                // options.
                this.FileName = reader.ReadString();
                this.Mode = reader.ReadString();

                // The remaining bytes are read as option name and value pairs until the stream
                // ends. An odd trailing name with no value throws at the value read.
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    string option = reader.ReadString();
                    string value = reader.ReadString();
                    // Only the first occurrence of a name is considered, with an exact-case check.
                    // A name repeated in a different case still reaches the parsers.
                    if (!this.Options.ContainsKey(option))
                    {
                        bool success = false;
                        if (option.Equals(BlockSizeId, StringComparison.OrdinalIgnoreCase))
                        {
                            // block size
                            ushort parameterValue;
                            // A value that is not a valid ushort falls back to the default and is
                            // left out of Options.
                            success = ushort.TryParse(value, out parameterValue);
                            if (success)
                            {
                                this.BlockSize = parameterValue;
                            }
                            else
                            {
                                // use default
                                this.BlockSize = DEFAULT_BLKSIZE;
                            }
                        }
                        else if (option.Equals(TimeoutId, StringComparison.OrdinalIgnoreCase))
                        {
                            // timeout (sec)
                            ushort parameterValue;
                            success = ushort.TryParse(value, out parameterValue);
                            if (success)
                            {
                                this.TimeOut = parameterValue;
                            }
                            else
                            {
                                // use default
                                this.TimeOut = DEFAULT_TIMEOUT;
                            }
                        }
                        else if (option.Equals(TransferSizeId, StringComparison.OrdinalIgnoreCase))
                        {
                            // transfer size
                            success = uint.TryParse(value, out this.m_transferSize);
                            // Only a parsable tsize of 0 is accepted in a read request. Other
                            // values are logged, reset and not echoed.
                            if (!success)
                            {
                                this.m_transferSize = DEFAULT_TRANSFERSIZE;
                            }
                            else if (this.m_transferSize != Convert.ToUInt32(0))
                            {
                                OmneoHelpersLogger.LogWarning(string.Format(CultureInfo.InvariantCulture, "TFTP Read Request with option tsize {0} received which is invalid (should be 0)", this.m_transferSize));
                                success = false;
                                this.m_transferSize = DEFAULT_TRANSFERSIZE;
                            }
                        }
                        else
                        {
                            // Unknown options are logged but never added to Options.
                            OmneoHelpersLogger.LogWarning(string.Format(CultureInfo.InvariantCulture, "Unknown TFTP option received {0}", option));
                        }

                        if (success)
                        {
                            // Options holds only the accepted options with their original text,
                            // for example for echoing back.
                            this.m_options.Add(option, value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the size.
        /// </summary>
        protected override int Size
        {
            get
            {
                // Each string takes its length plus one zero terminator. Example: "a.bin" and
                // "octet" give 2 + 6 + 6 = 14 bytes.
                int size = base.Size + this.FileName.Length + 1 + this.Mode.Length + 1;
                if (DEFAULT_TIMEOUT != this.TimeOut)
                {
                    // This mirrors the Marshal condition exactly. Example: timeout 5 adds
                    // "timeout\0" and "5\0" for 10 more bytes.
                    size += TimeoutId.Length + 1 + this.TimeOut.ToString(CultureInfo.InvariantCulture).Length + 1;
                }

                return size;
            }
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public string FileName { get; private set; } = string.Empty;

        /// <summary>
        /// Gets the mode.
        /// </summary>
        /// <value>
        /// The mode.
        /// </value>
        /// <remarks>
        /// Valid modes are "netascii", "octet" and "mail"
        /// </remarks>
        public string Mode { get; private set; } = string.Empty;

        /// <summary>
        /// Gets the size of the block.
        /// The value for block size is taken from the blksize option.
        /// </summary>
        /// <value>
        /// The size of the block.
        /// </value>
        public ushort BlockSize { get; private set; } = DEFAULT_BLKSIZE;

        /// <summary>
        /// Gets the time out.
        /// </summary>
        /// <value>
        /// The time out.
        /// </value>
        public ushort TimeOut { get; private set; } = DEFAULT_TIMEOUT;

        /// <summary> The accepted options </summary>
        private readonly Dictionary<string, string> m_options = new Dictionary<string, string>();
    }
}
