/*
 * Runs one worker thread that takes TFTP read requests from a queue shared with other handlers and
 * serves each one to completion over this handler's own UDP socket, one request at a time.
 * Initialize clamps the settings, creates the socket and starts the thread. Teardown clears the
 * run flag, closes the socket and waits for the thread to exit. For each request the worker may
 * first send an option acknowledgement, then sends data blocks one by one and waits for each ACK,
 * resending a block on timeout or going back to the block after the last one acknowledged.
 * Progress and the final outcome are raised through SessionProgress and SessionFinished on the
 * worker thread.
 */
namespace Ixdalin.Omneo.Helpers.Tftp
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    /// <inheritdoc />
    /// <summary>
    /// Handles requests queued in TFTP server
    /// </summary>
    sealed internal class TftpRequestHandler : BaseClass
    {
        #region ---------------------------------  Constants and properties
        //Buffer for receive
        private const int BUFFSIZE = 1024;
        /// <summary>
        /// Used by Initialize whenever the caller passes a retry count of zero or less.
        /// </summary>
        private const int DEFAULT_RETRIES = 10;
        /// <summary>
        /// Windows Sockets error code that ReceiveFrom reports when ReceiveTimeout elapses without
        /// a datagram; it is the only socket error that keeps a session alive.
        /// </summary>
        private const int SOCKETEXCEPTIONTIMEOUTERRORCODE = 10060;  //Connection attempt timed out error
        private const int DEFAULT_BLOCK_SIZE = 512;
        /// <summary>
        /// Milliseconds Teardown waits for the worker before aborting it.
        /// </summary>
        private const int THREADJOINTIMEOUT = 2000;   //In teardown - time to wait for thread to exit

        /// <summary>
        /// Unbound UDP socket shared by every session this handler runs; the first SendTo gives it
        /// a local port, so clients talk to this handler on its own port rather than the
        /// listener's.
        /// </summary>
        private Socket m_connection;
        /// <summary>
        /// Shared with the server and with every other handler; whichever handler dequeues a
        /// request owns that session until it ends.
        /// </summary>
        private readonly BlockingQueue<ReadRequest> m_readRequestQueue;
        private Thread m_handleQueueThread;			                //Thread handling queue
        /// <summary>
        /// The worker checks this flag only before dequeuing the next request, so clearing it does
        /// not by itself stop a session that is under way.
        /// </summary>
        private bool m_bRunning;                                    //Thread flag
        /// <summary>
        /// Percentage step for progress events, kept between 1 and 100 by Initialize and compared
        /// with whole percentages through the modulo in HandleQueue.
        /// </summary>
        private double m_progressInterval;
        /// <summary>
        /// Retry budget for one session; it is restored to this value whenever an ACK arrives.
        /// </summary>
        private int m_nrRetries;
        #endregion

        #region ------------------------------------  Constructors, etc
        /// <summary>
        /// The handler only reads from the queue it is given; a null queue makes the worker stop on
        /// its first pass.
        /// </summary>
        public TftpRequestHandler(BlockingQueue<ReadRequest> readRequestQueue)
        {
            m_readRequestQueue = readRequestQueue;
        }
        #endregion

        #region ------------------------------------  Public methods
        /// <summary>
        /// Both events are raised synchronously on the worker thread in the middle of a session, so
        /// a slow subscriber delays the transfer.
        /// </summary>
        public event EventHandler<TftpProgressEventArgs> SessionProgress;
        public event EventHandler<TftpFinishedEventArgs> SessionFinished;

        /// <summary>
        /// Each call creates a fresh socket and worker thread and overwrites the fields that refer
        /// to the previous ones.
        /// </summary>
        public void Initialize(byte progressInterval, int nrRetries)
        {
            // Example: 0 becomes 1, 150 becomes 100 and 5 stays 5, so progress is reported at
            // every 5 percent.
            if (0 == progressInterval)
            {
                m_progressInterval = 1.0;
            }
            else if (progressInterval > 100)
            {
                m_progressInterval = 100;
            }
            else
            {
                m_progressInterval = progressInterval;
            }

            // Example: -1, which TftpServer passes by default, selects DEFAULT_RETRIES, that is
            // 10.
            if (nrRetries > 0)
            {
                m_nrRetries = nrRetries;
            }
            else
            {
                m_nrRetries = DEFAULT_RETRIES;
            }
            m_connection = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            m_handleQueueThread = new Thread(HandleQueue);
            // The flag is set before Start so the worker's loop condition is true on its first
            // check.
            m_bRunning = true;
            m_handleQueueThread.Name = "TftpRequestHandlerHandleQueueThread";
            m_handleQueueThread.Start();
        }

        /// <summary>
        /// Closing the socket makes a pending ReceiveFrom in the worker fail, so a session in
        /// progress stops instead of waiting out its timeout.
        /// </summary>
        public void Teardown()
        {
            m_bRunning = false;
            m_connection?.Close();
            // Join waits up to THREADJOINTIMEOUT ms; only a thread that has not exited by then is
            // aborted.
            if ((null != m_handleQueueThread) && !m_handleQueueThread.Join(THREADJOINTIMEOUT))
            {
                m_handleQueueThread.Abort();
                m_handleQueueThread = null;
            }
            m_connection = null;
        }
        #endregion
        #region -----------------------------------  Private Methods
        /// <summary>
        /// This is the worker thread which transmits TFTP requests
        /// and waits for response messages
        /// </summary>
        private void HandleQueue()
        {
            // One receive buffer reused for every datagram; received bytes are copied out before
            // parsing so leftovers from a longer earlier datagram are never read.
            byte[] buffer = new byte[BUFFSIZE];
            while (m_bRunning)
            {
                try
                {
                    if (null != m_readRequestQueue)
                    {
                        // Blocks until a request is available; an InvalidOperationException thrown
                        // here is caught below and ends the worker.
                        ReadRequest r = m_readRequestQueue.Dequeue();
                        // Requests older than their own timeout, with TimeOut scaled by 1000 to
                        // match RequestTime and ElapsedTime, are logged and dropped without any
                        // reply to the client.
                        if (r.RequestTime + (r.TimeOut * 1000) < r.ElapsedTime)
                        {
                            //Request obsolete!
                            OmneoHelpersLogger.LogInfo(
                                string.Format(CultureInfo.InvariantCulture, "TftpRequestHandler ignore obsolete RRQ from {0} for file {1}",
                                        r.EndPoint, r.FileName));
                        }
                        else
                        { 
                            if (null != m_connection)
                            { 
                                // Per-session state: retries left, the block the client should
                                // acknowledge next, and the last progress value reported, which
                                // starts at -1 so the first value is always reported.
                                int nrLeftRetries = m_nrRetries;
                                int nextBlockNumber = 1;
                                bool sessionOngoing = true;
                                // Starts at the client's requested size and is changed only by
                                // option negotiation below.
                                ushort blockSize = r.BlockSize;
                                double lastProgressViewed = -1;
                                // Socket.ReceiveTimeout is in milliseconds, so TimeOut is scaled
                                // by 1000; every ACK wait in this session uses this limit.
                                m_connection.ReceiveTimeout = r.TimeOut * 1000;
                                // Replaced by the sender of each received datagram, so later
                                // blocks go to wherever the last reply came from.
                                IPEndPoint endpoint = r.EndPoint;
                                // Block numbers are 16 bits, so without option negotiation at most
                                // 65535 blocks fit, 65535 * 512 bytes at the default size; a request
                                // with both tsize and blksize options is let through because the
                                // block size can still be raised during negotiation.
                                if (r.Data.Length < (ushort.MaxValue * r.BlockSize) || (r.Options.ContainsKey(TftpMessage.TransferSizeId) && r.Options.ContainsKey(TftpMessage.BlockSizeId)))
                                {
                                    //Now, TFTP size is limited to 65535 blocks.
                                    //If option negotiation for file size. then oack will be send first.
                                    if (r.Options.Count > 0)
                                    {
                                        // Block 0 stands for the OACK: the client acknowledges it
                                        // with ACK 0, which moves the session on to data block 1.
                                        nextBlockNumber = 0;
                                    }
                                    // Each pass sends one packet, OACK or data block, and handles
                                    // at most one reply; when a reply does not advance
                                    // nextBlockNumber, the next pass sends the same packet again.
                                    while (sessionOngoing)
                                    {
                                        // Reset on each pass because ReceiveFrom overwrites it
                                        // with the actual sender.
                                        EndPoint recEndPoint = endpoint;
                                        bool isDataSent = false;
                                        // Stays true until ACK 0 arrives, so a timed-out OACK is
                                        // resent rather than data.
                                        if (r.Options.Count > 0 && 0 == nextBlockNumber)
                                        {
                                            //Start transmit with TFTP oack
                                            if (r.Options.ContainsKey(TftpMessage.TransferSizeId))
                                            {
                                                // The tsize value sent by the client is replaced by
                                                // the real length of the data, so the client learns
                                                // the size before the transfer starts.
                                                r.Options[TftpMessage.TransferSizeId] = r.Data.Length.ToString(CultureInfo.InvariantCulture);
                                                if (r.Options.ContainsKey(TftpMessage.BlockSizeId))
                                                {
                                                    if (r.Data.Length >= (ushort.MaxValue * r.BlockSize))
                                                    {
                                                        //Need a larger blocksize to handle datasize, client requested
                                                        //larger blocksize than 512
                                                        blockSize = (ushort) ((r.Data.Length/ushort.MaxValue) + 1);
                                                        r.Options[TftpMessage.BlockSizeId] = blockSize.ToString(CultureInfo.InvariantCulture);
                                                    }
                                                    //else that's ok, just respond with whatever the client requested
                                                    //i.e no need to change blocksize for option negotiation
                                                }
                                            }
                                            //If client requested other options, they should be stored
                                            //in r.Options and in filename as usual
                                            TftpOAckMessage oAckMessage = new TftpOAckMessage(r.Options);
                                            byte[] dataToSend = oAckMessage.GetMarshalledData();
                                            int sentBytes = 0;
                                            try
                                            {
                                                // A SocketException leaves sentBytes at 0, which the
                                                // length check below treats as a failed send.
                                                sentBytes = m_connection.SendTo(dataToSend, endpoint);
                                            }
                                            catch (SocketException ex)
                                            {
                                                OmneoHelpersLogger.LogError(
                                                    string.Format(CultureInfo.InvariantCulture, "TftpRequestHandler option ack SocketException {0} for {1}: {2}", ex.ErrorCode, endpoint, ex));
                                            }
                                            if (sentBytes == dataToSend.Length)
                                            {
                                                // ACK 0 is now the expected reply.
                                                nextBlockNumber = 0;
                                                isDataSent = true;
                                            }
                                            else
                                            {
                                                //Failed to send option ack. Just send data
                                                //with default values
                                                OmneoHelpersLogger.LogWarning(
                                                    "Failed to send option ack, using default values");
                                                blockSize = DEFAULT_BLOCK_SIZE;
                                                nextBlockNumber = 1;
                                            }
                                        }
                                        else
                                        {
                                            // Returns false when the block offset lies past the
                                            // data or the send throws; the session then ends below
                                            // with UnknownFailure.
                                            isDataSent = SendData(endpoint, nextBlockNumber, r.Data, blockSize);
                                        }
                                        if (isDataSent)
                                        {
                                            try
                                            {
                                                // Waits at most ReceiveTimeout ms; a timeout
                                                // surfaces as the SocketException handled below.
                                                int bytes = m_connection.ReceiveFrom(buffer, ref recEndPoint);
                                                //In some cases the client may send several acks, if an ack
                                                // that acks a newly old package arrives late. Get that for example
                                                // if wires are slow, because client times out and retries. Worked on
                                                // lab wires but not on some network at camp.
                                                // Solution: read all ack packages that are already in queue,
                                                // getting the last one not just the first one.
                                                while (m_connection.Available > 0)
                                                {
                                                    bytes = m_connection.ReceiveFrom(buffer, ref recEndPoint);
                                                }
                                                if (bytes > 0)
                                                {
                                                    // Copied to an exact-length array so
                                                    // TftpMessage.Create parses only this datagram.
                                                    byte[] data = new byte[bytes];
                                                    Array.Copy(buffer, data, bytes);
                                                    //Update sender endpoint with actual value
                                                    endpoint = (IPEndPoint)recEndPoint;
                                                    // A null result leaves every counter unchanged, so
                                                    // the next pass resends the same block without using
                                                    // a retry.
                                                    TftpMessage msg = TftpMessage.Create(data);
                                                    if (msg != null)
                                                    {
                                                        if (TftpMessage.MessageType.Acknowledgement == msg.Type)
                                                        {
                                                            TftpAckMessage ackMessage = (msg as TftpAckMessage);
                                                            // Any ACK, matching or not, restores the full retry
                                                            // budget.
                                                            nrLeftRetries = m_nrRetries;
                                                            if (ackMessage.Block == nextBlockNumber)
                                                            {
                                                                //ACK containing the block number we expected
                                                                nextBlockNumber++;
                                                            }
                                                            else
                                                            {
                                                                // Go-back-N: the session resumes right after the
                                                                // block the client acknowledged. Example: while
                                                                // expecting 7, ACK 6 is a plain duplicate, logs
                                                                // nothing and block 7 is resent; ACK 4 logs a
                                                                // warning and block 5 is sent next.
                                                                if (nextBlockNumber != ackMessage.Block + 1)
                                                                {
                                                                    OmneoHelpersLogger.LogWarning(
                                                                        string.Format(CultureInfo.InvariantCulture,
                                                                            "Got ack for block {0} but currentblock = {1} (Endpoint {2})",
                                                                            ackMessage.Block, nextBlockNumber, endpoint));
                                                                }
                                                                nextBlockNumber = ackMessage.Block + 1;
                                                            }
                                                            // The offset of nextBlockNumber is the number of
                                                            // bytes acknowledged so far. Example: 512-byte
                                                            // blocks and 10,000 bytes, ACK 10 makes next 11,
                                                            // offset 5120, 51.2 percent, rounded to 51.
                                                            double progress = Math.Round(Math.Min((100.0 * FileOffset(nextBlockNumber, blockSize)) / r.Data.Length, 100),0);
                                                            // Reported only on exact multiples of the interval
                                                            // and never twice for the same value; with interval
                                                            // 5, 51 is skipped and 55 is reported. After ACK 0
                                                            // the offset is 0, so 0 percent is reported first.
                                                            if ((0 == (progress % m_progressInterval)) && (progress != lastProgressViewed))
                                                            {
                                                                lastProgressViewed = progress;
                                                                SessionProgress?.Invoke(this, new TftpProgressEventArgs(endpoint.Address.ToString(), endpoint.Port, r.FileName, lastProgressViewed));
                                                            }
                                                            // Done only once the block after the last data byte
                                                            // has been acknowledged. Example with 512-byte
                                                            // blocks: 1000 bytes end after ACK 2 (offset 1024 >
                                                            // 1000); 1024 bytes also need block 3 with an empty
                                                            // payload and end after ACK 3 (offset 1536).
                                                            if (FileOffset(nextBlockNumber, blockSize) > r.Data.Length)
                                                            {
                                                                //Finished!
                                                                SessionFinished?.Invoke(this, new TftpFinishedEventArgs(endpoint.Address.ToString(), endpoint.Port, r.FileName, TftpFinishedEventArgs.TftpFinishedState.Success));
                                                                sessionOngoing = false;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            //Not an ack, hmm - probably error message. Bail out.
                                                            SessionFinished?.Invoke(this, new TftpFinishedEventArgs(endpoint.Address.ToString(), endpoint.Port, r.FileName, TftpFinishedEventArgs.TftpFinishedState.NoAckreceived));
                                                            OmneoHelpersLogger.LogWarning(string.Format(CultureInfo.InvariantCulture, 
                                                                "Received unexpected message {0} from {1}. Closing connection", msg.Type, endpoint));
                                                            sessionOngoing = false;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    OmneoHelpersLogger.LogWarning(
                                                        string.Format(CultureInfo.InvariantCulture, "No bytes received: retries left={0} (Endpoint {1})",
                                                            nrLeftRetries, endpoint));
                                                    // The count is checked before it is decremented, so
                                                    // N retries allow N + 1 consecutive failed waits;
                                                    // example: with 10, the session ends on the 11th.
                                                    if (0 >= nrLeftRetries)
                                                    {
                                                        sessionOngoing = false;
                                                        SessionFinished?.Invoke(this, new TftpFinishedEventArgs(endpoint.Address.ToString(), endpoint.Port, r.FileName, TftpFinishedEventArgs.TftpFinishedState.TimeOut));
                                                    }
                                                    nrLeftRetries--;
                                                }
                                            }
                                            catch (SocketException ex)
                                            {
                                                // After a timeout the loop repeats with
                                                // nextBlockNumber unchanged, which resends the last
                                                // packet.
                                                if (SOCKETEXCEPTIONTIMEOUTERRORCODE == ex.ErrorCode)
                                                {
                                                    OmneoHelpersLogger.LogInfo(
                                                        string.Format(CultureInfo.InvariantCulture, "Ack receive timeout; retries left={0} (Endpoint {1}, file {2})",
                                                        nrLeftRetries, endpoint, r.FileName));
                                                    if (0 >= nrLeftRetries)
                                                    {
                                                        sessionOngoing = false;
                                                        SessionFinished?.Invoke(this, new TftpFinishedEventArgs(endpoint.Address.ToString(), endpoint.Port, r.FileName, TftpFinishedEventArgs.TftpFinishedState.TimeOut));
                                                    }
                                                    nrLeftRetries--;
                                                }
                                                else
                                                {
                                                    OmneoHelpersLogger.LogWarning(
                                                        string.Format(CultureInfo.InvariantCulture, "TftpRequestHandler Receive SocketException {0} while communicating with {1}: {2}", ex.ErrorCode, endpoint, ex));
                                                    // Any other socket error ends the session without
                                                    // raising SessionFinished.
                                                    sessionOngoing = false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Reached when the OACK or a data block could not be
                                            // sent.
                                            SessionFinished?.Invoke(this, new TftpFinishedEventArgs(endpoint.Address.ToString(), endpoint.Port, r.FileName, TftpFinishedEventArgs.TftpFinishedState.UnknownFailure));                                            
                                            sessionOngoing = false;
                                        }
                                    }
                                }
                                else
                                {
                                    //Don't support TFTP files larger than 65535*blocksize
                                    SessionFinished?.Invoke(this, new TftpFinishedEventArgs(endpoint.Address.ToString(), endpoint.Port, r.FileName, TftpFinishedEventArgs.TftpFinishedState.UnknownFailure));
                                    sessionOngoing = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        //Queue closed
                        m_bRunning = false;
                    }
                }
                catch (InvalidOperationException)
                {
                    //Happens on Close.
                    m_bRunning = false;
                }
                catch (SocketException ex)
                {
                    // A socket error outside the per-receive handler ends the worker loop, so this
                    // handler serves no further requests.
                    OmneoHelpersLogger.LogError(
                        string.Format(CultureInfo.InvariantCulture, "TftpRequestHandler SocketException {0}: {1}", ex.ErrorCode, ex));
                    m_bRunning = false;
                }
            }
        }

        /// <summary>
        /// Sends one DATA packet without waiting for its ACK; true only means SendTo returned
        /// without a SocketException.
        /// </summary>
        private bool SendData(EndPoint endpoint, int blockNumber, byte[] data, ushort blockSize)
        {
            bool success = false;
            int offset = FileOffset(blockNumber, blockSize);
            // Equality is allowed so that a zero-length final block can be sent when the data
            // length is an exact multiple of the block size.
            if (offset <= data.Length)
            {
                byte[] block = new byte[Math.Min(blockSize, data.Length - offset)];
                Array.Copy(data, offset, block, 0, block.Length);
                // The block number is cast to 16 bits, the width of the TFTP field, which is why
                // the size check in HandleQueue limits the block count.
                TftpDataMessage msg = new TftpDataMessage((ushort)blockNumber, block);
                try
                {
                    if (null != m_connection)
                    {
                        m_connection.SendTo(msg.GetMarshalledData(), endpoint);
                        success = true;
                    }
                }
                catch (SocketException ex)
                {
                    OmneoHelpersLogger.LogError(
                        string.Format(CultureInfo.InvariantCulture, "TftpRequestHandler SendData SocketException {0}: message {1}, full exception {2}", ex.ErrorCode,
                            ex.Message, ex));
                    success = false;
                }
            }
            else
            {
                OmneoHelpersLogger.LogError(
                    string.Format(CultureInfo.InvariantCulture, "TftpRequestHandler SendData invalid file offset {0}, length of data {1}", offset,
                        data.Length));
            }
            return success;
        }

        /// <summary>
        /// Byte offset where a 1-based block starts; example: block 3 with 512-byte blocks starts
        /// at 1024.
        /// </summary>
        private static int FileOffset(int blockNr, ushort blockSize)
        {
            return (blockNr - 1)*blockSize;
        }
        #endregion
        #region -----------------------------  IDisposable
        /// <summary>
        /// Teardown runs only for explicit disposal that has not already happened; base.Dispose
        /// sits in finally so the base cleanup runs even if Teardown throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!Disposed)
                {
                    if (disposing)
                    {
                        Teardown();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
