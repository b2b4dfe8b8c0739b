namespace Ixdalin.Omneo.Helpers.Bootp
{
    using System;
    using System.Text;

    /// <inheritdoc />
    /// <summary>
    /// Network Binary Reader class that enables correct reading of the BOOTP null terminated strings
    /// </summary>
    public class BootpBinaryReader : NetworkBinaryReader
    {
        /// <inheritdoc />
        public BootpBinaryReader(byte[] buffer) : base(buffer)
        {
        }

        /// <summary>
        /// Reads a specified amount of bytes and returns them as a string. Any string termination characters will be stripped
        /// </summary>
        /// <param name="maxLength">The maximum length of the string to read</param>
        /// <returns>A string populated with the bytes read from the stream or NULL if all bytes were termination bytes</returns>
        public string ReadString(int maxLength)
        {
            string returnString = null;

            StringBuilder stringBuilder = new StringBuilder(maxLength);
            bool stillReading = true;
            int readLength;

            // Stops at the first zero byte or after maxLength bytes; the loop counter still goes
            // up for the zero byte, so the terminator counts as read.
            for (readLength = 0; stillReading && (readLength < maxLength); readLength++)
            {
                byte readValue = ReadByte();
                if (readValue != 0)
                {
                    // Each byte becomes a char directly, so values above 127 map to the Latin-1
                    // range.
                    stringBuilder.Append((char)readValue);
                }
                else
                {
                    stillReading = false;
                }
            }

            // Read in the remaining length
            ReadBytes(maxLength - readLength);
            // An empty field gives null, not an empty string.
            if (stringBuilder.Length > 0)
            {
                returnString = stringBuilder.ToString();
            }

            return returnString;
        }

        public override string ReadString()
        {
            throw new NotImplementedException("Use ReadString(int maxLength) instead");
        }
    }
}
