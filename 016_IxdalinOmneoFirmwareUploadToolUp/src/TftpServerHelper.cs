/*
 * Shares one TFTP server among several users by counting them: the first successful
 * StartUsingServer call creates and initializes the server on the given local address, later calls
 * only raise the count, and StopUsingServer lowers it and tears the server down when it reaches
 * zero. Start and stop run under one lock. While a server exists, callers publish files through
 * AddData and RemoveData and receive its progress and finished events re-raised through this
 * class's static events. Each successful StartUsingServer must be paired with exactly one
 * StopUsingServer; a failed start does not add a user.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Ixdalin.Omneo.Helpers.Tftp;
using Oca.HostInterface.Interfaces;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload.Cap7Zynq
{
    public static class TftpServerHelper
    {
        #region Properties

        /// <summary>
        /// Passed to TftpServer.Initialize at start-up together with the caller's progress
        /// interval.
        /// </summary>
        public const int MAXIMUM_NUMBER_HANDLERS = 100;
        public const int MAXIMUM_NUMBER_RETRIES = 60;

        /// <summary>
        /// Holds the current server, or null while nobody is using it or after a failed start.
        /// </summary>
        static TftpServer s_server;
        /// <summary>
        /// Counts successful starts not yet matched by a stop; it is changed only while holding
        /// s_locker.
        /// </summary>
        static uint s_activeClients;

        static readonly object s_locker = new object();

        /// <summary>
        /// Subscribers attach here rather than to the server, so they stay attached when the server
        /// is torn down and later recreated.
        /// </summary>
        public static event EventHandler<TftpProgressEventArgs> SessionProgress;
        public static event EventHandler<TftpFinishedEventArgs> SessionFinished;

        public static IPEndPoint ServerEndPoint
        {
            // Null whenever no server exists, so callers can read it at any time.
            get { return s_server?.LocalEndPoint; }
        }

        #endregion Properties

        #region Globals

        /// <summary>
        /// Allows the other object to use the upload server, which will be started if nessessary
        /// This is done by appending the object as a subscriber.
        /// </summary>
        public static bool StartUsingServer(IPAddress localIPAddress, byte progressInterval)
        {
            bool result = true;

            lock (s_locker)
            {
                // Only the first user creates the server; it is built with the address and
                // progress interval of that call, and later callers' arguments are ignored.
                if (s_activeClients == 0)
                {
                    //If there is no active users yet,
                    //Start the TFTP server.
                    if (localIPAddress != null)
                    {
                        try
                        {
                            // Port 0 leaves the port choice to the server; the port actually used
                            // is read back from ServerEndPoint.
                            s_server = new TftpServer(localIPAddress, 0);
                            s_server.Initialize(MAXIMUM_NUMBER_HANDLERS, progressInterval, MAXIMUM_NUMBER_RETRIES);

                            // A null end point means the server did not bind, so it is discarded
                            // and the count is left at zero, letting the next caller try again.
                            if (ServerEndPoint != null)
                            {
                                OcfHostInterface.LogInfo("Started TFTP server on {0}:{1}", localIPAddress, ServerEndPoint.Port);
                                //Set the current BackgroundWorker as a user of the server by incrementing the number of active users.
                                s_activeClients++;

                                // Handlers are attached once per server instance, here, and
                                // detached in StopUsingServer before teardown.
                                s_server.SessionProgress += OnSessionProgress;
                                s_server.SessionFinished += OnSessionFinished;
                            }
                            else
                            {
                                s_server.Teardown();
                                s_server = null;
                                result = false;
                            }
                        }
                        catch (ArgumentOutOfRangeException ex)
                        {
                            // If the constructor threw, s_server is still null and only the
                            // address is logged; if Initialize threw, the port may already be
                            // known.
                            if (ServerEndPoint != null)
                            {
                                OcfHostInterface.LogError("Failed to start TFTP server on {0}:{1} ({2})", localIPAddress, ServerEndPoint.Port, ex.Message);
                            }
                            else
                            {
                                OcfHostInterface.LogError("Failed to start TFTP server on {0} ({1})", localIPAddress, ex.Message);
                            }
                            // The null-conditional covers a constructor that threw before anything
                            // was assigned.
                            s_server?.Teardown();
                            s_server = null;
                            result = false;
                        }
                        catch (ArgumentNullException ex)
                        {
                            if (ServerEndPoint != null)
                            {
                                OcfHostInterface.LogError("Failed to start TFTP server on {0}:{1} ({2})", localIPAddress,  ServerEndPoint.Port, ex.Message);
                            }
                            else
                            {
                                OcfHostInterface.LogError("Failed to start TFTP server on {0} ({1})", localIPAddress, ex.Message);
                            }
                            s_server?.Teardown();
                            s_server = null;
                            result = false;
                        }
                        catch (SocketException ex)
                        {
                            OcfHostInterface.LogError("Failed to start TFTP server on {0} (socket error {1}, message {2})", localIPAddress, ex.SocketErrorCode, ex.Message);
                            s_server?.Teardown();
                            s_server = null;
                            result = false;
                        }
                        catch (OutOfMemoryException ex)
                        {
                            if (ServerEndPoint != null)
                            {
                                OcfHostInterface.LogError("Failed to start TFTP server on {0}:{1} ({2})", localIPAddress, ServerEndPoint.Port, ex.Message);
                            }
                            else
                            {
                                OcfHostInterface.LogError("Failed to start TFTP server on {0} ({1})", localIPAddress, ex.Message);
                            }
                            s_server?.Teardown();
                            s_server = null;
                            result = false;
                        }
                        catch (NullReferenceException ex)
                        {
                            if (ServerEndPoint != null)
                            {
                                OcfHostInterface.LogError("Failed to start TFTP server on {0}:{1} ({2})", localIPAddress, ServerEndPoint.Port, ex.Message);
                            }
                            else
                            {
                                OcfHostInterface.LogError("Failed to start TFTP server on {0} ({1})", localIPAddress, ex.Message);
                            }
                            s_server?.Teardown();
                            s_server = null;
                            result = false;
                        }
                    }
                    else
                    {
                        // A null address fails the call without creating a server or counting a
                        // user.
                        OcfHostInterface.LogError("No local IPv4 address found");
                        result = false;
                    }
                }
                else
                {
                    //Set the current BackgroundWorker as a user of the server by incrementing the number of active users.
                    s_activeClients++;
                }
            }

            // Later users get true without the server being checked again.
            return result;
        }

        /// <summary>
        /// Allows the other object to indicate they are done using the server.
        /// This like unleashes the object as a subscriber.
        /// </summary>
        public static void StopUsingServer()
        {
            // Example: two users start, giving a count of 2; the first stop leaves 1 and the
            // server keeps running; the second stop reaches 0 and tears it down.
            lock (s_locker)
            {
                s_activeClients--;

                if (s_activeClients == 0)
                {
                    //If there was only 1 object using the object, stop the server
                    s_server.SessionFinished -= OnSessionFinished;
                    s_server.SessionProgress -= OnSessionProgress;

                    // Logged before teardown because ServerEndPoint reads null once s_server is
                    // cleared.
                    OcfHostInterface.LogInfo("Stopping TFTP server on {0}", ServerEndPoint?.ToString());
                    s_server.Teardown();
                    s_server = null;
                }
            }
        }

        #endregion Globals

        #region Public Methods

        /// <summary>
        /// Returns false when no server is running; otherwise it returns whatever the server's own
        /// AddData reports for this file name.
        /// </summary>
        public static bool AddData(string fileName, byte[] data)
        {
            bool result = false;

            if (s_server != null)
            {
                result = s_server.AddData(fileName, data);
            }

            return result;
        }

        /// <summary>
        /// Does nothing when no server is running.
        /// </summary>
        public static void RemoveData(string fileName)
        {
            s_server?.RemoveData(fileName);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// The sender is passed on unchanged, so subscribers see the TftpServer instance, not this
        /// static class.
        /// </summary>
        static void OnSessionProgress(object sender, TftpProgressEventArgs e)
        {
            SessionProgress?.Invoke(sender, e);
        }

        static void OnSessionFinished(object sender, TftpFinishedEventArgs e)
        {
            SessionFinished?.Invoke(sender, e);
        }

        #endregion Private Methods
    }
}
