namespace Ixdalin.Omneo.Helpers.Tftp
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Net;

    /// <summary>
    /// Identifies the operation requested by the client.
    /// </summary>
    internal sealed class ReadRequest
    {
        /// <summary>
        /// The timer
        /// </summary>
        private readonly Stopwatch m_timer;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadRequest"/> class.
        /// </summary>
        /// <param name="endpoint">The endpoint.</param>
        /// <param name="fileName">The file path relative.</param>
        /// <param name="data">Data to transmit.</param>
        /// <param name="blockSize">The block size to work with. </param>
        /// <param name="timeOut">The timeout in seconds.</param>
        /// <param name="options">The RRQ options</param>
        public ReadRequest(IPEndPoint endpoint, string fileName, byte[] data, ushort blockSize, ushort timeOut, Dictionary<string, string> options)
        {
            this.m_timer = new Stopwatch();
            this.m_timer.Start();

            // Taken right after Start, so this is almost always 0. Elapsed time is measured from
            // construction.
            this.RequestTime = this.m_timer.ElapsedMilliseconds;
            this.EndPoint = endpoint;
            this.FileName = fileName;
            this.Data = data;
            this.BlockSize = blockSize;
            this.TimeOut = timeOut;
            // The initializer's empty dictionary is replaced, so Options can be null if null is
            // passed in.
            this.Options = options;
        }

        /// <summary>
        /// Gets the RRQ options.
        /// </summary>
        public Dictionary<string, string> Options { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Gets the endpoint.
        /// </summary>
        public IPEndPoint EndPoint { get; }

        /// <summary>
        /// Gets the file path relative.
        /// </summary>
        public string FileName { get; }

        /// <summary>
        /// Gets the data.
        /// </summary>
        public byte[] Data { get; }

        /// <summary>
        /// Gets the size of the block.
        /// </summary>
        public ushort BlockSize { get; }

        /// <summary>
        /// Gets the timeout.
        /// </summary>
        public ushort TimeOut { get; }

        /// <summary>
        /// Gets the request time.
        /// </summary>
        public long RequestTime { get; }

        /// <summary>
        /// Gets the elapsed time.
        /// </summary>
        public long ElapsedTime
        {
            get
            {
                // Elapsed milliseconds since construction; the stopwatch is never stopped or
                // reset.
                return this.m_timer.ElapsedMilliseconds;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj is ReadRequest readRequest)
            {
                // Data, block size and timeout are ignored, so two requests count as the same when
                // the endpoint matches and the file name matches case-insensitively.
                result = readRequest.EndPoint.Equals(this.EndPoint)
                         && readRequest.FileName.Equals(this.FileName, StringComparison.OrdinalIgnoreCase);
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
            // FileName.GetHashCode is case-sensitive while Equals ignores case, so names differing
            // only in case may hash apart.
            return this.EndPoint.GetHashCode()
                   ^ this.FileName.GetHashCode();
        }
    }
}
