namespace Ixdalin.Omneo.Helpers.Tftp
{
    using System.IO;

    /// <summary>
    /// TFTP data message.
    /// <para>The data is sent in blocks of 512 bytes.  This means that the receiving side will
    ///   always be ack'ing every 512 bytes have been written.   Also, every time you
    ///   see 512 bytes in the packet data, be prepared that theremight be still more
    ///   data to send, and this will not be the last packet.</para>
    /// <para>Packets are 1 based, which means that the first packet starts at 1, not 0.</para>
    /// </summary>
    public class TftpDataMessage : TftpMessage
    {
        /// <summary>
        /// The data
        /// </summary>
        private byte[] m_data;

        /// <summary>
        /// Initializes a new instance of the <see cref="TftpDataMessage"/> class.
        /// </summary>
        public TftpDataMessage()
            : base(MessageType.Data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TftpDataMessage"/> class.
        /// </summary>
        /// <param name="blockId">The block id.</param>
        /// <param name="data">The data.</param>
        public TftpDataMessage(ushort blockId, byte[] data)
            : base(MessageType.Data)
        {
            BlockId = blockId;
            // The array is kept by reference, not copied.
            this.m_data = data;
        }

        /// <summary>
        /// Gets the block id.
        /// </summary>
        /// <value>
        /// The block id.
        /// </value>
        public ushort BlockId { get; private set; }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <returns>The data.</returns>
        public byte[] GetData()
        {
            return this.m_data;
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

                writer.Write(BlockId);
                // A null payload writes only the opcode and block id, which matches Size treating
                // it as 0 bytes.
                if (this.m_data != null)
                {
                    writer.Write(this.m_data);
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

                BlockId = reader.ReadUInt16();

                // The payload is everything after the 2-byte opcode and the 2-byte block id.
                // Example: a 516-byte packet gives 512 data bytes.
                this.m_data = reader.ReadBytes(this.ExpectedLength - base.Size - 2);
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
            get
            {
                var size = 0;
                if (this.m_data != null)
                {
                    size = this.m_data.Length;
                }

                // Opcode (2) plus block id (2) plus the payload length.
                return base.Size + 2 + size;
            }
        }
    }
}
