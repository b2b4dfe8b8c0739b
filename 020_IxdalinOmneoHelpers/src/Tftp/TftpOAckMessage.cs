namespace Ixdalin.Omneo.Helpers.Tftp
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// TFTP Optional fields message.
    /// </summary>
    public class TftpOAckMessage : TftpMessage
    {
        /// <summary>
        /// The options
        /// </summary>
        private readonly Dictionary<string, string> m_options = new Dictionary<string, string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TftpOAckMessage"/> class.
        /// </summary>
        public TftpOAckMessage()
            : base(MessageType.OptionAcknowledgement)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TftpOAckMessage"/> class.
        /// </summary>
        /// <param name="options">The options.</param>
        public TftpOAckMessage(Dictionary<string, string> options)
            : base(MessageType.OptionAcknowledgement)
        {
            // The caller's dictionary is used directly, so later changes to it alter what is
            // marshalled. A null argument makes Marshal and Size throw.
            this.m_options = options;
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

                // The wire order follows dictionary enumeration order.
                foreach (KeyValuePair<string, string> entry in this.m_options)
                {
                    writer.Write(entry.Key);
                    writer.Write(entry.Value);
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

                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    string option = reader.ReadString();
                    string value = reader.ReadString();
                    // A repeated option name in a received OACK throws ArgumentException from Add.
                    // That exception is not caught by Create.
                    this.m_options.Add(option, value);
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
                // The ushort accumulator wraps silently past 65535, which would make the buffer
                // shorter than what is written.
                ushort size = (ushort)base.Size;
                foreach (KeyValuePair<string, string> entry in this.m_options)
                {
                    size += (ushort)(entry.Key.Length + 1 + entry.Value.Length + 1);
                }

                return size;
            }
        }
    }
}
