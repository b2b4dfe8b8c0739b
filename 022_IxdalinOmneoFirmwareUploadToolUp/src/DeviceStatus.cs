/*
 * Tracks firmware upload status, progress and connection state for logical devices, each made of
 * physical devices with per-component entries, and turns changes into batched GUI events from one
 * background thread. Callers register devices with AddLogicalDevice. Component status changes are
 * applied at once, while progress reports are queued and applied on the next tick. Each tick,
 * about once a second, EventGenerator drains that queue, reads and clears each device's change
 * flags, compares physical device states with the last ones reported, and raises events outside
 * the locks. Initialize must run before any events appear, and Teardown stops the thread.
 */
using Ixdalin.CAP.OCP.IBonjourServices;
using Ixdalin.Omneo.DataTypes;
using Ixdalin.Omneo.FirmwareImageHandling;
using Oca.HostInterface.Interfaces;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    #region GUI Events

    /// <summary>
    /// Locks are taken in the order m_componentProgressQueue, m_logicalDeviceStatusLocker,
    /// m_physicalDeviceStatusLocker. Every call into a LogicalDeviceStatus in this class is made
    /// while m_logicalDeviceStatusLocker is held, so only one thread at a time is ever inside a
    /// nested entry.
    /// </summary>
    public class DeviceStatus
    {
        #region Event Types

        /// <summary>
        /// Every one of these events is raised from EventGenerator on the generator thread, never
        /// on the thread that reported the change.
        /// </summary>
        public event EventHandler<GUIComponentProgressEventArgs> ComponentUploadProgress;

        public event EventHandler<GUIComponentStatusEventArgs> ComponentUploadStatus;

        public event EventHandler<GUILogicalDeviceProgressEventArgs> LogicalDeviceUploadProgress;

        public event EventHandler<GUILogicalDeviceStatusEventArgs> LogicalDeviceUploadStatus;

        public event EventHandler<GUILogicalDeviceConnectionStatusEventArgs> LogicalDeviceConnectionStatus;

        public event EventHandler<PhysicalDeviceIdEventArgs> PhysicalDeviceUploadStart;

        public event EventHandler<PhysicalDeviceIdEventArgs> PhysicalDeviceUploadFinished;

        /// <summary>
        /// Raised only when the number of uploading logical devices crosses between zero and
        /// non-zero; the argument is true when the count becomes non-zero.
        /// </summary>
        public event EventHandler<BooleanEventArgs> UploadInProgress;

        #endregion Event Types

        #region State

        /// <summary>
        /// Aggregated state per logical device id; entries are created only by AddLogicalDevice and
        /// removed only by RemoveLogicalDevice.
        /// </summary>
        private readonly Dictionary<ulong, LogicalDeviceStatus> m_logicalDeviceStatus;
        /// <summary>
        /// Last physical device status that EventGenerator has reported on, per physical device id.
        /// Comparing it with the freshly calculated status is what yields the upload start and
        /// finish events. It is seeded with Idle when a physical device is first added.
        /// </summary>
        private readonly Dictionary<ulong, FirmwareUploadStatus> m_physicalDeviceStatus;
        private readonly object m_logicalDeviceStatusLocker = new object();
        private readonly object m_physicalDeviceStatusLocker = new object();

        /// <summary>
        /// Loop condition of EventGenerator; the thread sets it on entry and Teardown clears it.
        /// </summary>
        private bool m_bEventGeneratorRunning;
        private Thread m_eventGeneratorThread;
        /// <summary>
        /// In milliseconds, used both as the pause between ticks and as how long Teardown waits for
        /// the thread.
        /// </summary>
        private const int EVENT_GENERATOR_INTERVAL = 1000;

        /// <summary>
        /// Number of logical devices counted as uploading in the last completed tick; written only
        /// by the generator thread.
        /// </summary>
        private int m_devicesUploading;
        /// <summary>
        /// Progress reports waiting for the next tick; the queue object also serves as its own
        /// lock.
        /// </summary>
        private readonly Queue<ComponentProgress> m_componentProgressQueue;

        #endregion State

        #region Constructors, GUI events and Initialization

        public DeviceStatus()
        {
            m_logicalDeviceStatus = new Dictionary<ulong, LogicalDeviceStatus>();
            m_physicalDeviceStatus = new Dictionary<ulong, FirmwareUploadStatus>();

            m_componentProgressQueue = new Queue<ComponentProgress>();
        }

        /// <summary>
        /// Starts the polling thread. Until it runs, no events are raised and queued progress
        /// reports are not applied.
        /// </summary>
        public void Initialize()
        {
            m_eventGeneratorThread = new Thread(EventGenerator)
            {
                Name = "EventGenerator"
            };
            m_eventGeneratorThread.Start();
        }

        /// <summary>
        /// Clears the loop flag, then waits up to one interval for the thread to leave its loop.
        /// Since the loop sleeps a full interval between checks, the join can time out, and the
        /// thread is then aborted. When no thread is running, nothing is done, so a second call is
        /// a no-op.
        /// </summary>
        public void Teardown()
        {
            if (null != m_eventGeneratorThread)
            {
                m_bEventGeneratorRunning = false;

                if (!m_eventGeneratorThread.Join(EVENT_GENERATOR_INTERVAL))
                {
                    m_eventGeneratorThread.Abort();
                }
                m_eventGeneratorThread = null;
            }
        }

        #endregion Constructors, GUI events and Initialization

        #region Access methods

        /// <summary>
        /// Reads the status calculated by the nested entry. An unknown id reads as Idle, the same
        /// as a registered device with no activity.
        /// </summary>
        public FirmwareUploadStatus GetLogicalDeviceStatus(ulong logicalDeviceId)
        {
            var result = FirmwareUploadStatus.Idle;

            lock (m_logicalDeviceStatusLocker)
            {
                if (m_logicalDeviceStatus.TryGetValue(logicalDeviceId, out var logicalDeviceStatus))
                {
                    result = logicalDeviceStatus.Status;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the logical device's whole-number average progress. Queued reports show here
        /// only after the generator has applied them on its next tick. Unknown ids give 0.
        /// </summary>
        public double GetLogicalDeviceProgress(ulong logicalDeviceId)
        {
            double result = 0;
            lock (m_logicalDeviceStatusLocker)
            {
                if (m_logicalDeviceStatus.TryGetValue(logicalDeviceId, out var logicalDeviceStatus))
                {
                    result = logicalDeviceStatus.Progress;
                }
            }
            return result;
        }

        #endregion Access methods

        #region State methods

        /// <summary>
        /// Registering an id that is already known keeps its existing entry. For each physical
        /// device, a first sighting seeds the last-seen status with Idle. A device whose id is
        /// already tracked instead has its connection status pushed into this logical device's
        /// entry through SetOverallStatus, with Idle as the component status; there, Idle never
        /// overwrites Wait, Uploading, Finished or Failed.
        /// </summary>
        public void AddLogicalDevice(LogicalDevice logicalDevice)
        {
            if (null == logicalDevice)
            {
                throw new ArgumentNullException(nameof(logicalDevice));
            }

            lock (m_logicalDeviceStatusLocker)
            {
                if (!m_logicalDeviceStatus.ContainsKey(logicalDevice.LogicalDeviceId))
                {
                    m_logicalDeviceStatus.Add(logicalDevice.LogicalDeviceId, new LogicalDeviceStatus(logicalDevice));
                }

                // Nested inside the logical lock, matching the lock order used everywhere in this
                // class.
                lock (m_physicalDeviceStatusLocker)
                {
                    foreach (var device in logicalDevice.PhysicalDevices.Values)
                    {
                        if (!m_physicalDeviceStatus.ContainsKey(device.PhysicalDeviceId))
                        {
                            m_physicalDeviceStatus.Add(device.PhysicalDeviceId, FirmwareUploadStatus.Idle);
                        }
                        else
                        {
                            m_logicalDeviceStatus[logicalDevice.LogicalDeviceId].SetOverallStatus(device.PhysicalDeviceId, device.DeviceConnectionStatus, FirmwareUploadStatus.Idle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops the last-seen status of every physical device listed in the entry, then the entry
        /// itself; an unknown id changes nothing. Progress still queued for this id is discarded by
        /// the generator when it finds no entry.
        /// </summary>
        public void RemoveLogicalDevice(ulong logicalDeviceId)
        {
            lock (m_logicalDeviceStatusLocker)
            {
                if (m_logicalDeviceStatus.TryGetValue(logicalDeviceId, out var deviceStatus))
                {
                    lock (m_physicalDeviceStatusLocker)
                    {
                        foreach (var physicalDeviceId in deviceStatus.ComponentStatus.Keys)
                        {
                            m_physicalDeviceStatus.Remove(physicalDeviceId);
                        }
                    }
                    m_logicalDeviceStatus.Remove(logicalDeviceId);
                }
            }
        }

        /// <summary>
        /// Applied immediately under the lock, so the nested entry recalculates physical and
        /// logical status right away. The change flag it sets is what the next tick turns into
        /// events. Reports for unknown logical ids are dropped.
        /// </summary>
        public void SetComponentStatus(ulong logicalDeviceId, ulong physicalDeviceId, OmneoComponent component, FirmwareUploadStatus status)
        {
            lock (m_logicalDeviceStatusLocker)
            {
                if (m_logicalDeviceStatus.TryGetValue(logicalDeviceId, out var logicalDeviceStatus))
                {
                    logicalDeviceStatus.SetComponentStatus(physicalDeviceId, component, status);
                }
            }
        }

        /// <summary>
        /// Only queues the report, taking just the queue lock and not the logical device lock. The
        /// generator applies reports in arrival order on its next tick, so for one component the
        /// last value queued wins.
        /// </summary>
        public void SetComponentProgress(ulong logicalDeviceId, ulong physicalDeviceId, OmneoComponent component, double progress)
        {
            lock (m_componentProgressQueue)
            {
                m_componentProgressQueue.Enqueue(new ComponentProgress(logicalDeviceId, physicalDeviceId, component, progress));
            }
        }

        /// <summary>
        /// Value from the last completed tick, not a live count; it stays 0 until a tick has
        /// counted an uploading device.
        /// </summary>
        public int DevicesUploading => m_devicesUploading;

        /// <summary>
        /// True while the aggregated status is Wait or Uploading, so a device whose components are
        /// all waiting already counts as busy.
        /// </summary>
        public bool IsLogicalDeviceBusyUploading(ulong logicalDeviceId)
        {
            bool bResult = false;

            lock (m_logicalDeviceStatusLocker)
            {
                if (m_logicalDeviceStatus.TryGetValue(logicalDeviceId, out var logicalDeviceStatus))
                {
                    if (IsStateUploading(logicalDeviceStatus.Status))
                    {
                        bResult = true;
                    }
                }
            }

            return bResult;
        }

        #endregion State methods

        #region Internals

        /// <summary>
        /// Runs until Teardown clears the flag. Each tick applies queued progress, then handles
        /// each logical device on its own, so every event raised carries the changes of one logical
        /// device. Finally it compares the uploading count with the previous tick's.
        /// </summary>
        private void EventGenerator()
        {
            m_bEventGeneratorRunning = true;

            while (m_bEventGeneratorRunning)
            {
                try
                {
                    // Counts logical devices, not physical ones, that are uploading in this tick.
                    int devicesUploading = 0;

                    lock (m_componentProgressQueue)
                    {
                        // The queue lock is held for the whole drain, so SetComponentProgress
                        // callers block until it ends; the logical lock is taken per report.
                        while (m_componentProgressQueue.Count > 0)
                        {
                            lock (m_logicalDeviceStatusLocker)
                            {
                                var componentProgress = m_componentProgressQueue.Dequeue();
                                if (m_logicalDeviceStatus.TryGetValue(componentProgress.LogicalDeviceId, out var logicalDeviceStatus))
                                {
                                    logicalDeviceStatus.SetComponentProgress(componentProgress.PhysicalDeviceId, componentProgress.Component, componentProgress.Progress);
                                }
                            }
                        }
                    }

                    List<ulong> logicalDevices;
                    lock (m_logicalDeviceStatusLocker)
                    {
                        // A snapshot of ids, so other threads can add or remove devices while the
                        // loop below runs without the lock. Each id is looked up again under the
                        // lock before use.
                        logicalDevices = new List<ulong>(m_logicalDeviceStatus.Keys);
                    }

                    foreach (ulong logicalDeviceId in logicalDevices)
                    {
                        // Fresh per logical device, so each event argument holds only this
                        // device's data. The logical-level dictionaries get one key, and the
                        // component ones are keyed by physical device id.
                        Dictionary<ulong, FirmwareUploadStatus> modifiedLogicalDeviceStatus = new Dictionary<ulong, FirmwareUploadStatus>();
                        Dictionary<ulong, FirmwareUploadConnectionStatus> modifiedLogicalDeviceConnectionStatus = new Dictionary<ulong, FirmwareUploadConnectionStatus>();
                        Dictionary<ulong, double> modifiedLogicalDeviceProgress = new Dictionary<ulong, double>();
                        Dictionary<ulong, Dictionary<OmneoComponent, FirmwareUploadStatus>> modifiedLogicalDeviceComponentStatus = new Dictionary<ulong, Dictionary<OmneoComponent, FirmwareUploadStatus>>();
                        Dictionary<ulong, Dictionary<OmneoComponent, double>> modifiedLogicalDeviceComponentProgress = new Dictionary<ulong, Dictionary<OmneoComponent, double>>();

                        // The device may have been removed since the snapshot was taken.
                        bool validLogicalDevice = true;
                        lock (m_logicalDeviceStatusLocker)
                        {
                            if (!m_logicalDeviceStatus.ContainsKey(logicalDeviceId))
                            {
                                validLogicalDevice = false;
                            }
                        }

                        if (validLogicalDevice)
                        {
                            bool bStatusChanged = false;
                            bool bConnectionStatusChanged = false;
                            bool bUploadUnseen = false;
                            FirmwareUploadStatus logicalDeviceStatus = FirmwareUploadStatus.Idle;
                            FirmwareUploadConnectionStatus logicalDeviceConnectionStatus = FirmwareUploadConnectionStatus.Connected;

                            List<ulong> physicalDeviceIds = null;
                            lock (m_logicalDeviceStatusLocker)
                            {
                                // A removal between the earlier check and here leaves the
                                // defaults: both flags stay false, so no status events are raised
                                // for this device this tick.
                                if (m_logicalDeviceStatus.TryGetValue(logicalDeviceId, out var logicalDeviceEntry))
                                {
                                    // A logical device counts once here, however many of its
                                    // physical devices are active.
                                    if (IsStateUploading(logicalDeviceEntry.Status))
                                    {
                                        devicesUploading++;
                                    }

                                    // Flags are read and cleared inside the same lock. A change
                                    // made by another thread therefore either shows up now or
                                    // keeps its flag for the next tick; none is lost in between.
                                    bStatusChanged = logicalDeviceEntry.StatusChanged;
                                    bConnectionStatusChanged = logicalDeviceEntry.ConnectionStatusChanged;

                                    logicalDeviceStatus = logicalDeviceEntry.Status;
                                    logicalDeviceConnectionStatus = logicalDeviceEntry.ConnectionStatus;

                                    // Copied so that the per-physical-device loop below does not
                                    // enumerate the live dictionary outside the lock.
                                    physicalDeviceIds = new List<ulong>(logicalDeviceEntry.ComponentStatus.Keys);

                                    if (bStatusChanged)
                                    {
                                        logicalDeviceEntry.ResetStatusChanged();
                                    }
                                    if (bConnectionStatusChanged)
                                    {
                                        logicalDeviceEntry.ResetConnectionStatusChanged();
                                    }
                                }
                            }

                            // Start and finish detection and the component status snapshot run
                            // only when the status or connection flag was set; progress-only
                            // changes skip them.
                            if (bStatusChanged || bConnectionStatusChanged)
                            {
                                if (bStatusChanged)
                                {
                                    modifiedLogicalDeviceStatus.Add(logicalDeviceId, logicalDeviceStatus);
                                }
                                if (bConnectionStatusChanged)
                                {
                                    modifiedLogicalDeviceConnectionStatus.Add(logicalDeviceId, logicalDeviceConnectionStatus);
                                }

                                foreach (ulong physicalDeviceId in physicalDeviceIds)
                                {
                                    if (!modifiedLogicalDeviceComponentStatus.ContainsKey(physicalDeviceId))
                                    {
                                        Dictionary<OmneoComponent, FirmwareUploadStatus> initialComponentStatus = new Dictionary<OmneoComponent, FirmwareUploadStatus>();
                                        modifiedLogicalDeviceComponentStatus.Add(physicalDeviceId, initialComponentStatus);
                                    }

                                    bool bUploadStarted = false;
                                    bool bUploadFinished = false;

                                    lock (m_logicalDeviceStatusLocker)
                                    {
                                        lock (m_physicalDeviceStatusLocker)
                                        {
                                            // Both the last-seen status and the entry must still
                                            // exist. A physical id whose last-seen entry was
                                            // removed yields no start or finish event.
                                            if (m_physicalDeviceStatus.TryGetValue(physicalDeviceId, out var prevStatus) &&
                                                m_logicalDeviceStatus.TryGetValue(logicalDeviceId, out var logicalDeviceEntry))
                                            {
                                                // This is the status derived by the entry's last
                                                // Calculate, not a raw component value.
                                                var currStatus = logicalDeviceEntry.GetPhysicalDeviceStatus(physicalDeviceId);

                                                if (prevStatus != currStatus)
                                                {
                                                    // Example: last seen Idle and now Wait gives a start
                                                    // event; last seen Uploading and now Finished gives
                                                    // a finish event. Wait to Uploading gives neither,
                                                    // since both count as uploading.
                                                    if (IsStateUploading(currStatus) && !IsStateUploading(prevStatus))
                                                    {
                                                        bUploadStarted = true;
                                                    }
                                                    else if (!IsStateUploading(currStatus) && IsStateUploading(prevStatus))
                                                    {
                                                        bUploadFinished = true;
                                                    }
                                                    // Wait can reach Finished or Failed within one tick. Such
                                                    // an upload started and ended since the last tick, and its
                                                    // logical device counts once as uploading in this tick.
                                                    else if (currStatus == FirmwareUploadStatus.Finished || currStatus == FirmwareUploadStatus.Failed)
                                                    {
                                                        bUploadStarted = bUploadFinished = true;
                                                        // bUploadUnseen keeps later physical devices of the
                                                        // same logical device from adding to the count
                                                        // again. The check on logicalDeviceStatus avoids
                                                        // adding to a count already made above. Any
                                                        // non-uploading last-seen state that differs, such
                                                        // as Finished followed by Failed, also takes this
                                                        // branch.
                                                        if (!bUploadUnseen && !IsStateUploading(logicalDeviceStatus))
                                                        {
                                                            devicesUploading++;
                                                        }
                                                        bUploadUnseen = true;
                                                    }

                                                    // Updated only on a difference, so the next tick
                                                    // compares against the state just reported.
                                                    m_physicalDeviceStatus[physicalDeviceId] = currStatus;
                                                }
                                            }
                                        }
                                    }

                                    // Raised after both locks are released, so other threads are
                                    // not kept waiting on those locks while handlers run.
                                    if (bUploadStarted)
                                    {
                                        PhysicalDeviceUploadStart?.Invoke(this, new PhysicalDeviceIdEventArgs(physicalDeviceId));
                                    }
                                    if (bUploadFinished)
                                    {
                                        PhysicalDeviceUploadFinished?.Invoke(this, new PhysicalDeviceIdEventArgs(physicalDeviceId));
                                    }

                                    lock (m_logicalDeviceStatusLocker)
                                    {
                                        if (m_logicalDeviceStatus.TryGetValue(logicalDeviceId, out var logicalDeviceEntry))
                                        {
                                            // Copies every component status of this physical
                                            // device, not only the changed ones, so the event
                                            // carries the device's full current picture.
                                            foreach (var component in logicalDeviceEntry.ComponentStatus[physicalDeviceId].Keys)
                                            {
                                                if (!modifiedLogicalDeviceComponentStatus[physicalDeviceId].ContainsKey(component))
                                                {
                                                    modifiedLogicalDeviceComponentStatus[physicalDeviceId].Add(component, logicalDeviceEntry.ComponentStatus[physicalDeviceId][component]);
                                                }
                                                else
                                                {
                                                    modifiedLogicalDeviceComponentStatus[physicalDeviceId][component] = logicalDeviceEntry.ComponentStatus[physicalDeviceId][component];
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Progress is handled apart from status. ProgressChanged is set only
                            // by SetComponentProgress. When it is set, the logical progress and
                            // every component's progress are copied and the flag is cleared.
                            lock (m_logicalDeviceStatusLocker)
                            {
                                if (m_logicalDeviceStatus.TryGetValue(logicalDeviceId, out var logicalDeviceEntry) &&
                                    logicalDeviceEntry.ProgressChanged)
                                {
                                    logicalDeviceEntry.ResetProgressChanged();

                                    modifiedLogicalDeviceProgress.Add(logicalDeviceId, logicalDeviceEntry.Progress);

                                    // Keys are copied into lists before enumerating, giving a
                                    // snapshot of the live dictionaries.
                                    foreach (var physicalDeviceId in new List<ulong>(logicalDeviceEntry.ComponentStatus.Keys))
                                    {
                                        if (!modifiedLogicalDeviceComponentProgress.TryGetValue(physicalDeviceId, out var progressByComponent))
                                        {
                                            progressByComponent = new Dictionary<OmneoComponent, double>();
                                            modifiedLogicalDeviceComponentProgress.Add(physicalDeviceId, progressByComponent);
                                        }

                                        foreach (var sourceComponent in new List<OmneoComponent>(logicalDeviceEntry.ComponentProgress[physicalDeviceId].Keys))
                                        {
                                            if (!progressByComponent.ContainsKey(sourceComponent))
                                            {
                                                modifiedLogicalDeviceComponentProgress[physicalDeviceId].Add(sourceComponent, logicalDeviceEntry.ComponentProgress[physicalDeviceId][sourceComponent]);
                                            }
                                            else
                                            {
                                                modifiedLogicalDeviceComponentProgress[physicalDeviceId][sourceComponent] = logicalDeviceEntry.ComponentProgress[physicalDeviceId][sourceComponent];
                                            }
                                        }
                                    }
                                }
                            }

                            // Events are raised in a fixed order: status, connection, logical
                            // progress, component status, component progress. Each is raised only
                            // when its dictionary has an entry.
                            if (modifiedLogicalDeviceStatus.Keys.Count > 0)
                            {
                                LogicalDeviceUploadStatus?.Invoke(this, new GUILogicalDeviceStatusEventArgs(modifiedLogicalDeviceStatus));
                            }

                            if (modifiedLogicalDeviceConnectionStatus.Keys.Count > 0)
                            {
                                LogicalDeviceConnectionStatus?.Invoke(this, new GUILogicalDeviceConnectionStatusEventArgs(modifiedLogicalDeviceConnectionStatus));
                            }

                            if (modifiedLogicalDeviceProgress.Keys.Count > 0)
                            {
                                LogicalDeviceUploadProgress?.Invoke(this, new GUILogicalDeviceProgressEventArgs(modifiedLogicalDeviceProgress));
                            }

                            if (modifiedLogicalDeviceComponentStatus.Keys.Count > 0)
                            {
                                ComponentUploadStatus?.Invoke(this, new GUIComponentStatusEventArgs(modifiedLogicalDeviceComponentStatus));
                            }

                            if (modifiedLogicalDeviceComponentProgress.Keys.Count > 0)
                            {
                                ComponentUploadProgress?.Invoke(this, new GUIComponentProgressEventArgs(modifiedLogicalDeviceComponentProgress));
                            }
                        }
                    }

                    // Fires only on a crossing: 0 to 2 raises true, 2 to 1 raises nothing, and 1
                    // to 0 raises false.
                    if (m_devicesUploading == 0 && devicesUploading > 0 ||
                        devicesUploading == 0 && m_devicesUploading > 0)
                    {
                        UploadInProgress?.Invoke(this, new BooleanEventArgs(devicesUploading > 0));
                    }
                    // Stored every tick, even without an event, so the next comparison uses this
                    // tick's count.
                    m_devicesUploading = devicesUploading;
                }
                catch (InvalidOperationException exception)
                {
                    // Logged, and the loop goes on with the next tick, leaving m_devicesUploading
                    // at its previous value. Other exception types are not caught here and end the
                    // thread.
                    OcfHostInterface.LogError("Exception in generating GUI events {0} {1} {2} {3}",
                        exception.Message, exception.StackTrace, exception.Source, exception.InnerException);
                }
                // Sleeps a full interval after each tick, so ticks are at least one second apart,
                // and Teardown's join can wait that long.
                Thread.Sleep(EVENT_GENERATOR_INTERVAL);
            }
        }

        /// <summary>
        /// Wait counts as uploading as well as Uploading, both for busy checks and for start and
        /// finish detection.
        /// </summary>
        private static bool IsStateUploading(FirmwareUploadStatus status)
        {
            return status == FirmwareUploadStatus.Uploading || status == FirmwareUploadStatus.Wait;
        }

        #endregion Internals

        #region Nested types

        /// <summary>
        /// Holds one logical device's component statuses, progress and connection statuses per
        /// physical device. In Calculate, it derives each physical device's status and the logical
        /// status, progress and connection status. It also keeps three change flags that the
        /// generator reads and clears. Its dictionaries are exposed live, not copied.
        /// </summary>
        private sealed class LogicalDeviceStatus
        {
            private FirmwareUploadStatus m_logicalDeviceStatus;
            private FirmwareUploadConnectionStatus m_logicalDeviceConnectionStatus;
            private double m_logicalDeviceProgress;

            /// <summary>
            /// Per physical device status derived by Calculate; the outer class's dictionary of the
            /// same name holds what was last reported instead.
            /// </summary>
            private readonly Dictionary<ulong, FirmwareUploadStatus> m_physicalDeviceStatus;
            private readonly object m_physicalDeviceStatusLocker;
            /// <summary>
            /// Connection status per physical device, as given to the constructor or last passed to
            /// SetOverallStatus.
            /// </summary>
            private readonly Dictionary<ulong, FirmwareUploadConnectionStatus> m_deviceConnectionStatus;
            private readonly object m_deviceConnectionStatusLocker;
            /// <summary>
            /// Status of each component, keyed by physical device id and then by component. These
            /// keys are fixed at construction; only values change.
            /// </summary>
            private readonly Dictionary<ulong, Dictionary<OmneoComponent, FirmwareUploadStatus>> m_componentStatus;
            private readonly object m_componentStatusLocker;
            /// <summary>
            /// Progress per component, with the same keys as the status dictionary.
            /// </summary>
            private readonly Dictionary<ulong, Dictionary<OmneoComponent, double>> m_componentProgress;
            private readonly object m_componentProgressLocker;

            /// <summary>
            /// Set when a change is applied and cleared only by the generator through the Reset
            /// methods.
            /// </summary>
            private bool m_bStatusChanged;
            private bool m_bConnectionStatusChanged;
            private bool m_bProgressChanged;


            public FirmwareUploadStatus Status => m_logicalDeviceStatus;

            public FirmwareUploadConnectionStatus ConnectionStatus => m_logicalDeviceConnectionStatus;

            public double Progress => m_logicalDeviceProgress;

            /// <summary>
            /// Returns the live dictionary; callers in this class read it while holding the outer
            /// logical device lock.
            /// </summary>
            public Dictionary<ulong, Dictionary<OmneoComponent, FirmwareUploadStatus>> ComponentStatus => m_componentStatus;

            public Dictionary<ulong, Dictionary<OmneoComponent, double>> ComponentProgress => m_componentProgress;

            public bool StatusChanged => m_bStatusChanged;

            public bool ConnectionStatusChanged => m_bConnectionStatusChanged;
            public bool ProgressChanged => m_bProgressChanged;

            #region Construction

            /// <summary>
            /// Builds the dictionaries from the physical devices' version lists. All flags start
            /// false and Calculate is not run, so a new entry raises no events until its first
            /// change.
            /// </summary>
            public LogicalDeviceStatus(LogicalDevice logicalDevice)
            {
                m_physicalDeviceStatusLocker = new object();
                m_deviceConnectionStatusLocker = new object();
                m_componentStatusLocker = new object();
                m_componentProgressLocker = new object();

                m_physicalDeviceStatus = new Dictionary<ulong, FirmwareUploadStatus>();
                m_deviceConnectionStatus = new Dictionary<ulong, FirmwareUploadConnectionStatus>();
                m_componentStatus = new Dictionary<ulong, Dictionary<OmneoComponent, FirmwareUploadStatus>>();
                m_componentProgress = new Dictionary<ulong, Dictionary<OmneoComponent, double>>();

                // A partially discovered device starts as PartiallyConnected. Each disconnected
                // physical device then forces Lost. MarkedForDeletion applies
                // only when Lost is not already set.
                m_logicalDeviceConnectionStatus = logicalDevice.IsPartiallyDiscovered ? FirmwareUploadConnectionStatus.PartiallyConnected : FirmwareUploadConnectionStatus.Connected;

                foreach (var physicalDevice in logicalDevice.PhysicalDevices.Values)
                {
                    var statuses = new Dictionary<OmneoComponent, FirmwareUploadStatus>();
                    var statusesProgress = new Dictionary<OmneoComponent, double>();

                    // A physical device without versions still gets entries, with no components.
                    // Calculate then treats it as Idle, since zero of zero components are idle.
                    if (physicalDevice.Versions != null)
                    {
                        foreach (var componentVersion in physicalDevice.Versions)
                        {
                            // A component listed more than once is added once, with Idle status
                            // and 0 progress.
                            if (!statuses.ContainsKey((OmneoComponent)componentVersion.Component))
                            {
                                statuses.Add((OmneoComponent)componentVersion.Component, FirmwareUploadStatus.Idle);
                                statusesProgress.Add((OmneoComponent)componentVersion.Component, 0);
                            }
                        }
                    }
                    lock (m_physicalDeviceStatusLocker)
                    {
                        m_physicalDeviceStatus.Add(physicalDevice.PhysicalDeviceId, FirmwareUploadStatus.Idle);
                    }

                    lock (m_deviceConnectionStatusLocker)
                    {
                        m_deviceConnectionStatus.Add(physicalDevice.PhysicalDeviceId, physicalDevice.DeviceConnectionStatus);
                    }

                    lock (m_componentStatusLocker)
                    {
                        m_componentStatus.Add(physicalDevice.PhysicalDeviceId, statuses);
                    }

                    lock (m_componentProgressLocker)
                    {
                        m_componentProgress.Add(physicalDevice.PhysicalDeviceId, statusesProgress);
                    }

                    if (FirmwareUploadConnectionStatus.Lost == physicalDevice.DeviceConnectionStatus)
                    {
                        m_logicalDeviceConnectionStatus = FirmwareUploadConnectionStatus.Lost;
                    }
                    else if (FirmwareUploadConnectionStatus.MarkedForDeletion == physicalDevice.DeviceConnectionStatus &&
                        FirmwareUploadConnectionStatus.Lost != m_logicalDeviceConnectionStatus)
                    {
                        m_logicalDeviceConnectionStatus = FirmwareUploadConnectionStatus.MarkedForDeletion;
                    }
                }

                m_logicalDeviceStatus = FirmwareUploadStatus.Idle;
            }

            #endregion Construction

            #region State methods

            public void ResetStatusChanged()
            {
                m_bStatusChanged = false;
            }

            public void ResetConnectionStatusChanged()
            {
                m_bConnectionStatusChanged = false;
            }

            public void ResetProgressChanged()
            {
                m_bProgressChanged = false;
            }

            /// <summary>
            /// Applies one status to every component of a physical device and records its
            /// connection status. Idle is not written over Finished, Failed, Wait or Uploading, so
            /// an upload already running or finished keeps its status. Other statuses replace any
            /// different value.
            /// </summary>
            public void SetOverallStatus(ulong physicalDeviceId, FirmwareUploadConnectionStatus connectionStatus, FirmwareUploadStatus status)
            {
                lock (m_componentStatusLocker)
                {
                    if (m_componentStatus.TryGetValue(physicalDeviceId, out var components))
                    {
                        var componentKeys = components.Keys;
                        // Keys are copied because the loop writes values into the same dictionary.
                        var componentIds = new List<OmneoComponent>(componentKeys.Count);
                        componentIds.AddRange(componentKeys);

                        foreach (var writeComponent in componentIds)
                        {
                            // Miu, Scx and Mpx map onto IceBundle when the device has one, so
                            // several components can target the same entry.
                            var ocpComponent = GetActualComponent(writeComponent, physicalDeviceId);

                            if (components.TryGetValue(ocpComponent, out var currStatus))
                            {
                                if (currStatus != status)
                                {
                                    if ((currStatus != FirmwareUploadStatus.Finished && currStatus != FirmwareUploadStatus.Failed) || status != FirmwareUploadStatus.Idle)
                                    {
                                        if ((currStatus != FirmwareUploadStatus.Wait && currStatus != FirmwareUploadStatus.Uploading) || status != FirmwareUploadStatus.Idle)
                                        {
                                            m_componentStatus[physicalDeviceId][ocpComponent] = status;
                                            m_bStatusChanged = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                lock (m_deviceConnectionStatusLocker)
                {
                    if (m_deviceConnectionStatus.TryGetValue(physicalDeviceId, out var prevConnectionStatus))
                    {
                        // A changed connection status first resets the logical one to Connected.
                        // Calculate then raises it to the highest enum value among the physical
                        // devices, so the logical value can drop back after a physical device
                        // recovers.
                        if (connectionStatus != prevConnectionStatus)
                        {
                            m_logicalDeviceConnectionStatus = FirmwareUploadConnectionStatus.Connected;
                            m_deviceConnectionStatus[physicalDeviceId] = connectionStatus;
                            m_bConnectionStatusChanged = true;
                        }
                    }
                }

                // Also runs when a flag was left set by an earlier change that the generator has
                // not consumed yet.
                if (m_bStatusChanged || m_bConnectionStatusChanged)
                {
                    Calculate();
                }
            }

            /// <summary>
            /// Sets one component's status and recalculates. A Finished or Failed result is kept
            /// when Idle arrives, but unlike SetOverallStatus, Idle does replace Wait or Uploading.
            /// Unknown physical ids or components are ignored.
            /// </summary>
            public void SetComponentStatus(ulong physicalDeviceId, OmneoComponent component, FirmwareUploadStatus status)
            {
                lock (m_componentStatusLocker)
                {
                    if (m_componentStatus.TryGetValue(physicalDeviceId, out var components))
                    {
                        var ocpComponent = GetActualComponent(component, physicalDeviceId);

                        if (components.TryGetValue(ocpComponent, out var currStatus))
                        {
                            if (currStatus != status)
                            {
                                if (currStatus == FirmwareUploadStatus.Finished || currStatus == FirmwareUploadStatus.Failed)
                                {
                                    if (status == FirmwareUploadStatus.Idle)
                                    {
                                        return;
                                    }
                                }

                                m_componentStatus[physicalDeviceId][ocpComponent] = status;

                                Calculate();

                                m_bStatusChanged = true;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Lock order here is progress then status, matching Calculate, which this calls;
            /// GetActualComponent reads the status dictionary. A report equal to the stored value
            /// changes nothing and sets no flag.
            /// </summary>
            public void SetComponentProgress(ulong physicalDeviceId, OmneoComponent component, double progress)
            {
                lock (m_componentProgressLocker)
                {
                    if (m_componentProgress.TryGetValue(physicalDeviceId, out var progressComponents))
                    {
                        lock (m_componentStatusLocker)
                        {
                            var ocpComponent = GetActualComponent(component, physicalDeviceId);

                            if (progressComponents.TryGetValue(ocpComponent, out var prevProgress))
                            {
                                if (prevProgress != progress)
                                {
                                    m_componentProgress[physicalDeviceId][ocpComponent] = progress;

                                    Calculate();

                                    m_bProgressChanged = true;
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the status derived by the last Calculate. Before any Calculate, and for
            /// unknown ids, the result is Idle.
            /// </summary>
            public FirmwareUploadStatus GetPhysicalDeviceStatus(ulong physicalDeviceId)
            {
                var status = FirmwareUploadStatus.Idle;

                lock (m_physicalDeviceStatusLocker)
                {
                    if (m_physicalDeviceStatus != null)
                    {
                        if (!m_physicalDeviceStatus.TryGetValue(physicalDeviceId, out status))
                        {
                            status = FirmwareUploadStatus.Idle;
                        }
                    }
                }

                return status;
            }

            #endregion State methods

            #region Private methods

            /// <summary>
            /// Recounts every component across all physical devices on each call, writing each
            /// physical device's status, the logical status and the logical progress. It then
            /// raises the logical connection status to the highest value among the physical devices
            /// and never lowers it.
            /// </summary>
            private void Calculate()
            {
                lock (m_componentProgressLocker)
                {
                    lock (m_componentStatusLocker)
                    {
                        int idleCount = 0;
                        int waitingCount = 0;
                        int activeCount = 0;
                        int finishedCount = 0;
                        int failedCount = 0;
                        int total = 0;
                        int totalUploading = 0;
                        double progess = 0;

                        foreach (var physicalDeviceId in m_componentStatus.Keys)
                        {
                            var physicalDeviceIdleCount = 0;
                            var physicalDeviceWaitingCount = 0;
                            var physicalDeviceActiveCount = 0;
                            var physicalDeviceFinishedCount = 0;
                            var physicalDeviceFailedCount = 0;
                            var physicalDeviceTotal = 0;


                            foreach (OmneoComponent component in m_componentStatus[physicalDeviceId].Keys)
                            {
                                var status = m_componentStatus[physicalDeviceId][component];
                                switch (status)
                                {
                                    case FirmwareUploadStatus.Idle:
                                        idleCount++;
                                        physicalDeviceIdleCount++;
                                        break;
                                    case FirmwareUploadStatus.Wait:
                                        waitingCount++;
                                        physicalDeviceWaitingCount++;
                                        break;
                                    case FirmwareUploadStatus.Uploading:
                                        activeCount++;
                                        physicalDeviceActiveCount++;
                                        break;
                                    case FirmwareUploadStatus.Finished:
                                        finishedCount++;
                                        physicalDeviceFinishedCount++;
                                        break;
                                    case FirmwareUploadStatus.Failed:
                                        failedCount++;
                                        physicalDeviceFailedCount++;
                                        break;
                                }

                                total++;
                                physicalDeviceTotal++;

                                // Progress is averaged over components that are not Idle, with
                                // Finished and Failed included, so completed components keep
                                // weighing on the average.
                                if (FirmwareUploadStatus.Idle != status)
                                {
                                    totalUploading++;

                                    progess += m_componentProgress[physicalDeviceId][component];
                                }
                            }

                            lock (m_physicalDeviceStatusLocker)
                            {
                                m_physicalDeviceStatus[physicalDeviceId] = CalculateTotalStatus(physicalDeviceIdleCount, physicalDeviceWaitingCount, physicalDeviceActiveCount, physicalDeviceFinishedCount, physicalDeviceFailedCount, physicalDeviceTotal);
                            }
                        }

                        m_logicalDeviceStatus = CalculateTotalStatus(idleCount, waitingCount, activeCount, finishedCount, failedCount, total);

                        if (totalUploading != 0)
                        {
                            // Moves up only by whole steps, and the stored value is truncated to a
                            // whole number. Stored 42 with average 42.7 stays 42, and average 43.2
                            // becomes 43. Any drop, such as to 41.9, becomes 41 at once.
                            if (progess / totalUploading >= m_logicalDeviceProgress + 1 ||
                                progess / totalUploading < m_logicalDeviceProgress)
                            {
                                m_logicalDeviceProgress = (int)(progess / totalUploading);
                            }
                        }
                        else
                        {
                            // With every component Idle, the logical progress resets to 0.
                            m_logicalDeviceProgress = 0;
                        }
                    }
                }

                lock (m_deviceConnectionStatusLocker)
                {
                    foreach (FirmwareUploadConnectionStatus physicalDeviceConnectionStatus in m_deviceConnectionStatus.Values)
                    {
                        // Only raises the value. After construction, SetOverallStatus is the one
                        // place that lowers it, by resetting to Connected first.
                        if (physicalDeviceConnectionStatus > m_logicalDeviceConnectionStatus)
                        {
                            m_logicalDeviceConnectionStatus = physicalDeviceConnectionStatus;
                        }
                    }
                }
            }

            /// <summary>
            /// Rules are tried in order. With three components, Finished, Wait, Idle gives
            /// Uploading because a result exists while another component waits. Finished, Idle,
            /// Idle gives Finished, and Finished, Failed, Idle gives Failed. Zero components count
            /// as Idle.
            /// </summary>
            private static FirmwareUploadStatus CalculateTotalStatus(int genericDeviceIdleCount, int genericDeviceWaitingCount, int genericDeviceActiveCount, int genericDeviceFinishedCount, int genericDeviceFailedCount, int genericDeviceTotalComponents)
            {
                FirmwareUploadStatus status;

                if (genericDeviceIdleCount == genericDeviceTotalComponents)
                {
                    status = FirmwareUploadStatus.Idle;
                }
                else if (genericDeviceWaitingCount + genericDeviceIdleCount == genericDeviceTotalComponents)
                {
                    status = FirmwareUploadStatus.Wait;
                }
                else if (genericDeviceActiveCount > 0 || (genericDeviceFinishedCount + genericDeviceFailedCount > 0 && genericDeviceWaitingCount > 0))
                {
                    status = FirmwareUploadStatus.Uploading;
                }
                else if (genericDeviceFinishedCount + genericDeviceIdleCount == genericDeviceTotalComponents)
                {
                    status = FirmwareUploadStatus.Finished;
                }
                else
                {
                    status = FirmwareUploadStatus.Failed;
                }
                return status;
            }

            /// <summary>
            /// Needs physicalDeviceId to be present in m_componentStatus, since the indexer throws
            /// otherwise; every caller checks that first. Only the presence of an IceBundle entry
            /// matters, not its status.
            /// </summary>
            private OmneoComponent GetActualComponent(OmneoComponent component, ulong physicalDeviceId)
            {
                var ocpComponent = component;
                if (OmneoComponent.Miu == component || OmneoComponent.Scx == component || OmneoComponent.Mpx == component)
                {
                    if (m_componentStatus[physicalDeviceId].TryGetValue(OmneoComponent.IceBundle, out FirmwareUploadStatus bundleStatus))
                    {
                        ocpComponent = OmneoComponent.IceBundle;
                    }
                }
                return ocpComponent;
            }

            #endregion Private methods
        }

        /// <summary>
        /// Immutable record of one queued progress report, carried from SetComponentProgress to the
        /// generator thread.
        /// </summary>
        internal sealed class ComponentProgress
        {
            private readonly ulong m_logicalDeviceId;
            private readonly ulong m_physicalDeviceId;
            private readonly OmneoComponent m_ocpComponent;
            private readonly double m_progress;

            public ulong LogicalDeviceId => m_logicalDeviceId;

            public ulong PhysicalDeviceId => m_physicalDeviceId;

            public OmneoComponent Component => m_ocpComponent;

            public double Progress => m_progress;

            public ComponentProgress(ulong logicalDeviceId, ulong physicalDeviceId, OmneoComponent component, double progress)
            {
                m_logicalDeviceId = logicalDeviceId;
                m_physicalDeviceId = physicalDeviceId;
                m_ocpComponent = component;
                m_progress = progress;
            }
        }

        #endregion Nested types
    }

    #endregion GUI Events
}
