using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;
using System.Threading;

using Ixdalin.Omneo.Helpers;
using Ixdalin.Omneo.Interfaces;
using Ixdalin.Omneo.FirmwareUploadTool.Upload;

namespace Ixdalin.Dalrenex.FirmwareUploadTool
{
	public class FirmwareUploaderConsole : BaseClass
	{
		#region Private Structures and Enums

		// The possible control events that can be encountered.
		private enum CtrlTypes
		{
			/// <summary>
			/// These values match the Windows console control event codes; 3 and 4 are not used.
			/// </summary>
			CTRL_C_EVENT = 0,
			CTRL_BREAK_EVENT,
			CTRL_CLOSE_EVENT,
			CTRL_LOGOFF_EVENT = 5,
			CTRL_SHUTDOWN_EVENT
		}

		#endregion

		#region Private Members

		/// <summary>
		/// The timeout used when waiting for all the nodes to be discovered
		/// </summary>
		private const Int32 WAITFORALLNODESTIMEOUT = 45000;

		/// <summary>
		/// The timeout used when waiting for the upload to start
		/// </summary>
		private const Int32 WAITFORUPLOADSTART = 30000;

		/// <summary>
		/// The used settings
		/// </summary>
		private readonly IFirmwareUploadToolSettings m_userSettings;

		private readonly IFirmwareUploadManager m_firmwareUploadManager;


		/// <summary>
		/// Gets the list of devices per CAP Firmware Image File
		/// </summary>
		private readonly IReadOnlyDictionary<string, List<string>> m_capFWToDevices;


		private readonly List<string> m_allDevices = new List<string>();

		private readonly Dictionary<UInt64, string> m_deviceList = new Dictionary<ulong, string>();

		private readonly Dictionary<UInt64, FirmwareUploadStatus> m_devUploadStatus = new Dictionary<ulong, FirmwareUploadStatus>();

		/// <summary>
		/// Used twice: first to signal that every device was discovered, then to signal that
		/// uploading has stopped.
		/// </summary>
		private AutoResetEvent m_ResetEvent = new AutoResetEvent(false);

		private AutoResetEvent m_UploadingResetEvent = new AutoResetEvent(false);

		private bool m_bUploading;

		private readonly object m_uploadWaitLocker = new object();


		#endregion

		#region Constructor and Destructor


		/// <param name="capFWToDevices"> IReadOnlyDictionary containing the capFWFile and the devices list. </param>
		public FirmwareUploaderConsole(IFirmwareUploadToolSettings userSettings, IFirmwareUploadManager uploadManager, IReadOnlyDictionary<string, List<string>> capFWToDevices)
		{
			if (null == capFWToDevices)
			{
				throw new ArgumentNullException("capFWToDevices");
			}

			if (0 >= capFWToDevices.Count)
			{
				// at least one device have to be assigned
				throw new ArgumentOutOfRangeException("capFWToDevices");
			}

			m_userSettings = userSettings ?? throw new ArgumentNullException("userSettings");
			m_firmwareUploadManager = uploadManager ?? throw new ArgumentNullException("uploadManager");

			m_capFWToDevices = capFWToDevices;

			// Populate the device list
			foreach (KeyValuePair<string, List<string>> kvp in capFWToDevices)
			{
				foreach (string devName in kvp.Value)
				{
					// Names are stored in lowercase invariant form so they match the lowercased
					// names from discovery.
					if (false == m_allDevices.Contains(devName.ToLower(CultureInfo.InvariantCulture)))
					{
						m_allDevices.Add(devName.ToLower(CultureInfo.InvariantCulture));
					}
				}
			}
		}


