namespace Ixdalin.Omneo.Helpers.Tftp
{
    using System;
    using System.IO;

    /// <summary>
    /// Trivial File Transfer Protocol message class.
    /// </summary>
    public class TftpMessage
    {
        /// <summary>
        /// Defines the block size option field.
        /// </summary>
        public const string BlockSizeId = "blksize";

        /// <summary>
        /// Defines the time out option field.
        /// </summary>
        public const string TimeoutId = "timeout";

        /// <summary>
        /// Defines the transfer size option field.
        /// </summary>
        public const string TransferSizeId = "tsize";

        /// <summary>
        /// Initializes a new instance of the <see cref="TftpMessage"/> class.
        /// </summary>
        /// <param name="messageType">The message type.</param>
        protected TftpMessage(MessageType messageType)
        {
            // Type is fixed at construction and is written as the first two bytes by Marshal.
            this.Type = messageType;
        }

        /// <summary>
        /// Opcode values talk about what kind of message is to follow, ie: whether this is a Data or Acknowledgment message.
        /// </summary>
        public enum MessageType
        {
            /// <summary>
            /// No message type
            /// </summary>
            None = 0,

            /// <summary>
            /// Read request
            /// </summary>
            ReadRequestPacket = 1,

            /// <summary>
            /// Write request
            /// </summary>
            WriteRequestPacket = 2,

            /// <summary>
            /// Data packet
            /// </summary>
            Data = 3,

            /// <summary>
            /// Acknowledgement
            /// </summary>
            Acknowledgement = 4,

            /// <summary>
            /// Error.
            /// </summary>
            Error = 5,

            /// <summary>
            /// OACK packet - Used in RRQ or WRQ to inform client of negotiated options.
            /// </summary>
            OptionAcknowledgement = 6
        }

        /// <summary>
        /// Gets the message type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public MessageType Type { get; }

        /// <summary>
        /// Gets or sets the expected length.
        /// </summary>
        /// <value>
        /// The expected length.
        /// </value>
        public int ExpectedLength { get; set; }

        /// <summary>
        /// Incomming Tftp Build a frame from a collection of bytes.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>Returns a new TFTP message instance or null if parsing fails.</returns>
        public static TftpMessage Create(byte[] data)
        {
            TftpMessage tftpMessage = null;
            // Only messages longer than the 2-byte opcode are parsed. Shorter or null input
            // returns null with no log entry.
            if (data != null && data.Length > 2)
            {
                TftpBinaryReader reader = null;
                try
                {
                        reader = new TftpBinaryReader(data);
                        // The opcode is read big-endian by the network reader. Unknown opcodes,
                        // including None, leave the message null.
                        switch ((MessageType)reader.ReadUInt16())
                        {
                            case MessageType.ReadRequestPacket:
                                tftpMessage = new TftpRRQMessage();
                                break;
                            case MessageType.WriteRequestPacket:
                                tftpMessage = new TftpWRQMessage();
                                break;
                            case MessageType.Acknowledgement:
                                tftpMessage = new TftpAckMessage();
                                break;
                            case MessageType.Data:
                                tftpMessage = new TftpDataMessage();
                                break;
                            case MessageType.Error:
                                tftpMessage = new TftpErrorMessage();
                                break;
                            case MessageType.OptionAcknowledgement:
                                tftpMessage = new TftpOAckMessage();
                                break;
                        }

                        if (tftpMessage != null)
                        {
                            // The length must be set before Unmarshal, because a data message
                            // derives its payload size from it.
                            tftpMessage.ExpectedLength = data.Length;
                            // A short packet raises EndOfStreamException here. The catch then
                            // discards the partly filled message and returns null.
                            tftpMessage.Unmarshal(reader);
                        }
                }
                catch (EndOfStreamException)
                {
                    // The received message was incomplete.
                    OmneoHelpersLogger.LogError("Incomplete message received");
                    tftpMessage = null;
                }
                finally
                {
                    // The reader is closed on every path, including parse failure.
                    reader?.Close();
                }
            }

            return tftpMessage;
        }

        /// <summary>
        /// Gets the marshalled data.
        /// </summary>
        /// <returns>Returns the marshalled data.</returns>
        public byte[] GetMarshalledData()
        {
            // The buffer is sized exactly from Size, so Marshal must write precisely that many
            // bytes. A mismatched Size overruns or leaves trailing zeros.
            var buffer = new byte[this.Size];
            TftpBinaryWriter writer = null;
            try
            {
                writer = new TftpBinaryWriter(buffer);
                this.Marshal(writer);
            }
            finally
            {
                writer?.Close();
            }

            return buffer;
        }

        /// <summary>
        /// Marshals the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected virtual void Marshal(BinaryWriter writer)
        {
            if (writer != null)
            {
                // Every override calls this first, so the opcode always comes before the message
                // fields.
                writer.Write((ushort)this.Type);
            }
        }

        /// <summary>
        /// Unmarshals the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        protected virtual void Unmarshal(BinaryReader reader)
        {
        }

        /// <summary>
        /// Gets the size.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        protected virtual int Size
        {
            // Two bytes for the ushort opcode; subclasses add their fields on top.
            get { return 2; }
        }
    }
}
