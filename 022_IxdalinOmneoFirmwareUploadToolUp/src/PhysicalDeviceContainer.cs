using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    public class PhysicalDeviceContainer : IDisposable
    {
        private readonly UInt64 m_logicalDeviceId;
        private LogicalDevice m_logicalDevice;
        
        private readonly string m_serialNumber;

        private readonly string m_modelName;

        private readonly UInt64 m_leadingModelId;

        private Timer m_expectedDeviceDiscoveryTimer;
        /// <summary>
        /// 300e3 ms = 300 s = five minutes.
        /// </summary>
        private const double s_expectedDiscoveryTimeIntervalInMilliseconds = 300e3; // i.e. five minutes

        private readonly Dictionary<UInt64, PhysicalDevice> m_physicalDevices;
        private readonly List<ulong> m_undiscoveredModelIds;
        private readonly List<ulong> m_expectedModelIds;

        private bool m_bComplete;
        private bool m_disposed;

        public event EventHandler<LogicalDeviceDiscoveryEventArgs> LogicalDeviceDiscoveredPartially;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="deviceId">The unique identifier</param>
        /// <param name="serialNumber">Can be null if not available</param>
        /// <param name="modelName"></param>
        /// <param name="modelIds">Child physical device ids, may be null.</param>
        /// <param name="leadingModelId"></param>
        public PhysicalDeviceContainer(UInt64 deviceId, string serialNumber, string modelName, UInt64[] modelIds, UInt64 leadingModelId)
        {
            m_logicalDeviceId = deviceId;
            m_physicalDevices = new Dictionary<UInt64, PhysicalDevice>();
            m_undiscoveredModelIds = new List<ulong>();

            m_serialNumber = serialNumber;
            m_modelName = modelName;
            m_leadingModelId = leadingModelId;

            if (modelIds != null)
            {
                foreach (var modelId in modelIds)
                {
                    m_undiscoveredModelIds.Add(modelId);
                }
            }

            m_expectedModelIds = new List<ulong>(m_undiscoveredModelIds);

            // The timer starts only for two or more expected units; with zero or one expected
            // model id no partial-discovery report is ever raised.
            if (m_undiscoveredModelIds.Count > 1)
            { 
                m_expectedDeviceDiscoveryTimer = new Timer(s_expectedDiscoveryTimeIntervalInMilliseconds);
                m_expectedDeviceDiscoveryTimer.Elapsed += OnExpectedDeviceDiscoveryTimerElapsed;
                m_expectedDeviceDiscoveryTimer.Start();
            }
        }

        public UInt64 LogicalDeviceId { get { return m_logicalDeviceId; } }

        public bool Complete { get { return m_bComplete; } }

        /// <summary>
        /// Add the (newly discovered) device.
        /// </summary>
        /// <param name="device"></param>
        /// <returns>True if all child devices have been discovered, otherwise false</returns>
        public bool AddDevice(PhysicalDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // Each expected model id is consumed by the first unit of that model; a second unit
            // with the same model id falls to the else branch and is stored without changing
            // completeness.
            if (m_undiscoveredModelIds.Contains(device.ModelId))
            {
                if (!m_physicalDevices.ContainsKey(device.PhysicalDeviceId))
                {
                    m_physicalDevices.Add(device.PhysicalDeviceId, device);

                    //ensure that the logical device is also updated (so that external observers still observe the change)
                    if (!LogicalDevice.PhysicalDevices.ContainsKey(device.PhysicalDeviceId))
                    {
                        LogicalDevice.PhysicalDevices.Add(device.PhysicalDeviceId, device);
                    }

                    // List.Remove drops one occurrence only, so a model id listed twice needs two
                    // distinct units before the device counts as complete.
                    m_undiscoveredModelIds.Remove(device.ModelId);
                }
            }
            else
            {
                // Units whose model is not (or no longer) expected are stored or replace an entry
                // by id, but are not copied into the logical device's collection.
                m_physicalDevices[device.PhysicalDeviceId] = device;
            }

            // Complete means no expected model ids remain; with no model ids given this is true on
            // the first added unit.
            m_bComplete = m_undiscoveredModelIds.Count == 0;

            if (m_expectedDeviceDiscoveryTimer != null && m_expectedDeviceDiscoveryTimer.Enabled)
            {
                if (m_bComplete)
                {
                    m_expectedDeviceDiscoveryTimer.Stop();
                }
            }

            // Reading LogicalDevice here creates it on first use, so AddDevice always leaves a
            // logical device behind.
            LogicalDevice.IsPartiallyDiscovered = !m_bComplete;

            return m_bComplete;
        }

        /// <summary>
        /// Removes the identified physical device.
        /// </summary>
        /// <param name="physicalDeviceId"></param>
        /// <returns>True is all child devices have been discovered, otherwise false</returns>
        public bool RemoveDevice(UInt64 physicalDeviceId)
        {
            PhysicalDevice device;

            if (m_physicalDevices.TryGetValue(physicalDeviceId, out device))
            {
                UInt64 modelId = device.ModelId;

                m_physicalDevices.Remove(physicalDeviceId);
                // The model id becomes expected again when too few units of it remain, but the timer is
                // not restarted, so no later partial-discovery event follows a removal after it has stopped.
                if (m_physicalDevices.Values.Count(d => d.ModelId == modelId) + m_undiscoveredModelIds.Count(id => id == modelId)
                    < m_expectedModelIds.Count(id => id == modelId))
                {
                    m_undiscoveredModelIds.Add(modelId);
                }
            }

            m_bComplete = m_undiscoveredModelIds.Count == 0;

            return m_bComplete;
        }

        public LogicalDevice LogicalDevice
        {
            get
            {
                if (m_logicalDevice == null)
                {
                    // The logical device is built once from the current state and receives the
                    // same dictionary instance, so later removals are seen through it too.
                    m_logicalDevice = new LogicalDevice(m_logicalDeviceId, m_serialNumber, m_modelName, m_leadingModelId,
                        m_physicalDevices, !m_bComplete);
                }

                return m_logicalDevice;
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion

        #region Overridable Class Methods

        protected virtual void Dispose(bool disposing)
        {
            /// if disposal has happened, return 
            if (m_disposed)
            {
                return;
            }

            /// If disposing equals true, dispose all managed
            /// and unmanaged resources. 
            if (disposing)
            {
                if (m_expectedDeviceDiscoveryTimer != null)
                {
                    if (m_expectedDeviceDiscoveryTimer.Enabled)
                    {
                        m_expectedDeviceDiscoveryTimer.Stop();
                    }

                    m_expectedDeviceDiscoveryTimer.Dispose();
                    m_expectedDeviceDiscoveryTimer = null;
                }

                // The flag is set only on explicit disposal, so the finalizer path does nothing.
                m_disposed = true;
            }
        }
        
        #endregion

        /// <summary>
        /// This destructor will run only if the Dispose 
        /// method does not get called. 
        /// It gives your base class the opportunity to 
        /// finalize. Do not provide destructors in types 
        /// derived from this class.
        /// </summary>
        ~PhysicalDeviceContainer()
        {
            /// Do not re-create Dispose clean-up code here. 
            /// Calling Dispose(false) is optimal in terms of 
            /// readability and maintainability.
            Dispose(false);
        }

        #region Private Methods

        /// <summary>
        /// Runs on a thread-pool thread from System.Timers.Timer, concurrently with AddDevice and
        /// RemoveDevice callers.
        /// </summary>
        private void OnExpectedDeviceDiscoveryTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (m_expectedDeviceDiscoveryTimer != null)
            {
                // Stopping makes the report fire once per timer run instead of every five minutes.
                m_expectedDeviceDiscoveryTimer.Stop();
            }

            // Without subscribers the logical device is not flagged here; AddDevice already sets
            // the flag from completeness on each add.
            if (LogicalDeviceDiscoveredPartially != null)
            {
                LogicalDevice.IsPartiallyDiscovered = true;
                LogicalDeviceDiscoveredPartially(this, new LogicalDeviceDiscoveryEventArgs(true, LogicalDevice));
            }
        }
        #endregion
    }
}
