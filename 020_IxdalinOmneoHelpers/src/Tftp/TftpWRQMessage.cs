namespace Ixdalin.Omneo.Helpers.Tftp
{
    using System;
    using System.IO;

    /// <summary>
    /// TFTP write request message.
    /// </summary>
    public class TftpWRQMessage : TftpMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TftpWRQMessage"/> class.
        /// </summary>
        public TftpWRQMessage()
            : base(MessageType.WriteRequestPacket)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TftpWRQMessage" /> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="mode">The mode.</param>
        /// <exception cref="System.ArgumentNullException">Occurs when parameter 'filename' or 'mode' is <c>null</c>.</exception>
        public TftpWRQMessage(string fileName, string mode)
            : base(MessageType.WriteRequestPacket)
        {
            // Empty text is refused too, although the exception type names only null.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            if (string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException(nameof(mode));
            }

            this.FileName = fileName;
            // The mode is upper-cased both here and on receive, so comparisons see "OCTET"
            // whatever the peer sent.
            this.Mode = mode.ToUpperInvariant();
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

                this.FileName = reader.ReadString();
                // No options are parsed for a write request; any trailing option bytes are left
                // unread.
                this.Mode = reader.ReadString().ToUpperInvariant();
            }
        }

        /// <summary>
        /// Gets the size.
        /// </summary>
        protected override int Size
        {
            // String lengths count one byte per char, matching the ASCII writer, plus one
            // terminator each.
            get { return base.Size + this.FileName.Length + 1 + this.Mode.Length + 1; }
        }

        /// <summary>
        /// Gets the filename of the WRQ.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public string FileName { get; private set; } = string.Empty;

        /// <summary>
        /// Gets the mode of the WRQ.
        /// </summary>
        /// <value>
        /// The mode.
        /// </value>
        /// <remarks>
        /// Valids modes are "netascii", "octet" and "mail"
        /// </remarks>
        public string Mode { get; private set; } = string.Empty;
    }
}