		protected override void Dispose(Boolean disposing)
		{
			try
			{
				if (!Disposed)
				{
					if (null != m_ResetEvent)
					{
						m_ResetEvent.Dispose();
						m_ResetEvent = null;
					}

					// and the uploading in progress event
					if (null != m_UploadingResetEvent)
					{
						m_UploadingResetEvent.Dispose();
						m_UploadingResetEvent = null;
					}

				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion

		#region Public Methods

		public Int32 UploadFirmware()
		{
			Int32 returnCode = -1;

			try
			{
				m_firmwareUploadManager.LogicalDeviceDiscovered += OnLogicalDeviceDiscovered;
				m_firmwareUploadManager.Initialize(m_userSettings, true);

				// Handlers were attached before Initialize so that no discovery event raised
				// during initialization is missed.
				bool bAllDiscovered = m_ResetEvent.WaitOne(WAITFORALLNODESTIMEOUT, true);

				// Do not need anymore current State...
				m_firmwareUploadManager.LogicalDeviceDiscovered -= OnLogicalDeviceDiscovered;

				if (true == bAllDiscovered)
				{
					//
					// Step 1: Now register for Logical Device Upload Status
					//
					m_firmwareUploadManager.LogicalDeviceUploadStatus += OnDeviceUploadStatus;
					//
					// Step 2: Now register for Logical Device Upload Connection Status
					//
					m_firmwareUploadManager.LogicalDeviceConnectionStatus += OnDeviceConnectionStatus;

					m_firmwareUploadManager.UploadInProgress += OnUploadInProgress;

					//
					// Step 3: Schedule the Upload Job
					//
					lock (m_uploadWaitLocker)
					{
						foreach (KeyValuePair<string, List<string>> capFwDevicesPair in m_capFWToDevices)
						{
							List<UInt64> lstDevices = new List<UInt64>();
							foreach (string devName in capFwDevicesPair.Value)
							{
								foreach (KeyValuePair<UInt64, string> logicalDevPair in m_deviceList)
								{
									// A name that matches several discovered logical devices
									// schedules all of them.
									if (logicalDevPair.Value.Equals(devName, StringComparison.OrdinalIgnoreCase))
									{
										lstDevices.Add(logicalDevPair.Key);
									}
								}
							}

							m_firmwareUploadManager.ScheduleUpload(new ReadOnlyCollection<ulong>(lstDevices), capFwDevicesPair.Key);
						}
					}

					//
					// Step3: To check whether the upload is ongoing or not...
					//
					if (false == m_bUploading)
					{
						if (false == m_UploadingResetEvent.WaitOne(WAITFORUPLOADSTART))
						{
							Console.WriteLine("Upload not started - timeout");
						}
					}

					//
					// Wait for the event that the upload process is done
					//
					if (m_bUploading)
					{
                        // The delegate is kept in a static field so it is not garbage collected
                        // while native code still holds it.
                        m_consoleHandler = new HandlerRoutine(ConsoleCtrlCheck);
                        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                            NativeMethods.SetConsoleCtrlHandler(m_consoleHandler, true);
                        else
                            Console.CancelKeyPress += (s, e) => e.Cancel = m_consoleHandler(CtrlTypes.CTRL_C_EVENT);

						Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Upload started"));
						// There is no timeout. This returns only when OnUploadInProgress reports
						// that uploading has cleared.
						m_ResetEvent.WaitOne();
						Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Upload ended"));

						Int32 nSuccess = 0;
						foreach (KeyValuePair<UInt64, FirmwareUploadStatus> kvp in m_devUploadStatus)
						{
							if (kvp.Value != FirmwareUploadStatus.Finished)
							{
								Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Device {0} upload not successfull: {1}", m_deviceList[kvp.Key], kvp.Value));
							}
							else
							{
								Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Device {0} upload successfull", m_deviceList[kvp.Key]));
								nSuccess++;
							}
						}

						// The overall result counts only discovered devices. Any status other than
						// eSuccess, including eIdle, counts as a failure.
						if (nSuccess == m_deviceList.Count)
						{
							Console.WriteLine("Overall result: SUCCESS - all devices updated successfully");
							returnCode = 0;
						}
						else
						{
							Console.WriteLine("Overall result: FAIL - not all devices were updated successfully");
						}
					}

					m_firmwareUploadManager.LogicalDeviceUploadStatus -= OnDeviceUploadStatus;
					m_firmwareUploadManager.LogicalDeviceConnectionStatus -= OnDeviceConnectionStatus;
					m_firmwareUploadManager.UploadInProgress -= OnUploadInProgress;
				}
				else
                {
                    // Find out which device was expected to be discovered and was not
                    var devicesList = new List<string>(m_allDevices.ToArray());
                    foreach (var discoveredDevice in m_deviceList.Values)
                    {
                        devicesList.Remove(discoveredDevice);
                    }

                    var deviceStringBuilder = new StringBuilder();
                    foreach (var missingDevName in devicesList)
                    {
                        if (deviceStringBuilder.Length != 0)
                        {
                            deviceStringBuilder.Append(',');
                        }

                        deviceStringBuilder.Append(missingDevName);
                    }

                    Console.WriteLine("Not all devices ({0}) have been discovered in time, the upload process cannot be started", deviceStringBuilder.ToString());
                }
			}
			finally
			{
				// Teardown runs on every path, including a discovery timeout and exceptions.
				m_firmwareUploadManager.Teardown(true, true);
			}

			return returnCode;
		}

		#endregion


		#region Event Handlers
		/// <summary>
		/// All the OCA Logical Devices in a discovery network are identified uniquely with an OCP.1 address.
		/// This addresses are recognized by the Logical devices  and are notified the Upload Manager when a
		/// new Logical Device is discovered in the network.
		/// The Event handler is invoked when a Logical Device is attached or removed from the network
		/// </summary>
		/// <param name="sender"> Notification Producer </param>
		/// <param name="e">Logical Device Discovery Event Args.</param>
		private void OnLogicalDeviceDiscovered(object sender, LogicalDeviceDiscoveryEventArgs e)
		{
			if (e.Added)
			{
				string devName = null;
				foreach (PhysicalDevice physDev in e.DiscoveredDevice.PhysicalDevices.Values)
				{
					// The name comes from the physical device whose model is the leading model. If
					// none matches, devName stays null and the device is ignored.
					if (physDev.ModelId == e.DiscoveredDevice.LeadingModelId)
					{
						devName = physDev.DeviceName.ToLower(CultureInfo.InvariantCulture);
						break;
					}
				}

				// The ID check keeps a device reported twice from being added twice and from
				// reaching the count early.
				if (m_allDevices.Contains(devName)
					&& false == m_deviceList.ContainsKey(e.DiscoveredDevice.LogicalDeviceId))
				{
					bool bNewName = false == m_deviceList.ContainsValue(devName);

					// Populate the Available Devices List
					m_deviceList.Add(e.DiscoveredDevice.LogicalDeviceId, devName);
					m_devUploadStatus.Add(e.DiscoveredDevice.LogicalDeviceId, FirmwareUploadStatus.Idle);


					// Discovery is complete once every requested name has at least one discovered
					// logical device; a name seen before cannot complete it again.
					if (bNewName && m_allDevices.TrueForAll(name => m_deviceList.ContainsValue(name)))
					{
						// all nodes should be discovered
						Console.WriteLine("All devices have been discovered");
						m_ResetEvent.Set();
					}
				}
			}
		}


		/// <summary>
		/// The event handler to be notified when the Upload In Progress Flag has been set or cleared.
		/// The event trigger may happen due to External software Locks set/cleared in the upload Manager.
		/// </summary>
		/// <param name="sender"> Notification Producer. </param>
		/// <param name="e"> true if Upload Manager is in upload mode or false. </param>
		private void OnUploadInProgress(Object sender, BooleanEventArgs e)
		{
			lock (m_uploadWaitLocker)
			{
				m_bUploading = e.IsSet;
			}

			if (e.IsSet)
			{
				// Hurray!!! Upload Started...
				m_UploadingResetEvent.Set();
			}
			else
			{
				// Yeah - its over..
				m_ResetEvent.Set();
			}
		}


		/// <summary>
		/// The upload status information can be obtained from the results tab view of the UI.
		/// Refer to the FirmwareUploadTool which provides information about the upload status relevant to each device.
		/// </summary>
		/// <param name="sender"> Notification Producer. </param>
		/// <param name="e"> GUI Upload Status Event Args. </param>
		private void OnDeviceUploadStatus(object sender, GUILogicalDeviceStatusEventArgs e)
		{
			foreach (var kvp in e.Status)
			{
				FirmwareUploadStatus status;
				// Status for devices that were not discovered for this run is ignored.
				if (m_devUploadStatus.TryGetValue(kvp.Key, out status))
				{
					m_devUploadStatus[kvp.Key] = kvp.Value;
					Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Device {0} upload status {1}", m_deviceList[kvp.Key], kvp.Value));
				}
			}
		}

		/// <summary>
		/// The Connection Status response is recorded always when the Upload Manager is Connected and Notifies 
		/// the upload progress for all Logical Devices that have been discovered for upload.
		/// </summary>
		/// <param name="sender"> Notification Producer. </param>
		/// <param name="e"> GUI Connection Status Event Args. </param>
		private void OnDeviceConnectionStatus(object sender, GUILogicalDeviceConnectionStatusEventArgs e)
		{
			foreach (var kvp in e.Status)
			{
				string devName;

				if (m_deviceList.TryGetValue(kvp.Key, out devName))
				{
					Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Device {0} connection status {1}", devName, kvp.Value));
				}
				else
				{
					// A device that is not in the list is shown by its ID in hex.
					Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Device [{0:X}] connection status {1}", kvp.Key, kvp.Value));
				}
			}
		}

        private delegate bool HandlerRoutine(CtrlTypes CtrlType);

        private static HandlerRoutine m_consoleHandler = null;

        private static bool ConsoleCtrlCheck(CtrlTypes ctrlType)
        {
            switch (ctrlType)
            {
                case CtrlTypes.CTRL_C_EVENT:
                case CtrlTypes.CTRL_BREAK_EVENT:
                case CtrlTypes.CTRL_CLOSE_EVENT:
                    Console.WriteLine("Upload in progress, CTRL-BREAK disabled");
                    break;
            }

            // Returning true marks the event as handled, so Ctrl+C or closing the window does not
            // end the process during upload.
            return true;
        }

        /// <summary>
        /// A helper class for managing the possible console handler
        /// </summary>
        private static class NativeMethods
        {
            [System.Runtime.InteropServices.DllImport("Kernel32", EntryPoint="SetConsoleCtrlHandler")]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
            public static extern bool SetConsoleCtrlHandler(HandlerRoutine Handler, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool Add);
                
        }
        #endregion
    }
}
