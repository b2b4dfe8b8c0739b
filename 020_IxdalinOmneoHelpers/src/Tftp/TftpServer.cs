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
    /// This class implements a TFTP server supporting read requests with simplified error handling (i.e error handling
    /// implemented in go back N style)
    /// The server supports multiple clients by handling read requests in request handlers with their own sockets.
    /// Supported acceleration mechanisms : using blocksize and transfersize according to RFC2349 - Block size and Transfer size
    /// </summary> 
    public class TftpServer : BaseClass
    {
        #region ---------------------------------  Constants and properties
        /// <summary>
        /// Well-known TFTP port; binding to it can require elevated rights.
        /// </summary>
        private const int DEFAULTTFTPLISTENPORT = 69;
        private const int THREADJOINTIMEOUT = 3000; //In teardown - time to wait for thread to exit
        private const int DEFAULTPROGRESSEINTERVAL = 5; //Default view progress every 5%
        /// <summary>
        /// Any value of 0 or less makes each handler use its own default retry count.
        /// </summary>
        private const int DEFAULTNRRETRIES = -1; //Default setting to tftp request handler, means to use default settings in handler

        //Listener object
        private readonly IPAddress m_ipAddress;
        private readonly int m_port;
        private UdpClient m_server;
        private bool m_done;
        private Thread m_listenThread;

        //List of TFTP requesthandlers
        private readonly List<TftpRequestHandler> m_requestHandlers = new List<TftpRequestHandler>();
        //Queue with pending requests, handled by requesthandler
        private BlockingQueue<ReadRequest> m_readRequestQueue;

        //List of data and their respective filenames
        private readonly Dictionary<string, byte[]> m_availableData = new Dictionary<string, byte[]>();
        private readonly object m_locker = new object();

        //Notification thread and queue
        private BlockingQueue<TftpEventArgs> m_notificationQueue;
        private Thread m_notificationThread;
        #endregion

        #region ------------------------------------  Constructors, etc
        public TftpServer()
        {
            m_port = DEFAULTTFTPLISTENPORT;
        }

        public TftpServer(int port)
        {
            m_port = port;
        }

        public TftpServer(IPAddress ipAddress)
        {
            m_ipAddress = ipAddress;
            m_port = DEFAULTTFTPLISTENPORT;            
        }

        public TftpServer(IPAddress ipAddress, int port)
        {
            m_ipAddress = ipAddress;
            m_port = port;
        }
        #endregion

        #region ------------------------------------  Public methods
        /// <summary>
        /// Event reporting transfer progression
        /// </summary>
        public event EventHandler<TftpProgressEventArgs> SessionProgress;
        /// <summary>
        /// Event reporting end of a transfer
        /// </summary>
        public event EventHandler<TftpFinishedEventArgs> SessionFinished;

        /// <summary>
        /// Initialization of TFTP server with default transmission progress reporting and default number of retries
        /// </summary>
        /// <param name="nrHandlers">Number of request handlers</param>
        public void Initialize(int nrHandlers)
        {
            Initialize(nrHandlers, DEFAULTPROGRESSEINTERVAL, DEFAULTNRRETRIES);
        }

        /// <summary>
        /// Initialization of TFTP server with specific transmission progress reporting and default number of retries
        /// </summary>
        /// <param name="nrHandlers">Number of request handlers</param>
        /// <param name="progressInterval">Percentage of transmission for reporting</param>
        public void Initialize(int nrHandlers, byte progressInterval)
        {
            Initialize(nrHandlers, progressInterval, DEFAULTNRRETRIES);
        }

        /// <summary>
        /// Initialization of TFTP server with default transmission progress reporting and specific retry counter
        /// </summary>
        /// <param name="nrHandlers">Number of request handlers</param>
        /// <param name="nrRetries">Number of retries for package retransmission</param>
        public void Initialize(int nrHandlers, int nrRetries)
        {
            Initialize(nrHandlers, DEFAULTPROGRESSEINTERVAL, nrRetries);
        }

        /// <summary>
        /// Initialization of TFTP server
        /// </summary>
        /// <param name="nrHandlers">Number of request handlers</param>
        /// <param name="progressInterval">Percentage of transmission for reporting</param>
        /// <param name="nrRetries">Number of retries for package retransmission</param>
        public void Initialize(int nrHandlers, byte progressInterval, int nrRetries)
        {
            // A second Initialize is ignored while the server socket exists, so handlers are never
            // created twice.
            if (null == m_server)
            {
                m_notificationQueue = new BlockingQueue<TftpEventArgs>();
                m_readRequestQueue = new BlockingQueue<ReadRequest>();
                
                //Request handlers
                for(int i = 0; i < nrHandlers; ++i)
                {
                    TftpRequestHandler rh = new TftpRequestHandler(m_readRequestQueue);
                    rh.SessionProgress += OnTftpRequestHandlerSessionProgress;
                    // Both events go to the same forwarder, which queues them so that handler
                    // threads never run subscriber code themselves.
                    rh.SessionFinished += OnTftpRequestHandlerSessionProgress;
                    rh.Initialize(progressInterval, nrRetries);
                    m_requestHandlers.Add(rh);
                }

                //TFTP server
                if (null == m_ipAddress)
                {
                    m_server = new UdpClient(m_port);
                }
                else
                {
                    IPEndPoint localEp = new IPEndPoint(m_ipAddress, m_port);
                    m_server = new UdpClient(localEp);
                }
                m_done = false;
                m_listenThread = new Thread(Listener){Name = "TftpServerListenThread"};
                m_listenThread.Start();
                m_notificationThread = new Thread(RunNotifications) { Priority = ThreadPriority.Lowest, Name = "TftpServerNotificationThread" };
                m_notificationThread.Start();
            }
        }
        
        public void Teardown()
        {
            // The data is cleared before the queues are closed, so no new request finds an image
            // while shutdown is under way.
            m_done = true;
            
            lock (m_locker)
            {
                m_availableData.Clear();
            }
            
            if (null != m_server)
            {
                m_server.Close();
                m_server = null;
            }

            m_notificationQueue?.Close();
            // Closing the queues wakes the handler and notification threads blocked in Dequeue so
            // that they can exit.
            m_readRequestQueue?.Close();

            foreach (TftpRequestHandler requestHandler in m_requestHandlers)
            {
                requestHandler.SessionProgress -= OnTftpRequestHandlerSessionProgress;
                requestHandler.SessionFinished -= OnTftpRequestHandlerSessionProgress;
                requestHandler.Teardown();
                requestHandler.Dispose();
            }
            m_requestHandlers.Clear();
            
            if (null != m_notificationThread)
            {
                if (!m_notificationThread.Join(THREADJOINTIMEOUT))
                {
                    m_notificationThread.Abort();
                }
                m_notificationThread = null;
            }
            if (null != m_listenThread)
            {
                if (!m_listenThread.Join(THREADJOINTIMEOUT))
                {
                    m_listenThread.Abort();
                }
                m_listenThread = null;
            }

            m_notificationQueue = null;
            m_readRequestQueue = null;
        }
        
        public IPEndPoint LocalEndPoint
        {
            get
            {
                return (m_server != null) ? m_server.Client.LocalEndPoint as IPEndPoint : null;
            }
        }

        /// <summary>
        /// Add image to be available
        /// </summary>
        /// <param name="fileName">Name of the file sent in the read request (RRQ)</param>
        /// <param name="data">Data to be sent to client</param>
        /// <returns>True if the image was added or replaced</returns>
        public bool AddData(string fileName, byte[] data)
        {
            // A null file name surfaces as ArgumentNullException from the dictionary and is
            // reported as false; a null data array is accepted.
            bool success = true;
            try
            {
                lock (m_locker)
                {
                    if (!m_availableData.ContainsKey(fileName))
                    {
                        m_availableData.Add(fileName, data);
                    }
                    else
                    {
                        OmneoHelpersLogger.LogInfo(
                            string.Format(CultureInfo.InvariantCulture, "Replacing image {0} in TFTP server", fileName));
                        m_availableData[fileName] = data;
                    }
                }
            }
            catch (ArgumentNullException ex)
            {
                    OmneoHelpersLogger.LogError(
                        string.Format(CultureInfo.InvariantCulture, "Passing null argument to AddData, exception {0}", ex));
                success = false;
            }
            catch (ArgumentException ex)
            {
                    OmneoHelpersLogger.LogError(
                        string.Format(CultureInfo.InvariantCulture, "Passing invalid argument to AddData, exception {0}",
                            ex));
                success = false;
            }
            return success;
        }
        /// <summary>
        /// Remove image from available images
        /// </summary>
        public void RemoveData(string fileName)
        {
            lock (m_locker)
            {
                m_availableData.Remove(fileName);
            }
        }

        /// <summary>
        /// Remove available images
        /// </summary>
        public void ClearAllData()
        {
            lock (m_locker)
            {
                m_availableData.Clear();
            }            
        }
        #endregion

        #region -----------------------------------  Private Methods
        /// <summary>
        /// Worker thread listening for client connections
        /// </summary>
        private void Listener()
        {
            while (!m_done)
            {
                try
                {
                    UdpClient server = m_server;
                    if (null != server)
                    {
                        IPEndPoint sender = null;
                        //Wait for client requests
                        TftpMessage msg = TftpMessage.Create(server.Receive(ref sender));
                        if (null != msg)
                        {
                            switch (msg.Type)
                            {
                                case TftpMessage.MessageType.ReadRequestPacket:
                                    {
                                        TftpRRQMessage rrq = msg as TftpRRQMessage;
                                        byte[] data = null;
                                        lock (m_locker)
                                        {
                                            // The array is read under the lock but handed to the
                                            // handler as is, so later AddData calls only affect
                                            // new requests.
                                            if (m_availableData.TryGetValue(rrq.FileName, out byte[] imageData))
                                            {
                                                data = imageData;
                                            }
                                        }
                                        if (null != data)
                                        {
                                            //Enqueue for request handler for handling
                                            EnqueueRequest(sender, rrq.FileName, data, rrq.BlockSize, rrq.TimeOut, rrq.Options);
                                        }
                                        else
                                        {
                                            //File not available. Send error message immediately
                                            TftpErrorMessage error = new TftpErrorMessage(TftpErrorMessage.ErrorCode.FileNotFound,
                                                string.Format(CultureInfo.InvariantCulture, "File {0} not available", rrq.FileName));
                                            byte[] errorData = error.GetMarshalledData();
                                            server.Send(errorData, errorData.Length, sender);
                                            OmneoHelpersLogger.LogWarning(
                                                string.Format(CultureInfo.InvariantCulture, "Requested file {0} not available on TFTP server.", rrq.FileName));
                                            // A progress value of -1 reports a request for a file
                                            // that is not registered; it is raised straight from
                                            // the listener thread rather than through the
                                            // notification queue.
                                            SessionProgress?.Invoke(this, new TftpProgressEventArgs(sender.Address.ToString(), sender.Port, rrq.FileName, -1));
                                        }                                        
                                    }
                                    break;                                
                                case TftpMessage.MessageType.Error:
                                    {
                                        TftpErrorMessage error = msg as TftpErrorMessage;
                                        OmneoHelpersLogger.LogWarning(
                                            string.Format(CultureInfo.InvariantCulture, "Error message from {0}: {1} - {2}", sender, error.Error, error.ErrorMessage));
                                    }
                                    break;
                                case TftpMessage.MessageType.Acknowledgement:
                                    {
                                        TftpErrorMessage error = new TftpErrorMessage(TftpErrorMessage.ErrorCode.IllegalOperation, "Unexpected ACK");
                                        byte[] errorData = error.GetMarshalledData();
                                        server.Send(errorData, errorData.Length, sender);
                                        OmneoHelpersLogger.LogWarning(
                                            string.Format(CultureInfo.InvariantCulture, "Unexpected acknowledge message from {0}", sender));
                                    }
                                    break;
                                default:
                                    {
                                        TftpErrorMessage error = new TftpErrorMessage(TftpErrorMessage.ErrorCode.IllegalOperation, "Unsupported request");
                                        byte[] errorData = error.GetMarshalledData();
                                        server.Send(errorData, errorData.Length, sender);
                                        OmneoHelpersLogger.LogWarning(
                                            string.Format(CultureInfo.InvariantCulture, "Unsupported message request {0} from {1}", msg.Type, sender));
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            TftpErrorMessage error = new TftpErrorMessage(TftpErrorMessage.ErrorCode.Undefined,"Bad message");
                            byte[] errorData = error.GetMarshalledData();
                            // Undecodable datagrams still get an error reply sent to their source.
                            server.Send(errorData, errorData.Length, sender);
                        }
                    }
                }
                catch (SocketException)
                {
                    //Happens on Close.
                    OmneoHelpersLogger.LogWarning("Socket connection closed");
                }
                catch (ObjectDisposedException)
                {
                    //Happens on Close.
                    OmneoHelpersLogger.LogWarning("Socket connection closed");
                }
            }
        }

        /// <summary>
        /// Worker thread forwarding events to outside world
        /// </summary>
        private void RunNotifications()
        {
            while (!m_done)
            {
                try
                {
                    // After Teardown the queue reference can be null; the result is then null and
                    // neither event is raised.
                    TftpEventArgs ea = m_notificationQueue?.Dequeue();
                    if (null != (ea as TftpProgressEventArgs))
                    {
                        SessionProgress?.Invoke(this, (TftpProgressEventArgs)ea);
                    }
                    else if (null != (ea as TftpFinishedEventArgs))
                    {
                        SessionFinished?.Invoke(this, (TftpFinishedEventArgs)ea);
                    }
                }
                catch (InvalidOperationException)
                {
                    //Happens on Close.
                }
            }
        }

        /// <summary>
        /// Notification forwarding form request handlers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTftpRequestHandlerSessionProgress(object sender, TftpEventArgs e)
        {
            m_notificationQueue?.Enqueue(e);
        }

        /// <summary>
        /// Put request in queue to be handled by request handler
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="fileName"></param>
        /// <param name="data"></param>
        /// <param name="blockSize"></param>
        /// <param name="timeout"></param>
        /// <param name="options"></param>
        public void EnqueueRequest(IPEndPoint endpoint, string fileName, byte[] data, ushort blockSize, ushort timeout, Dictionary<string, string> options)
        {
            ReadRequest request = new ReadRequest(endpoint, fileName, data, blockSize, timeout, options);
            if (null != m_readRequestQueue)
            {
                // A request already waiting in the queue is not queued again, so a client that
                // repeats its read request is not served twice in parallel.
                if (!m_readRequestQueue.Contains(request))
                {
                    m_readRequestQueue.Enqueue(request);
                }
                else
                {
                    OmneoHelpersLogger.LogInfo(
                        string.Format(CultureInfo.InvariantCulture, "Duplicate request from {0} for {1}", endpoint, fileName));
                }
            }
        }
        #endregion

        #region -----------------------------  IDisposable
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
