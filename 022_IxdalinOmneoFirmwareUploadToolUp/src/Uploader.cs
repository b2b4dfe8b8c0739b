/*
 * Runs a queue of firmware image uploaders one at a time on a background thread and reports their
 * status and progress to a FirmwareUploadController. Start launches RunUpload, which first takes
 * every unordered uploader and then the ordered ones, component by component, in the given upload
 * order. Before each uploader it waits for the controller's CanStart. Each uploader is stepped
 * until it reports no more work, and its events are forwarded together with the physical device ID
 * looked up for it. Stop, Abort and Dispose end the thread, and Dispose also disposes every
 * uploader, whether finished or still pending.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Ixdalin.Omneo.DataTypes;
using Oca.HostInterface.Interfaces;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    internal sealed class Uploader : Omneo.Helpers.BaseClass
    {
        #region Constants

        private const string OBJECT_NAME = "Uploader";

        /// <summary>
        /// Interval at which RunUpload asks the controller again whether the next uploader may
        /// start.
        /// </summary>
        private const int START_CHECK_INTERVAL = 1000;  //ms

        #endregion //Constants

        #region Fields

        private readonly FirmwareUploadController m_controller;

        /// <summary>
        /// Component order used to drain m_orderedUploaders.
        /// </summary>
        private readonly List<OmneoComponent> m_uploadOrder;
        /// <summary>
        /// Pending uploaders with no ordering. Items are removed as they are taken, so these lists
        /// and the dictionary shrink as the upload proceeds.
        /// </summary>
        private readonly List<IFirmwareImageUploader> m_unorderedUploaders;
        private readonly Dictionary<OmneoComponent, List<IFirmwareImageUploader>> m_orderedUploaders;
        /// <summary>
        /// Uploaders that have been run or marked Failed. They are kept so that Dispose can release
        /// them.
        /// </summary>
        private readonly List<IFirmwareImageUploader> m_finishedUploaders;

        private bool m_runWorkerThread;
        private Thread m_workerThread;

        /// <summary>
        /// Maps each uploader to the device ID passed to the controller. An uploader missing from
        /// the map is reported with 0.
        /// </summary>
        private readonly Dictionary<IFirmwareImageUploader, ulong> m_physicalDeviceIds;
        private FirmwareUploadStatus m_latestUploaderStatus;

        #endregion //Fields

        #region Construction

        /// <summary>
        /// The lists and the dictionary are stored rather than copied, and the worker thread
        /// removes entries from them.
        /// </summary>
        public Uploader(FirmwareUploadController controller, 
                        Dictionary<IFirmwareImageUploader, ulong> physicalDeviceIds,
                        List<OmneoComponent> uploadOrder, 
                        List<IFirmwareImageUploader> unorderedUploaders, 
                        Dictionary<OmneoComponent, List<IFirmwareImageUploader>> orderedUploaders)
        {
            m_controller = controller;
            m_uploadOrder = uploadOrder;
            m_unorderedUploaders = unorderedUploaders;
            m_orderedUploaders = orderedUploaders;
            m_finishedUploaders = new List<IFirmwareImageUploader>();
            m_physicalDeviceIds = physicalDeviceIds;
        }

        #endregion //Construction

        #region Public methods

        /// <summary>
        /// Creates a new background thread for RunUpload each time it is called. The run flag is
        /// set before the thread starts so that the loop does not exit at once.
        /// </summary>
        public void Start()
        {
            if (Disposed)
            {
                throw new ObjectDisposedException(OBJECT_NAME);
            }

            m_workerThread = new Thread(RunUpload) { Name = "UploaderRunUpload", IsBackground = true };
            m_runWorkerThread = true;
            m_workerThread.Start();
        }

        /// <summary>
        /// Clears the run flag so the step loop ends, then waits up to timeout milliseconds for the
        /// thread. The thread handle is kept when the wait times out, so a later Abort or Dispose
        /// can still reach it. Returns true when no thread was running.
        /// </summary>
        public bool Stop(int timeout)
        {
            if (Disposed)
            {
                throw new ObjectDisposedException(OBJECT_NAME);
            }

            bool result = true;
            m_runWorkerThread = false;
            if (m_workerThread != null)
            {
                result = m_workerThread.Join(timeout);
                if (result)
                {
                    m_workerThread = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Ends the worker at once with Thread.Abort instead of waiting for the current step.
        /// </summary>
        public void Abort()
        {
            if (Disposed)
            {
                throw new ObjectDisposedException(OBJECT_NAME);
            }

            m_runWorkerThread = false;
            if (m_workerThread != null)
            {
                m_workerThread.Abort();
                m_workerThread = null;
            }
        }

        #endregion //Public methods

        #region Protected methods

        /// <summary>
        /// Stops the worker first so that no uploader is in use while the uploaders are disposed.
        /// Pending and finished uploaders are disposed only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!Disposed)
                {
                    m_runWorkerThread = false;

                    if (m_workerThread != null)
                    {
                        m_workerThread.Abort();
                        m_workerThread = null;
                    }

                    if (disposing)
                    {
                        if (m_unorderedUploaders != null)
                        {
                            foreach (IFirmwareImageUploader uploader in m_unorderedUploaders)
                            {
                                uploader.Dispose();
                            }
                        }

                        if (m_orderedUploaders != null)
                        {
                            foreach (KeyValuePair<OmneoComponent, List<IFirmwareImageUploader>> pair in m_orderedUploaders)
                            {
                                foreach (IFirmwareImageUploader uploader in pair.Value)
                                {
                                    uploader.Dispose();
                                }
                            }
                        }

                        foreach (IFirmwareImageUploader uploader in m_finishedUploaders)
                        {
                            uploader.Dispose();
                        }
                    }
                }
            }
            finally
            {
                // Runs even if an uploader's Dispose throws, so the base class is still marked
                // disposed.
                base.Dispose(disposing);
            }
        }

        #endregion //Protected methods

        #region Private methods

        private void OnUploadStatus(object sender, UploadEventArgs e)
        {
            if (!Disposed)
            {
                // Recorded for every uploader. RunUpload reads this to skip later uploads after a
                // failure.
                m_latestUploaderStatus = e.Status;
                IFirmwareImageUploader uploader = sender as IFirmwareImageUploader;
                if (uploader != null)
                {
                    ulong physicalDeviceId;
                    // TryGetValue leaves the ID at 0 when the uploader is not in the map.
                    m_physicalDeviceIds.TryGetValue(uploader, out physicalDeviceId);
                    m_controller?.UpdateUploadStatus(uploader, physicalDeviceId, e.Status);
                }
            }
        }

        private void OnUploadProgress(object sender, ProgressEventArgs e)
        {
            if (!Disposed)
            {
                IFirmwareImageUploader uploader = sender as IFirmwareImageUploader;
                if (uploader != null)
                {
                    ulong physicalDeviceId;
                    m_physicalDeviceIds.TryGetValue(uploader, out physicalDeviceId);
                    m_controller?.UpdateUploadProgress(uploader, physicalDeviceId, e.Progress);
                }
            }
        }

        private void RunUpload()
        {
            int indexUploadOrder = 0;
            while (m_runWorkerThread)
            {
                // The unordered list is checked first on every pass, so every unordered uploader
                // runs before any ordered one. The order index persists across passes and advances
                // only when a component has no uploaders left or is absent from the dictionary.
                IFirmwareImageUploader uploader = GetNextUnorderedUploader();
                while (uploader == null && indexUploadOrder < m_uploadOrder.Count)
                {
                    uploader = GetNextOrderedUploader(m_uploadOrder[indexUploadOrder]);
                    if (uploader == null)
                    {
                        ++indexUploadOrder;
                    }
                }

                if (uploader != null)
                {
                    // Blocks until the controller allows this uploader, checking once per
                    // interval.
                    while (!m_controller.CanStart(uploader))
                    {
                        Thread.Sleep(START_CHECK_INTERVAL);
                    }

                    // m_latestUploaderStatus is the last status reported by any uploader. Once one
                    // upload reports Failed, every later uploader is marked Failed without
                    // running.
                    if (m_latestUploaderStatus != FirmwareUploadStatus.Failed)
                    {
                        uploader.UploadStatus += OnUploadStatus;
                        uploader.UploadProgress += OnUploadProgress;

                        try
                        {
                            // Each step runs with a 10 ms pause in between. The loop ends when
                            // ExecuteUploadStep returns false or Stop clears the run flag.
                            while (m_runWorkerThread && uploader.ExecuteUploadStep())
                            {
                                Thread.Sleep(10);
                            }
                        }
                        catch (MissingMethodException mme)
                        {
                            OcfHostInterface.LogError("Unable to call method: {0}\n{1}",
                                                      mme.Message, mme.StackTrace);
                            // A failed upload is reported as Failed through the same handler,
                            // which also sets m_latestUploaderStatus and so stops the remaining
                            // uploads.
                            OnUploadStatus(uploader, new UploadEventArgs(uploader.ComponentType, uploader.HostOrIpAddress, uploader.Port, FirmwareUploadStatus.Failed));
                        }
                        catch (Exception ex)
                        {
                            OcfHostInterface.LogError("Unexpected exception {0}: {1}\n{2}",
                                                      ex.GetType(), ex.Message, ex.StackTrace);
                            OnUploadStatus(uploader, new UploadEventArgs(uploader.ComponentType, uploader.HostOrIpAddress, uploader.Port, FirmwareUploadStatus.Failed));
                        }

                        // Unsubscribing keeps a finished uploader from sending further events to
                        // this instance.
                        uploader.UploadStatus -= OnUploadStatus;
                        uploader.UploadProgress -= OnUploadProgress;
                    }
                    else
                    {
                        OnUploadStatus(uploader, new UploadEventArgs(uploader.ComponentType, uploader.HostOrIpAddress, uploader.Port, FirmwareUploadStatus.Failed));
                    }
                    // Added whether the uploader ran, failed or was skipped, so Dispose reaches
                    // it.
                    m_finishedUploaders.Add(uploader);
                }
                else
                {
                    // Nothing is left in either queue, so the loop ends.
                    m_runWorkerThread = false;
                }
            }

            // Called however the loop ended, including after Stop.
            m_controller.NotifyUploaderDone(this);
        }

        /// <summary>
        /// Takes and removes the first unordered uploader, or returns null when none are left.
        /// </summary>
        private IFirmwareImageUploader GetNextUnorderedUploader()
        {
            IFirmwareImageUploader uploader = null;
            if (m_unorderedUploaders.Count > 0)
            {
                uploader = m_unorderedUploaders[0];
                m_unorderedUploaders.RemoveAt(0);
            }
            return uploader;
        }

        /// <summary>
        /// Takes and removes the first uploader queued for the component. The dictionary entry is
        /// deleted once its list is empty, and an absent component gives null.
        /// </summary>
        private IFirmwareImageUploader GetNextOrderedUploader(OmneoComponent component)
        {
            IFirmwareImageUploader uploader = null;
            List<IFirmwareImageUploader> uploaders;
            if (m_orderedUploaders.TryGetValue(component, out uploaders))
            {
                if (uploaders.Count > 0)
                {
                    uploader = uploaders[0];
                    uploaders.RemoveAt(0);

                    if (uploaders.Count == 0)
                    {
                        m_orderedUploaders.Remove(component);
                    }
                }
            }
            return uploader;
        }
        #endregion //Private methods
    }
}
