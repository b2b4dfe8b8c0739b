namespace Ixdalin.Omneo.Helpers.Bootp
{
    using System;
    using System.Text;

    /// <inheritdoc />
    /// <summary>
    /// Network Binary Writer class that enables correct writing of the BOOTP null terminated strings
    /// </summary>
    public class BootpBinaryWriter : NetworkBinaryWriter
    {
        /// <inheritdoc />
        public BootpBinaryWriter(byte[] buffer) : base(buffer)
        {
        }

        /// <summary>
        /// Writes a string with a specified length. if the actual length is shorter then the specified length, padding bytes
        /// will be added to ensure the specified length is met
        /// </summary>
        /// <param name="value">The string to write</param>
        /// <param name="maxLength">The size of the field to write</param>
        public void Write(string value, int maxLength)
        {
            if (maxLength <= 0)
            {
                throw new ArgumentOutOfRangeException("maxLength");
            }

            // Write the data
            int rawLength = 0;
            if (value != null)
            {
                // Characters outside ASCII are written as '?' by the ASCII encoder.
                byte[] rawData = Encoding.ASCII.GetBytes(value);
                // At most maxLength - 1 bytes of text are written so the field always keeps at
                // least one zero terminator; in a 64-byte field, 70 characters are cut to 63.
                rawLength = Math.Min(rawData.Length, maxLength - 1);
                Write(rawData, 0, rawLength);
            }

            // Pad the rest of the data
            byte[] padding = new byte[maxLength - rawLength];
            Array.Clear(padding, 0, padding.Length);
            Write(padding);
        }

        public override void Write(string value)
        {
            throw new NotImplementedException("Use Write(string value, int maxLength) instead");
        }
    }
}
