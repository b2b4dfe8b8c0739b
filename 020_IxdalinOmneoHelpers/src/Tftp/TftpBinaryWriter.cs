namespace Ixdalin.Omneo.Helpers.Tftp
{
    using System;

    /// <summary>
    /// <para>This class writes bytes to the backing stream directly.</para>
    /// <para>This writes out the bytes in big endian format.   other word, the highest order byte is first.</para>
    /// </summary>
    public class TftpBinaryWriter : NetworkBinaryWriter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TftpBinaryWriter" /> class.
        /// <para>Buffer size is large enough to contain the maximum size of an TFTP packet.</para>
        /// <para>The underlying stream is seekable, due to TEST_ASSERTION
        /// requirements in SystemTestAutomationFramework.  We need to look inside the buffer for easier testing</para>
        /// </summary>
        /// <param name="buffer">Buffer to write the binary data into.</param>
        public TftpBinaryWriter(byte[] buffer)
            : base(buffer)
        {
        }

        /// <summary>
        /// Writes the specified value to the stream.
        /// </summary>
        /// <param name="value">The string data block to write out.</param>
        public override void Write(string value)
        {
            // ASCII encoding writes exactly one byte per char, which is what the message Size
            // properties assume through string.Length. Non-ASCII chars become '?' bytes.
            var buffer = System.Text.Encoding.ASCII.GetBytes(value);

            // Write the string out a byte at a time.
            base.Write(buffer);

            // Null terminate it.
            base.Write((byte)0);
        }
    }
}
