namespace Ixdalin.Omneo.Helpers.Tftp
{
    using System;

    /// <summary>
    /// This class extends the standard <see cref="EventArgs"/> with TFTP specific fields.
    /// </summary>
    public class TftpEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the host.
        /// </summary>
        public string Host { get; }

        /// <summary>
        /// Gets the port.
        /// </summary>
        public int Port { get; }

        /// <summary>
        /// Gets the filename.
        /// </summary>
        public string FileName { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TftpEventArgs" /> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="port">The port.</param>
        /// <param name="fileName">The filename.</param>
        protected TftpEventArgs(string host, int port, string fileName)
        {
            this.Host = host;
            this.Port = port;
            this.FileName = fileName;
        }

        /// <summary>
        /// Determines whether this instance is equal to another object.
        /// <para>
        /// Equality for 'TftpEventArgs' is given when 'Host', 'Port' and 'FileName' are equal.
        /// </para>
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// <c>True</c> if the specified <see cref="System.Object" /> is equal to this instance, otherwise <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The result starts true and is checked at once, so only the pattern match below
            // decides the outcome.
            bool result = true;

            if (result)
            {
                // Any TftpEventArgs subclass matches on these three fields alone. Derived Equals
                // methods re-check the concrete type themselves.
                result = obj is TftpEventArgs tftpEventArgs
                         && string.Equals(tftpEventArgs.Host, Host, StringComparison.Ordinal)
                         && tftpEventArgs.Port == Port
                         && string.Equals(tftpEventArgs.FileName, FileName, StringComparison.Ordinal);
            }

            return result;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="TftpEventArgs"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Host or FileName set to null throws here, while Equals handles null through
            // string.Equals.
            return Host.GetHashCode()
                   ^ Port.GetHashCode()
                   ^ FileName.GetHashCode();
        }
    }
}
