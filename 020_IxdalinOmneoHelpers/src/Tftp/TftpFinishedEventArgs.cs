namespace Ixdalin.Omneo.Helpers.Tftp
{
    /// <summary>
    /// <para>Event arguments for a TFTP finished event.</para>
    /// </summary>
    public class TftpFinishedEventArgs : TftpEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TftpFinishedEventArgs" /> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="port">The port.</param>
        /// <param name="fileName">The filename.</param>
        /// <param name="state">The state.</param>
        public TftpFinishedEventArgs(string host, int port, string fileName, TftpFinishedState state)
            : base(host, port, fileName)
        {
            // Success is 0, so a default state value means success.
            State = state;
        }

        /// <summary>
        /// The different TFTP states.
        /// </summary>
        public enum TftpFinishedState
        {
            /// <summary>
            /// Operation was successful
            /// </summary>
            Success = 0,

            /// <summary>
            /// The unknown failure
            /// </summary>
            UnknownFailure,

            /// <summary>
            /// Not all required acknowledgements were received
            /// </summary>
            NoAckreceived,

            /// <summary>
            /// The transfer timeout expired
            /// </summary>
            TimeOut
        }

        /// <summary>
        /// Gets the state.
        /// </summary>
        public TftpFinishedState State { get; }

        /// <summary>
        /// Determines whether this instance is equal to another object.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// <c>True</c> if the specified <see cref="System.Object" /> is equal to this instance, otherwise <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Base equality comes first; State is compared only when host, port and file name
            // match.
            bool result = base.Equals(obj);
            if (result)
            {
                // The type test stops a progress args object with the same fields from equalling a
                // finished one.
                result = obj is TftpFinishedEventArgs tftpFinishedEventArgs
                         && tftpFinishedEventArgs.State == this.State;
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
            // Equal states give equal enum hashes, which keeps the hash consistent with Equals.
            return base.GetHashCode()
                   ^ this.State.GetHashCode();
        }
    }
}
