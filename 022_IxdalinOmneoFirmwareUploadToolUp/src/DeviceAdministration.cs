/*
 * Keeps a registry of discovered devices for firmware upload, together with a catalogue of
 * firmware image files. Initialize scans directories for .capfw files. It registers each file's
 * model name, leading model id and supported model ids with a DeviceModelAdministration, then
 * publishes the file list as AvailableFirmware. Callers report devices through SetPhysicalDevice,
 * UpdatePhysicalDevice and RemovePhysicalDevice. Each physical device is indexed by id and by
 * upper-cased host name, then grouped into a PhysicalDeviceContainer keyed by legacy serial
 * number, and the container's logical device is recorded by logical id alongside a
 * physical-to-logical id map. Changes are announced through LogicalDeviceDiscovered, with true for
 * discovery and false for removal.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Ixdalin.Omneo.FirmwareImageHandling;
using Oca.HostInterface.Interfaces;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
	/// <summary>
	/// Every collection has its own lock object. When locks are nested, they are taken in the order
	/// containers, then logical devices, then the physical-to-logical map. Container creation reads
	/// the model table filled by Initialize, so devices set before loading are grouped using
	/// whatever the model lookups return at that moment.
	/// </summary>
	public class DeviceAdministration
	{
		/// <summary>
		/// One lock per dictionary or list lets lookups on different indexes proceed in parallel.
		/// It also means no change spanning several indexes is atomic: another thread can see a
		/// device in one index before it appears in the next.
		/// </summary>
		private readonly object m_physicalDevicesLocker = new object();
		private readonly object m_logicalDevicesByIdLocker = new object();
		private readonly object m_physicalDeviceContainersBySerialNumberLocker = new object();
		private readonly object m_physicalToLogicalIdLocker = new object();
		private readonly object m_physicalDevicesByHostNameLocker = new object();
		private readonly object m_firmwareImageFilesLocker = new object();

		private readonly DeviceModelAdministration m_deviceModelAdministration;
		/// <summary>
		/// Next logical id handed to a newly created container, incremented after each use. It
		/// starts at 1, so an issued id never equals the 0 that GetLogicalDeviceIdByPhysicalId
		/// returns for an unmapped physical id.
		/// </summary>
		private ulong m_uniqueLogicalDeviceId;
		/// <summary>
		/// Keyed by PhysicalDeviceId. The field-based SetPhysicalDevice overload uses the MAC
		/// address as that id.
		/// </summary>
		private readonly Dictionary<ulong, PhysicalDevice> m_physicalDevices;
		private readonly Dictionary<ulong, LogicalDevice> m_logicalDevicesById;
		/// <summary>
		/// Keyed by the numeric LegacySerialNumber, not by the string SerialNumber, so physical
		/// devices with the same legacy serial number share one container and thus one logical
		/// device.
		/// </summary>
		private readonly Dictionary<ulong, PhysicalDeviceContainer> m_physicalDeviceContainersBySerialNumber;
		/// <summary>
		/// Entries are only ever added, never overwritten or removed outside Teardown. The first
		/// logical id recorded for a physical id is the one that stays.
		/// </summary>
		private readonly Dictionary<ulong,ulong> m_physicalToLogicalId;
		/// <summary>
		/// Keys are host names upper-cased with the invariant culture, and every lookup upper-cases
		/// its argument the same way, so host-name matching ignores case.
		/// </summary>
		private readonly Dictionary<string, PhysicalDevice> m_physicalDevicesByHostName;
		/// <summary>
		/// Replaced as a whole by LoadFirmwareImages rather than edited in place. AvailableFirmware
		/// reads the field without the lock and still gets a complete list.
		/// </summary>
		private ReadOnlyCollection<FirmwareImageFileInfo> m_firmwareImageFiles;

		/// <summary>
		/// Event get fired to notify device discovery or when device is removed
		/// </summary>
		public event EventHandler<LogicalDeviceDiscoveryEventArgs> LogicalDeviceDiscovered;

		/// <summary>
		/// Gets the available firmware.
		/// </summary>
		/// <value>
		/// The available firmware.
		/// </value>
		public ReadOnlyCollection<FirmwareImageFileInfo> AvailableFirmware => m_firmwareImageFiles;

		/// <summary>
		/// <see cref="DeviceAdministration"/>
		/// </summary>
		public DeviceAdministration()
		{
			// The first container created gets logical id 1.
			m_uniqueLogicalDeviceId = 1;
			m_logicalDevicesById = new Dictionary<ulong, LogicalDevice>();
			m_physicalDevices = new Dictionary<ulong, PhysicalDevice>();
			m_deviceModelAdministration = new DeviceModelAdministration();
			m_physicalToLogicalId = new Dictionary<ulong, ulong>();
			m_physicalDevicesByHostName = new Dictionary<string, PhysicalDevice>();
			m_physicalDeviceContainersBySerialNumber = new Dictionary<ulong, PhysicalDeviceContainer>();
		}

		/// <summary>
		/// Initializes the specified service core.
		/// </summary>
		/// <param name="firmwareDirectories">The firmware directories.</param>
		/// <param name="includeSubdirectories">if true, method will check if there are sub directories in the firmware directories.</param>
		/// <exception cref="System.ArgumentNullException">firmwareDirectories</exception>
		public void Initialize(System.Collections.Generic.ICollection<string> firmwareDirectories, bool includeSubdirectories)
		{
			// Rejected up front, because LoadFirmwareImages enumerates the collection directly.
			if (firmwareDirectories == null)
			{
				throw new ArgumentNullException(nameof(firmwareDirectories));
			}

			// load firmware images
			LoadFirmwareImages(firmwareDirectories, includeSubdirectories);
		}

		/// <summary>
		/// Tears down this instance.
		/// </summary>
		public void Teardown()
		{
			// Each collection is cleared under its own lock, one after another, so a concurrent
			// caller may see some indexes already empty and others not. The logical id counter and
			// the firmware list are left as they are, so ids issued after a teardown continue from
			// the previous value.
			lock (m_logicalDevicesByIdLocker)
			{
				m_logicalDevicesById?.Clear();
			}

			lock (m_physicalDevicesLocker)
			{
				m_physicalDevices?.Clear();
			}

			// The model table is cleared without any of this class's locks.
			m_deviceModelAdministration?.Clear();

			lock (m_physicalToLogicalIdLocker)
			{
				m_physicalToLogicalId?.Clear();
			}

			lock (m_physicalDevicesByHostNameLocker)
			{
				m_physicalDevicesByHostName?.Clear();
			}

			lock (m_physicalDeviceContainersBySerialNumberLocker)
			{
				if (m_physicalDeviceContainersBySerialNumber != null)
				{
					// Containers are disposed before the dictionary is emptied, because clearing
					// it drops the only references this class holds to them.
					foreach (PhysicalDeviceContainer container in m_physicalDeviceContainersBySerialNumber.Values)
					{
						container.Dispose();
					}
					m_physicalDeviceContainersBySerialNumber.Clear();
				}
			}
		}

		/// <summary>
		/// Sets the physical device.
		/// </summary>
		/// <param name="deviceSpecific">The device specific.</param>
		/// <param name="hostName">Name of the host.</param>
		/// <param name="port">The port.</param>
		/// <param name="deviceName">Name of the device.</param>
		/// <param name="modelId">The model identifier.</param>
		/// <param name="serialNumber">The serial number.</param>
		/// <param name="additionalSerialNumber">The additional serial number.</param>
		/// <param name="legacySerialNumber">The legacy serial number.</param>
		/// <param name="userInventoryCode">The user inventory code.</param>
		/// <param name="role">The role.</param>
		/// <param name="ipAddress">The ip address.</param>
		/// <param name="macAddress">The mac address.</param>
		/// <param name="registrationType">Type of the registration.</param>
		/// <param name="domainName">Name of the domain.</param>
		/// <param name="versions">The versions.</param>
		/// <param name="deviceRevisionId">The device revision identifier.</param>
		/// <param name="status">The status.</param>
		public void SetPhysicalDevice(string deviceSpecific, string hostName, ushort port, string deviceName, uint modelId, string serialNumber, string additionalSerialNumber, ulong legacySerialNumber, string userInventoryCode, string role, string ipAddress, ulong macAddress, string registrationType, string domainName, ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaVersion> versions, string deviceRevisionId, FirmwareUploadConnectionStatus status)
		{
			// The MAC address is passed twice: first as the physical device id and again as the
			// MAC address field.
			PhysicalDevice pd = new PhysicalDevice(macAddress, deviceSpecific, hostName, port, deviceName, modelId, serialNumber, additionalSerialNumber, legacySerialNumber, userInventoryCode,
					role, ipAddress, macAddress, registrationType, domainName, versions, deviceRevisionId, status);

			SetPhysicalDevice(pd);
		}

		/// <summary>
		/// Sets the physical device.
		/// </summary>
		/// <param name="physicalDevice">The physical device.</param>
		public void SetPhysicalDevice(PhysicalDevice physicalDevice)
		{
			// Rejected because every later step reads the device's id and registration type.
			if (physicalDevice == null)
			{
				throw new ArgumentNullException(nameof(physicalDevice));
			}

			// Set only when the device was stored or merged. When it stays false, none of the
			// indexes, containers or logical devices are touched and no event fires.
			bool success = false;

			// Add physical device if it is not there. If it is for failsafe network, update the ip address and connection status .
			if (m_physicalDevices != null)
			{
				lock (m_physicalDevicesLocker)
				{
					// A device not seen before is stored only if it is not a "_ixlato-safe._udp."
					// registration, so such an advertisement for an unknown id is dropped
					// entirely.
					if (!m_physicalDevices.ContainsKey(physicalDevice.PhysicalDeviceId))
					{
						if ("_ixlato-safe._udp." != physicalDevice.RegistrationType)
						{
							m_physicalDevices.Add(physicalDevice.PhysicalDeviceId, physicalDevice);
							success = true;
						}
					}
					else
					{
						// For a known id, any other registration type replaces the stored record
						// completely.
						if ("_ixlato-safe._udp." != physicalDevice.RegistrationType)
						{
							m_physicalDevices[physicalDevice.PhysicalDeviceId] = physicalDevice;
						}
						else
						{
							// Update only IPAddress, Type and Connection Status. The device specific and Mac address are not part of the failsafe advertisement
							physicalDevice = new PhysicalDevice(physicalDevice.PhysicalDeviceId, m_physicalDevices[physicalDevice.PhysicalDeviceId].DeviceSpecific, m_physicalDevices[physicalDevice.PhysicalDeviceId].Hostname,
								 m_physicalDevices[physicalDevice.PhysicalDeviceId].Port, m_physicalDevices[physicalDevice.PhysicalDeviceId].DeviceName, m_physicalDevices[physicalDevice.PhysicalDeviceId].ModelId,
								 m_physicalDevices[physicalDevice.PhysicalDeviceId].SerialNumber, m_physicalDevices[physicalDevice.PhysicalDeviceId].AdditionalSerialNumber, m_physicalDevices[physicalDevice.PhysicalDeviceId].LegacySerialNumber,
								 m_physicalDevices[physicalDevice.PhysicalDeviceId].UserInventoryCode, "Failsafe", physicalDevice.IPAddress, m_physicalDevices[physicalDevice.PhysicalDeviceId].MACaddress,
								 physicalDevice.RegistrationType, physicalDevice.DomainName, null, physicalDevice.DeviceRevisionId, FirmwareUploadConnectionStatus.Failsafe);
							// The merged record keeps the stored identity fields, sets the role to
							// "Failsafe", clears the versions and forces the Failsafe status. From
							// here on, physicalDevice refers to this merged record, so the
							// host-name index, the container and the logical device all receive it
							// rather than the caller's object.
							m_physicalDevices[physicalDevice.PhysicalDeviceId] = physicalDevice;
						}
						success = true;
					}
				}
			}

			if (success)
			{
				//build host name dictionary
				if (m_physicalDevicesByHostName != null)
				{
					lock (m_physicalDevicesByHostNameLocker)
					{
						// An existing entry under the same upper-cased host name is overwritten,
						// so the most recently set device wins that name. Entries are never
						// removed here.
						if (m_physicalDevicesByHostName.ContainsKey(physicalDevice.Hostname.ToUpperInvariant()))
						{
							m_physicalDevicesByHostName[physicalDevice.Hostname.ToUpperInvariant()] = physicalDevice;
						}
						else
						{
							m_physicalDevicesByHostName.Add(physicalDevice.Hostname.ToUpperInvariant(), physicalDevice);
						}
					}
				}

				if (m_physicalDeviceContainersBySerialNumber != null)
				{
					lock (m_physicalDeviceContainersBySerialNumberLocker)
					{
						// find logical device
						PhysicalDeviceContainer container;
						// When no container exists for this legacy serial number, one is created
						// with the next logical id. The model name is resolved from ModelId, and
						// that name gives both the list of sibling model ids (an empty array if
						// the lookup yields null) and the leading model id.
						if (!m_physicalDeviceContainersBySerialNumber.TryGetValue(physicalDevice.LegacySerialNumber, out container))
						{
							container = new PhysicalDeviceContainer(m_uniqueLogicalDeviceId++, physicalDevice.SerialNumber, m_deviceModelAdministration.GetModelNameById(physicalDevice.ModelId),
								 m_deviceModelAdministration.GetModelIdsByName(m_deviceModelAdministration.GetModelNameById(physicalDevice.ModelId)) ?? Array.Empty<UInt64>(),
								 m_deviceModelAdministration.GetLeadingModelIdByName(m_deviceModelAdministration.GetModelNameById(physicalDevice.ModelId)));
							// Subscribing before the container is stored means any logical device
							// the container reports on its own also reaches this registry and its
							// event.
							container.LogicalDeviceDiscoveredPartially += OnLogicalDeviceDiscoveredPartially;
							m_physicalDeviceContainersBySerialNumber.Add(physicalDevice.LegacySerialNumber, container);
						}

						// AddDevice runs first, so it is always called. The logical device is then
						// refreshed when AddDevice returns true, or when the device's status is
						// Failsafe or FirstUpdate, whatever AddDevice returned.
						if (container.AddDevice(physicalDevice) || FirmwareUploadConnectionStatus.Failsafe == physicalDevice.DeviceConnectionStatus || FirmwareUploadConnectionStatus.FirstUpdate == physicalDevice.DeviceConnectionStatus)
						{
							if (m_logicalDevicesById != null)
							{
								lock (m_logicalDevicesByIdLocker)
								{
									ulong logicalDeviceId = container.LogicalDeviceId;
									// The first time a logical id is seen, the container's logical
									// device is stored and all of its physical ids are mapped to
									// it. For a logical id already present, only this physical
									// device is added to or replaced in its PhysicalDevices.
									if (!m_logicalDevicesById.TryGetValue(logicalDeviceId, out LogicalDevice logicalDevice))
									{
										m_logicalDevicesById.Add(logicalDeviceId, container.LogicalDevice);

										foreach (ulong physicalId in m_logicalDevicesById[logicalDeviceId].PhysicalDevices.Keys)
										{
											lock (m_physicalToLogicalIdLocker)
											{
												if (!m_physicalToLogicalId.ContainsKey(physicalId))
												{
													m_physicalToLogicalId.Add(physicalId, logicalDeviceId);
												}
											}
										}
									}
									else
									{
										if (!logicalDevice.PhysicalDevices.ContainsKey(physicalDevice.PhysicalDeviceId))
										{
											logicalDevice.PhysicalDevices.Add(physicalDevice.PhysicalDeviceId, physicalDevice);
										}
										else
										{
											logicalDevice.PhysicalDevices[physicalDevice.PhysicalDeviceId] = physicalDevice;
										}
									}

									//invoke event
									LogicalDeviceDiscovered?.Invoke(this, new LogicalDeviceDiscoveryEventArgs(true, m_logicalDevicesById[logicalDeviceId]));
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Updates the physical device.
		/// </summary>
		/// <param name="physicalDeviceId">The physical device identifier.</param>
		/// <param name="hostName">Name of the host.</param>
		/// <param name="ipAddress">The ip address.</param>
		/// <param name="port">The port.</param>
		/// <param name="deviceName">Name of the device.</param>
		/// <param name="registrationType">Type of the registration.</param>
		/// <param name="domainName">Name of the domain.</param>
		public void UpdatePhysicalDevice(ulong physicalDeviceId, string hostName, string ipAddress, ushort port, string deviceName, string registrationType, string domainName)
		{
			// Applies only to a known id whose new registration type is not "_ixlato-safe._udp.".
			// The record is rebuilt with the new host name, IP address, port, device name,
			// registration type and domain name, while the model, serial numbers, role, versions,
			// revision and status are kept.
			bool success = false;
			if (m_physicalDevices != null)
			{
				PhysicalDevice physicalDevice = null;
				lock (m_physicalDevicesLocker)
				{
					if (m_physicalDevices.TryGetValue(physicalDeviceId, out physicalDevice))
					{
						if ("_ixlato-safe._udp." != registrationType)
						{
							physicalDevice = new PhysicalDevice(physicalDeviceId, physicalDevice.DeviceSpecific, hostName, port, deviceName, physicalDevice.ModelId, physicalDevice.SerialNumber, physicalDevice.AdditionalSerialNumber,
								physicalDevice.LegacySerialNumber, physicalDevice.UserInventoryCode, physicalDevice.Role, ipAddress, physicalDevice.MACaddress, registrationType, domainName, physicalDevice.Versions, physicalDevice.DeviceRevisionId, physicalDevice.DeviceConnectionStatus);
							m_physicalDevices[physicalDeviceId] = physicalDevice;
							success = true;
						}
					}
				}

				// Skipped for unknown ids and failsafe registrations, leaving every index
				// unchanged.
				if (success && null != physicalDevice)
				{
					if (m_physicalDevicesByHostName != null)
					{
						lock (m_physicalDevicesByHostNameLocker)
						{
							if (m_physicalDevicesByHostName.ContainsKey(physicalDevice.Hostname.ToUpperInvariant()))
							{
								m_physicalDevicesByHostName[physicalDevice.Hostname.ToUpperInvariant()] = physicalDevice;
							}
							else
							{
								m_physicalDevicesByHostName.Add(physicalDevice.Hostname.ToUpperInvariant(), physicalDevice);
							}
						}
					}

					if (m_physicalDeviceContainersBySerialNumber != null)
					{
						lock (m_physicalDeviceContainersBySerialNumberLocker)
						{
							// find logical device
							if (m_physicalDeviceContainersBySerialNumber[physicalDevice.LegacySerialNumber].AddDevice(physicalDevice))
							{
								if (m_logicalDevicesById != null)
								{
									lock (m_logicalDevicesByIdLocker)
									{
										ulong logicalDeviceId = m_physicalDeviceContainersBySerialNumber[physicalDevice.LegacySerialNumber].LogicalDeviceId;
										if (!m_logicalDevicesById.TryGetValue(logicalDeviceId, out LogicalDevice logicalDevice))
										{
											logicalDevice = m_physicalDeviceContainersBySerialNumber[physicalDevice.LegacySerialNumber].LogicalDevice;
											m_logicalDevicesById.Add(logicalDeviceId, logicalDevice);

											foreach (ulong physicalId in logicalDevice.PhysicalDevices.Keys)
											{
												lock (m_physicalToLogicalIdLocker)
												{
													if (!m_physicalToLogicalId.ContainsKey(physicalId))
													{
														m_physicalToLogicalId.Add(physicalId, logicalDeviceId);
													}
												}
											}
										}
										else
										{
											if (!logicalDevice.PhysicalDevices.ContainsKey(physicalDevice.PhysicalDeviceId))
											{
												logicalDevice.PhysicalDevices.Add(physicalDevice.PhysicalDeviceId, physicalDevice);
											}
											else
											{
												logicalDevice.PhysicalDevices[physicalDevice.PhysicalDeviceId] = physicalDevice;
											}
										}

										//invoke event
										LogicalDeviceDiscovered?.Invoke(this, new LogicalDeviceDiscoveryEventArgs(true, logicalDevice));
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes the physical device.
		/// </summary>
		/// <param name="hostName">Name of the host.</param>
		/// <param name="registrationType">Type of the registration.</param>
		public void RemovePhysicalDevice(string hostName, string registrationType)
		{
			// find device
			ulong physicalDeviceId = this.GetPhysicalDeviceIdByHostName(hostName);
			// The id comes from the host-name index, falling back to a device-name match. A result
			// of 0 means nothing matched.
			PhysicalDevice physicalDevice = null;

			if (physicalDeviceId != 0)
			{
				lock (m_physicalDevicesLocker)
				{
					if (m_physicalDevices != null && m_physicalDevices.TryGetValue(physicalDeviceId, out physicalDevice))
					{
						physicalDevice = m_physicalDevices[physicalDeviceId];
					}
				}
			}

			// The stored registration type must match the one being removed, ignoring case. A
			// removal notice for a different advertisement type of the same host leaves everything
			// as it is.
			if (null != physicalDevice && physicalDevice.RegistrationType.Equals(registrationType, StringComparison.OrdinalIgnoreCase))
			{
				//Update logicalDevice
				PhysicalDeviceContainer physicalDeviceContainer = null;
				if (m_physicalDeviceContainersBySerialNumber != null)
				{
					lock (m_physicalDeviceContainersBySerialNumberLocker)
					{
						// The container is looked up only when the string SerialNumber is
						// non-empty, even though the lookup key is the numeric LegacySerialNumber.
						if (!string.IsNullOrEmpty(physicalDevice.SerialNumber))
						{
							m_physicalDeviceContainersBySerialNumber.TryGetValue(physicalDevice.LegacySerialNumber, out physicalDeviceContainer);
						}
					}
				}

				if (physicalDeviceContainer != null)
				{
					LogicalDevice ld = null;
					lock (m_logicalDevicesByIdLocker)
					{
						m_logicalDevicesById.TryGetValue(physicalDeviceContainer.LogicalDeviceId, out ld);
					}
					// Only the event is raised, with false and the logical device. The stored
					// physical device, host-name entry, container and id mappings all stay in
					// place.
					if (ld != null)
					{
						LogicalDeviceDiscovered?.Invoke(this, new LogicalDeviceDiscoveryEventArgs(false, ld));
					}
				}
			}
		}

		/// <summary>
		/// Gets the logical device identifier by physical identifier.
		/// </summary>
		/// <param name="physicalDeviceId">The physical device identifier.</param>
		/// <returns>logical device id</returns>
		public ulong GetLogicalDeviceIdByPhysicalId(ulong physicalDeviceId)
		{
			// Unmapped physical ids yield 0, which is never issued as a logical id because the
			// counter starts at 1.
			ulong logicalDeviceId = 0;
			lock (m_physicalToLogicalIdLocker)
			{
				if (!m_physicalToLogicalId.TryGetValue(physicalDeviceId, out logicalDeviceId))
				{
					logicalDeviceId = 0;
				}
			}
			return logicalDeviceId;
		}

		/// <summary>
		/// Gets the logical device.
		/// </summary>
		/// <param name="logicalDeviceId">The logical device identifier.</param>
		/// <returns>logical device</returns>
		public LogicalDevice GetLogicalDevice(ulong logicalDeviceId)
		{
			// Returns null when no logical device has that id.
			LogicalDevice logicalDevice = null;
			lock (m_logicalDevicesByIdLocker)
			{
				m_logicalDevicesById.TryGetValue(logicalDeviceId, out logicalDevice);
			}
			return logicalDevice;
		}

		/// <summary>
		/// Gets the physical device.
		/// </summary>
		/// <param name="physicalDeviceId">The physical device identifier.</param>
		/// <returns>physical device</returns>
		public PhysicalDevice GetPhysicalDevice(ulong physicalDeviceId)
		{
			// Returns null when no physical device has that id.
			PhysicalDevice physicalDevice = null;
			lock (m_physicalDevicesLocker)
			{
				m_physicalDevices.TryGetValue(physicalDeviceId, out physicalDevice);
			}
			return physicalDevice;
		}

		/// <summary>
		/// Gets the available firmware.
		/// </summary>
		/// <param name="modelName">Name of the model.</param>
		/// <returns>list of available firmware files</returns>
		public ReadOnlyCollection<FirmwareImageFileInfo> GetAvailableFirmwareByModel(string modelName)
		{
			// The name is reduced to a leading model id, and that id, not the name, selects the
			// files.
			ulong leadingModelId = this.GetLeadingModelIdByName(modelName);
			List<FirmwareImageFileInfo> firmwareImageFiles = new List<FirmwareImageFileInfo>();
			lock (m_firmwareImageFilesLocker)
			{
				if (m_firmwareImageFiles != null)
				{
					foreach (FirmwareImageFileInfo firmwareImageFile in m_firmwareImageFiles)
					{
						// Every file whose Version is 1 is included regardless of model, as are
						// files whose leading model id matches. For example, with leading id 7, a
						// file (Version 2, leading 7) and a file (Version 1, leading 9) are both
						// returned.
						if (1 == firmwareImageFile.Version || firmwareImageFile.LeadingModelId == leadingModelId)
						{
							firmwareImageFiles.Add(firmwareImageFile);
						}
					}
				}
			}
			// A new list is built on each call, so callers get their own snapshot that later
			// reloads do not change.
			return new ReadOnlyCollection<FirmwareImageFileInfo>(firmwareImageFiles);
		}

		/// <summary>
		/// Gets the leading model identifier by name.
		/// </summary>
		/// <param name="modelName">Name of the model.</param>
		/// <returns>leading model id</returns>
		public ulong GetLeadingModelIdByName(string modelName)
		{
			return m_deviceModelAdministration.GetLeadingModelIdByName(modelName);
		}

		/// <summary>
		/// Gets the leading model identifier.
		/// </summary>
		/// <param name="modelId">The model identifier.</param>
		/// <returns>leading model id</returns>
		public ulong GetLeadingModelId(ulong modelId)
		{
			// Goes from model id to model name to leading id, so two model ids registered under
			// the same name yield the same leading id.
			return m_deviceModelAdministration.GetLeadingModelIdByName(m_deviceModelAdministration.GetModelNameById(modelId));
		}

		/// <summary>
		/// Gets the leading model identifier by logical device identifier.
		/// </summary>
		/// <param name="logicalDeviceId">The logical device identifier.</param>
		/// <returns></returns>
		public ulong GetLeadingModelIdByLogicalDeviceId(ulong logicalDeviceId)
		{
			// Returns 0 when the logical id is not registered.
			ulong leadingModelId = 0;
			lock (m_logicalDevicesByIdLocker)
			{
				if (m_logicalDevicesById.TryGetValue(logicalDeviceId, out var logicalDevice))
				{
					leadingModelId = logicalDevice.LeadingModelId;
				}
			}
			return leadingModelId;
		}

		/// <summary>
		/// Gets the model ids by model name.
		/// </summary>
		/// <param name="modelName">Name of the model.</param>
		/// <returns>list of model ids</returns>
		public ulong[] GetModelIdsByModelName(string modelName)
		{
			return m_deviceModelAdministration.GetModelIdsByName(modelName);
		}

		/// <summary>
		/// Gets the name of the model by model id.
		/// </summary>
		/// <param name="modelId">The model identifier.</param>
		/// <returns>model name</returns>
		public string GetModelNameByModelId(ulong modelId)
		{
			return m_deviceModelAdministration.GetModelNameById(modelId);
		}

		/// <summary>
		/// Gets the device registration type.
		/// </summary>
		/// <param name="hostNameOrIPAddress">The host name or IP address.</param>
		/// <returns>registration type</returns>
		public string GetDeviceRegistrationType(string hostNameOrIPAddress)
		{
			// Returns an empty string for null or unknown input. The index holds host names only,
			// so an IP address matches only if some device's host name is that same text.
			string registrationType = string.Empty;
			if (hostNameOrIPAddress != null)
			{
				lock (m_physicalDevicesByHostNameLocker)
				{
					if (m_physicalDevicesByHostName.TryGetValue(hostNameOrIPAddress.ToUpperInvariant(), out var physicalDevice) && physicalDevice != null)
					{
						registrationType = physicalDevice.RegistrationType;
					}
				}
			}
			return registrationType;
		}
		
		/// <summary>
		/// Gets the device port.
		/// </summary>
		/// <param name="hostNameOrIPAddress">The host name or IP address.</param>
		/// <returns>port</returns>
		public ushort GetDevicePort(string hostNameOrIPAddress)
		{
			// Returns 0 for null or unknown input.
			ushort port = 0;
			if (hostNameOrIPAddress != null)
			{
				lock (m_physicalDevicesByHostNameLocker)
				{
					if (m_physicalDevicesByHostName.TryGetValue(hostNameOrIPAddress.ToUpperInvariant(), out var physicalDevice) && physicalDevice != null)
					{
						port = physicalDevice.Port;
					}
				}
			}
			return port;
		}

		/// <summary>
		/// Gets the name of the device domain.
		/// </summary>
		/// <param name="hostNameOrIPAddress">The host name or IP address.</param>
		/// <returns></returns>
		public string GetDeviceDomainName(string hostNameOrIPAddress)
		{
			// Returns an empty string for null or unknown input.
			string domainName = string.Empty;
			if (hostNameOrIPAddress != null)
			{
				lock (m_physicalDevicesByHostNameLocker)
				{
					if (m_physicalDevicesByHostName.TryGetValue(hostNameOrIPAddress.ToUpperInvariant(), out var physicalDevice) && physicalDevice != null)
					{
						domainName = physicalDevice.DomainName;
					}
				}
			}
			return domainName;
		}

		/// <summary>
		/// Gets the physical device identifier by host name.
		/// </summary>
		/// <param name="hostName">Name of the host.</param>
		/// <returns></returns>
		public ulong GetPhysicalDeviceIdByHostName(string hostName)
		{
			// An exact host-name key match, ignoring case, is tried first. Failing that, a linear
			// scan compares each device's DeviceName ignoring case and takes the first hit in
			// dictionary enumeration order. Returns 0 if nothing matches.
			ulong physicalDeviceId = 0;
			if (hostName != null)
			{
				lock (m_physicalDevicesByHostNameLocker)
				{
					if (m_physicalDevicesByHostName.TryGetValue(hostName.ToUpperInvariant(), out var physicalDevice))
					{
						physicalDeviceId = physicalDevice.PhysicalDeviceId;
					}
					else
					{
						foreach (PhysicalDevice device in m_physicalDevicesByHostName.Values)
						{
							if (device.DeviceName.Equals(hostName, StringComparison.OrdinalIgnoreCase))
							{
								physicalDeviceId = device.PhysicalDeviceId;
								break;
							}
						}
					}
				}
			}
			return physicalDeviceId;
		}

		/// <summary>
		/// The model table is cleared first, so models come only from the files loaded in this
		/// pass. The file list is built locally and published only at the end, so readers keep the
		/// previous list until loading finishes.
		/// </summary>
		private void LoadFirmwareImages(System.Collections.Generic.ICollection<string> directories, bool bIncludeSubdirs)
		{
			m_deviceModelAdministration.Clear();
			List<FirmwareImageFileInfo> availableFirmwareInfo = new List<FirmwareImageFileInfo>();
			// Full paths, lower-cased, already added. This keeps the same file from being listed
			// twice when directories overlap or subdirectory search reaches it again.
			List<string> fullFilePathName = new List<string>();
			foreach (string directoryPath in directories)
			{
				// Null, empty or missing directories are skipped without any log entry.
				if (!string.IsNullOrEmpty(directoryPath) && System.IO.Directory.Exists(directoryPath))
				{
					OcfHostInterface.LogInfo("Loading firmware images from {0} {1} sub directories ", directoryPath, (bIncludeSubdirs ? "include" : "exclude"));
					try
					{
						var availableFirmwareFiles = Directory.GetFiles(directoryPath, "*.capfw", bIncludeSubdirs ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly);
						foreach (string firmwareFile in availableFirmwareFiles)
						{
							try
							{
								// The loaded file is disposed once its headers have been copied,
								// so nothing kept afterwards depends on the open file.
								using (FirmwareImageFile tempFile = FirmwareImageFile.Load(firmwareFile, true))
								{
									if (null != tempFile)
									{
										List<FirmwareImageHeader> headerFileInfo = new List<FirmwareImageHeader>();

										if (null != tempFile.Header)
										{
											// The supported model list starts with the leading
											// model id, then adds each image's model id once,
											// while every image header is kept. For example,
											// leading id 10 with images for 10, 11 and 11 gives
											// supported models [10, 11] and three headers.
											List<ulong> supportedModels = new List<ulong>(1) { tempFile.Header.LeadingModelId };
											for (int i = 0; i < tempFile.Header.NumberOfImages; i++)
											{
												if (!supportedModels.Contains(tempFile[i].Header.ModelId))
												{
													supportedModels.Add(tempFile[i].Header.ModelId);
												}
												headerFileInfo.Add(tempFile[i].Header);
											}

											// A conflict reported by the model table is only
											// logged; the file is still added to the catalogue
											// below.
											if (!m_deviceModelAdministration.AddDeviceModel(tempFile.Header.ModelName, tempFile.Header.LeadingModelId, new ReadOnlyCollection<ulong>(supportedModels), tempFile.Header.Version))
											{
												OcfHostInterface.LogError("Firmware file {0} (model name {1}, leading model ID {2}) contains conflicting information, please check your firmware files", tempFile.Header.FileName, tempFile.Header.ModelName, tempFile.Header.LeadingModelId);
											}

											FirmwareImageFileInfo firmwareImageFileInfo = new FirmwareImageFileInfo(tempFile.Header.FileName ?? string.Empty, tempFile.Header.Version, headerFileInfo,
																						tempFile.Header.ModelName, tempFile.Header.ModelVersion, tempFile.Header.ModelDescription,
																						tempFile.Header.LeadingModelId);

											// Only files whose header carries a file name are
											// listed. Duplicates are detected by resolving that
											// header name with GetFullPath, which resolves
											// relative names against the current directory rather
											// than the scanned one.
											if (tempFile.Header.FileName != null)
											{
												string fullFileName = Path.GetFullPath(tempFile.Header.FileName).ToLowerInvariant();
												if (!fullFilePathName.Contains(fullFileName))
												{
													fullFilePathName.Add(fullFileName);
													availableFirmwareInfo.Add(firmwareImageFileInfo);
												}
											}
										}
									}
								}
							}
							catch (NullReferenceException nullReferenceException)
							{
								OcfHostInterface.LogError("Failed to load firmware file {0} ({1}). Result {2}", firmwareFile, directoryPath, nullReferenceException.InnerException != null ? nullReferenceException.InnerException.ToString() : nullReferenceException.Message);
							}
							catch (ArgumentNullException argumentNullException)
							{
								OcfHostInterface.LogError("Failed to load firmware file {0} ({1}). Result {2}", firmwareFile, directoryPath, argumentNullException.InnerException != null ? argumentNullException.InnerException.ToString() : argumentNullException.Message);
							}
							catch (ArgumentOutOfRangeException argumentOutOfRangeException)
							{
								OcfHostInterface.LogError("Failed to load firmware file {0} ({1}). Result {2}", firmwareFile, directoryPath, argumentOutOfRangeException.InnerException != null ? argumentOutOfRangeException.InnerException.ToString() : argumentOutOfRangeException.Message);
							}
							catch (ArgumentException argumentException)
							{
								OcfHostInterface.LogError("Failed to load firmware file {0} ({1}). Result {2}", firmwareFile, directoryPath, argumentException.InnerException != null ? argumentException.InnerException.ToString() : argumentException.Message);
							}
							catch (UnauthorizedAccessException unauthorizedAccessException)
							{
								OcfHostInterface.LogError("Failed to load firmware file {0} ({1}). Result {2}", firmwareFile, directoryPath, unauthorizedAccessException.InnerException != null ? unauthorizedAccessException.InnerException.ToString() : unauthorizedAccessException.Message);
							}
							catch (System.IO.DirectoryNotFoundException directoryNotFoundException)
							{
								OcfHostInterface.LogError("Failed to load firmware file {0} ({1}). Result {2}", firmwareFile, directoryPath, directoryNotFoundException.InnerException != null ? directoryNotFoundException.InnerException.ToString() : directoryNotFoundException.Message);
							}
							catch (System.IO.PathTooLongException pathTooLongException)
							{
								OcfHostInterface.LogError("Failed to load firmware file {0} ({1}). Result {2}", firmwareFile, directoryPath, pathTooLongException.InnerException != null ? pathTooLongException.InnerException.ToString() : pathTooLongException.Message);
							}
							catch (System.NotSupportedException notSupportedException)
							{
								OcfHostInterface.LogError("Failed to load firmware file {0} ({1}). Result {2}", firmwareFile, directoryPath, notSupportedException.InnerException != null ? notSupportedException.InnerException.ToString() : notSupportedException.Message);
							}
							catch (System.IO.IOException iOException)
							{
								OcfHostInterface.LogError("Failed to load firmware file {0} ({1}). Result {2}", firmwareFile, directoryPath, iOException.InnerException != null ? iOException.InnerException.ToString() : iOException.Message);
							}
						}
					}
					catch (NullReferenceException nullReferenceException)
					{
						OcfHostInterface.LogError("Failed to load firmware files from {0} ({1}). Result {2}", directoryPath, bIncludeSubdirs, nullReferenceException.InnerException != null ? nullReferenceException.InnerException.ToString() : nullReferenceException.Message);
					}
					catch (ArgumentNullException argumentNullException)
					{
						OcfHostInterface.LogError("Failed to load firmware files from {0} ({1}). Result {2}", directoryPath, bIncludeSubdirs, argumentNullException.InnerException != null ? argumentNullException.InnerException.ToString() : argumentNullException.Message);
					}
					catch (ArgumentOutOfRangeException argumentOutOfRangeException)
					{
						OcfHostInterface.LogError("Failed to load firmware files from {0} ({1}). Result {2}", directoryPath, bIncludeSubdirs, argumentOutOfRangeException.InnerException != null ? argumentOutOfRangeException.InnerException.ToString() : argumentOutOfRangeException.Message);
					}
					catch (ArgumentException argumentException)
					{
						OcfHostInterface.LogError("Failed to load firmware files from {0} ({1}). Result {2}", directoryPath, bIncludeSubdirs, argumentException.InnerException != null ? argumentException.InnerException.ToString() : argumentException.Message);
					}
					catch (UnauthorizedAccessException unauthorizedAccessException)
					{
						OcfHostInterface.LogError("Failed to load firmware files from {0} ({1}). Result {2}", directoryPath, bIncludeSubdirs, unauthorizedAccessException.InnerException != null ? unauthorizedAccessException.InnerException.ToString() : unauthorizedAccessException.Message);
					}
					catch (System.IO.DirectoryNotFoundException directoryNotFoundException)
					{
						OcfHostInterface.LogError("Failed to load firmware files from {0} ({1}). Result {2}", directoryPath, bIncludeSubdirs, directoryNotFoundException.InnerException != null ? directoryNotFoundException.InnerException.ToString() : directoryNotFoundException.Message);
					}
					catch (System.IO.PathTooLongException pathTooLongException)
					{
						OcfHostInterface.LogError("Failed to load firmware files from {0} ({1}). Result {2}", directoryPath, bIncludeSubdirs, pathTooLongException.InnerException != null ? pathTooLongException.InnerException.ToString() : pathTooLongException.Message);
					}
					catch (System.IO.IOException iOException)
					{
						OcfHostInterface.LogError("Failed to load firmware files from {0} ({1}). Result {2}", directoryPath, bIncludeSubdirs, iOException.InnerException != null ? iOException.InnerException.ToString() : iOException.Message);
					}
				}
			}

			// The list is swapped in as one new read-only collection under the lock, replacing the
			// previous catalogue whole.
			lock (m_firmwareImageFilesLocker)
			{
				m_firmwareImageFiles = new ReadOnlyCollection<FirmwareImageFileInfo>(availableFirmwareInfo);
			}
		}

		/// <summary>
		/// Handles logical devices reported by a container outside SetPhysicalDevice's own path. An
		/// unknown logical id is registered with the reported device, while a known one keeps its
		/// stored instance. All physical ids of that stored device are then mapped and the event is
		/// raised with true, with the map lock taken inside the logical-device lock as elsewhere.
		/// </summary>
		private void OnLogicalDeviceDiscoveredPartially(object sender, LogicalDeviceDiscoveryEventArgs e)
		{
			if (m_logicalDevicesById != null)
			{
				lock (m_logicalDevicesByIdLocker)
				{
					ulong logicalDeviceId = e.DiscoveredDevice.LogicalDeviceId;
					if (!m_logicalDevicesById.TryGetValue(logicalDeviceId, out LogicalDevice logicalDevice))
					{
						logicalDevice = e.DiscoveredDevice;
						m_logicalDevicesById.Add(logicalDeviceId, logicalDevice);
					}

					foreach (ulong physicalId in logicalDevice.PhysicalDevices.Keys)
					{
						lock (m_physicalToLogicalIdLocker)
						{
							if (!m_physicalToLogicalId.ContainsKey(physicalId))
							{
								m_physicalToLogicalId.Add(physicalId, logicalDeviceId);
							}
						}
					}

					//invoke event
					LogicalDeviceDiscovered?.Invoke(this, new LogicalDeviceDiscoveryEventArgs(true, logicalDevice));
				}
			}
		}
	}
}
