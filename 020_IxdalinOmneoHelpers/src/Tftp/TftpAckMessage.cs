namespace Ixdalin.Omneo.Helpers.Tftp
{
    using System.IO;

    /// <summary>
    /// TFTP acknowledgement message class.
    /// <para>Contains only the blockId.</para>
    /// </summary>
    public class TftpAckMessage : TftpMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TftpAckMessage"/> class.
        /// </summary>
        public TftpAckMessage()
            : base(MessageType.Acknowledgement)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TftpAckMessage"/> class.
        /// </summary>
        /// <param name="blockid">The blockid.</param>
        public TftpAckMessage(ushort blockid)
            : base(MessageType.Acknowledgement)
        {
            // The block id is the only field; an ack for block 0 is the default value.
            this.Block = blockid;
        }

        /// <summary>
        /// Gets the block.
        /// </summary>
        /// <value>
        /// The block.
        /// </value>
        public ushort Block { get; private set; }

        /// <summary>
        /// Marshals the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected override void Marshal(BinaryWriter writer)
        {
            if (writer != null)
            {
                base.Marshal(writer);

                // Written big-endian through the network writer, right after the opcode.
                writer.Write(this.Block);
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

                this.Block = reader.ReadUInt16();
            }
        }

        /// <summary>
        /// Gets the size.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        protected override int Size
        {
            // Opcode plus the 2-byte block number; acks are always 4 bytes.
            get { return base.Size + 2; }
        }
    }
}
