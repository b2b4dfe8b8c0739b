namespace Ixdalin.Omneo.Helpers.Tftp
{
    using System.Text;

    /// <summary>
    /// Class for reading "big endian" binary data.
    /// </summary>
    public class TftpBinaryReader : NetworkBinaryReader
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TftpBinaryReader" /> class with the default UTF8Encoding that is opens the stream in the default readable and seekable state, as UTF-8 string format.
        /// </summary>
        /// <param name="buffer">Buffer containing binary data.</param>
        public TftpBinaryReader(byte[] buffer)
            : base(buffer)
        {
        }

        /// <summary>
        /// In TFTP a "string" is a zero terminating character stream.
        /// </summary>
        /// <returns>
        /// Read string from binary stream.
        /// </returns>
        public override string ReadString()
        {
            // The stream length is only a capacity hint. The string ends at the first zero byte.
            var sb = new StringBuilder((int)this.BaseStream.Length);
            var goOn = true;
            while (goOn)
            {
                // A missing terminator throws EndOfStreamException from ReadByte;
                // TftpMessage.Create catches it as an incomplete message.
                var data = this.ReadByte();
                if (data != 0)
                {
                    // Each byte becomes one char, so 0..127 read as ASCII and higher bytes map to
                    // Latin-1 code points. That mirrors the ASCII writer only for ASCII text.
                    sb.Append((char)data);
                }
                else
                {
                    goOn = false;
                }
            }

            return sb.ToString();
        }
    }
}
