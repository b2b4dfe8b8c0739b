namespace Ixdalin.Omneo.Helpers.Tftp
{
    /// <summary>
    /// Event arguments for a TFTP progress event.
    /// </summary>
    public class TftpProgressEventArgs : TftpEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TftpProgressEventArgs" /> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="port">The port.</param>
        /// <param name="fileName">The filename.</param>
        /// <param name="progress">The progress.</param>
        public TftpProgressEventArgs(string host, int port, string fileName, double progress)
            : base(host, port, fileName)
        {
            // The value is stored as given; the 0 to 100 range in the property doc is not
            // enforced.
            this.Progress = progress;
        }

        /// <summary>
        /// Gets the current progress of the upload, between 0 and 100.
        /// </summary>
        public double Progress { get; }

        /// <summary>
        /// Determines whether this instance is equal to another object.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// <c>True</c> if the specified <see cref="System.Object" /> is equal to this instance, otherwise <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Base equality is checked first, so an object that is a different TftpEventArgs
            // subclass fails at the type test below.
            bool result = base.Equals(obj);
            if (result)
            {
                // The exact double comparison means values from separately computed progress may
                // differ in their last bits and compare unequal.
                result = obj is TftpProgressEventArgs tftpProgressEventArgs
                         && tftpProgressEventArgs.Progress == this.Progress;
            }

            return result;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Combines the base hash so that equal instances still hash equally under the extra
            // field.
            return base.GetHashCode()
                   ^ this.Progress.GetHashCode();
        }
    }
}
