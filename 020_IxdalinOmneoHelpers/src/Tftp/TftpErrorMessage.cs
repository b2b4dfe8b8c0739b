namespace Ixdalin.Omneo.Helpers.Tftp
{
    using System.IO;

    /// <summary>
    /// TFTP error message.
    /// <para>This is where he error codes exist.   This class has methods that can pack and unpack the error correctly.</para>
    /// </summary>
    public class TftpErrorMessage : TftpMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TftpErrorMessage"/> class.
        /// </summary>
        public TftpErrorMessage()
            : base(MessageType.Error)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TftpErrorMessage" /> class.
        /// </summary>
        /// <param name="err">The err.</param>
        /// <param name="mess">The mess.</param>
        public TftpErrorMessage(ErrorCode err, string mess)
            : base(MessageType.Error)
        {
            Error = err;
            ErrorMessage = mess;
        }

        /// <summary>
        /// Declaration of known TFPT error codes.
        /// </summary>
        public enum ErrorCode
        {
            /// <summary>
            /// Undefined
            /// </summary>
            Undefined = 0,

            /// <summary>
            /// File not found
            /// </summary>
            FileNotFound,

            /// <summary>
            /// Access violation
            /// </summary>
            AccessViolation,

            /// <summary>
            /// Allocation error
            /// </summary>
            AllocationError,

            /// <summary>
            /// Illegal operation
            /// </summary>
            IllegalOperation,

            /// <summary>
            /// Unknown transfer id
            /// </summary>
            UnknownTransferId,

            /// <summary>
            /// File exists
            /// </summary>
            FileExists,

            /// <summary>
            /// Invalid user
            /// </summary>
            InvalidUser,
        }

        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>
        /// The error.
        /// </value>
        public ErrorCode Error { get; private set; }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Marshals the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected override void Marshal(BinaryWriter writer)
        {
            if (writer != null)
            {
                base.Marshal(writer);
                // The error code is a 2-byte big-endian value right after the opcode.
                writer.Write((ushort)this.Error);
                // A null message is written as an empty zero-terminated string, matching the null
                // handling in Size.
                writer.Write(this.ErrorMessage ?? string.Empty);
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
                // The code is cast without range checks, so values outside the enum stay as raw
                // numbers.
                this.Error = (ErrorCode)reader.ReadUInt16();
                this.ErrorMessage = reader.ReadString();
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
            // Opcode (2) plus error code (2) plus message bytes plus a terminator. Example: "x"
            // gives 6.
            get { return base.Size + 2 + (this.ErrorMessage?.Length ?? 0) + 1; }
        }
    }
}
