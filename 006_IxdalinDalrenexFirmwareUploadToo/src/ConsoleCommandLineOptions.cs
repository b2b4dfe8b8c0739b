using System;
using System.Collections.Generic;
using System.IO;

using Ixdalin.Omneo.FirmwareImageHandling;

using Oca.HostInterface.Interfaces;

namespace Ixdalin.Dalrenex.FirmwareUploadTool
{
	/// <summary>
	/// Stores the command line options that have been passed
	/// </summary>
	public class ConsoleCommandLineOptions
	{
		/// <summary>
		/// The index of the interface to which the OCP1.Connection must be established
		/// </summary>
		private UInt32 m_interfaceIndex;

		/// <summary>
		///  Specifies if the connection is secure or not
		/// </summary>
		private Boolean m_bSecure;

		/// <summary>
		/// The CAP Firmware Image Files and the list of devices to which each one needs to be uploaded
		/// </summary>
		private readonly Dictionary<string, List<string>> m_capFWToDevices = new Dictionary<string, List<string>>();

		/// <summary>
		/// Only created by Parse
		/// </summary>
		private ConsoleCommandLineOptions()
		{
		}

		public Boolean Secure
		{
			get
			{
				return m_bSecure;
			}
			set
			{
				m_bSecure = value;
			}
		}

		/// <summary>
		/// Gets the list of devices per CAP Firmware Image File
		/// </summary>
		public IReadOnlyDictionary<string, List<string>> CapFWFileToDeviceNames
		{
			get
			{
				return m_capFWToDevices;
			}
		}

		/// <summary>
		/// Sets the list CAP Firmware Image Files and the list of devices to which each one needs to be uploaded
		/// </summary>
		/// <param name="capFWFileToDeviceNames">A set of CAP Firmware image files and its list of devices to which it must be uploaded</param>
		public void SetCapFWFileToDeviceName(IReadOnlyList<KeyValuePair<string, List<string>>> capFWFileToDeviceNames)
		{
			if (null == capFWFileToDeviceNames)
			{
				throw new ArgumentNullException("capFWFileToDeviceNames");
			}

			m_capFWToDevices.Clear();

			foreach (KeyValuePair<string, List<string>> kvp in capFWFileToDeviceNames)
			{
				m_capFWToDevices.Add(kvp.Key, kvp.Value);
			}
		}

		public UInt32 InterfaceIndex
		{
			get
			{
				return m_interfaceIndex;
			}
			set
			{
				m_interfaceIndex = value;
			}
		}

		/// <summary>
		/// Parses the command line options passed and returns an object containing values that have been parsed
		/// </summary>
		/// <returns>null in case of failure</returns>
		public static ConsoleCommandLineOptions Parse(string[] args)
		{
			ConsoleCommandLineOptions commandLineOptions = null;
			Dictionary<Int32, KeyValuePair<string, List<string>>> capFwToDevices = new Dictionary<int, KeyValuePair<string, List<string>>>();
			List<string> allDevices = new List<string>();
			bool bSuccess = true;
			bool bSecureInput = false;
			UInt32 interfaceIndex = 0;

			if (null != args)
			{
				if (0 != args.Length)
				{
					// Every option takes exactly one value, so an odd count cannot be split into
					// name/value pairs and is rejected before any option is read.
					if (0 == (args.Length % 2))
					{
						// go over the args, the parameter name and the parameter value are separate
						for (int i = 0; true == bSuccess && i < args.Length; i += 2)
						{
							// firmware files and related devices
							if (args[i].Equals("/d", StringComparison.OrdinalIgnoreCase) || args[i].Equals("/devices", StringComparison.OrdinalIgnoreCase))
							{
								// "/d" and "/devices" without a number use index 0, so they pair
								// with "/f" or "/firmware" without a number.
								bSuccess = SetDevices(0, args[i + 1], ref allDevices, ref capFwToDevices);
							}
							else if (args[i].StartsWith("/devices", StringComparison.OrdinalIgnoreCase))
							{
								Int32 index;

								if (Int32.TryParse(args[i].Substring("/devices".Length), out index))
								{
									bSuccess = SetDevices(index, args[i + 1], ref allDevices, ref capFwToDevices);
								}
								else
								{
									// unknown tag
								}
							}
							else if (args[i].StartsWith("/d", StringComparison.OrdinalIgnoreCase))
							{
								Int32 index;

								if (Int32.TryParse(args[i].Substring("/d".Length), out index))
								{
									bSuccess = SetDevices(index, args[i + 1], ref allDevices, ref capFwToDevices);
								}
								else
								{
									// unknown tag
								}
							}
							else if (args[i].Equals("/f", StringComparison.OrdinalIgnoreCase) || args[i].Equals("/firmware", StringComparison.OrdinalIgnoreCase))
							{
								bSuccess = SetCAPFWFile(0, args[i + 1], ref capFwToDevices);
							}
							else if (args[i].StartsWith("/firmware", StringComparison.OrdinalIgnoreCase))
							{
								Int32 index;

								if (Int32.TryParse(args[i].Substring("/firmware".Length), out index))
								{
									bSuccess = SetCAPFWFile(index, args[i + 1], ref capFwToDevices);
								}
								else
								{
									// unknown tag
								}
							}
							else if (args[i].StartsWith("/f", StringComparison.OrdinalIgnoreCase))
							{
								Int32 index;

								if (Int32.TryParse(args[i].Substring("/f".Length), out index))
								{
									bSuccess = SetCAPFWFile(index, args[i + 1], ref capFwToDevices);
								}
								else
								{
									// unknown tag
								}
							}
							else if (args[i].Equals("/i", StringComparison.OrdinalIgnoreCase) || args[i].Equals("/interface", StringComparison.OrdinalIgnoreCase))
							{
								if (false == UInt32.TryParse(args[i + 1], out interfaceIndex))
								{
									Console.WriteLine("Invalid interface index ({0}), please pass one of the indices printed below", args[i + 1]);
									bSuccess = false;
								}
							}
							else if (args[i].Equals("/s", StringComparison.OrdinalIgnoreCase) || args[i].Equals("/secure", StringComparison.OrdinalIgnoreCase))
							{
								if (false == Boolean.TryParse(args[i + 1], out bSecureInput))
								{
									Console.WriteLine("Invalid secure option ({0}), please use {1} or {2}", args[i + 1], true, false);
									bSuccess = false;
								}
							}
							else
							{
								Console.WriteLine("Unknown option {0} passed", args[i]);
								bSuccess = false;
							}
						}
					}
					else
					{
						Console.WriteLine("The command line parameters that are passed are invalid, please check the usage of the tool");
						bSuccess = false;
					}
				}
			}

			// Each index needs both a file and at least one device. An index that got only
			// "/devices" has an empty file name, and one that got only "/firmware" has an empty
			// list; both fail here.
			foreach (KeyValuePair<Int32, KeyValuePair<string, List<string>>> capFAllFwDevice in capFwToDevices)
			{
				bool bCheckForFile = true;

				if (String.IsNullOrEmpty(capFAllFwDevice.Value.Key) || 0 == capFAllFwDevice.Value.Value.Count)
				{
					Console.WriteLine("Please specify a valid firmware file to be uploaded to the device(s) (index={0})", capFAllFwDevice.Key);
					bSuccess = false;
					bCheckForFile = false;
				}

				if (bCheckForFile)
				{
					if (false == System.IO.File.Exists(capFAllFwDevice.Value.Key))
					{
						Console.WriteLine("Firmware file {0} cannot be found, please specify a proper firmware file (index={1})", capFAllFwDevice.Value.Key, capFAllFwDevice.Key);
						bSuccess = false;
					}
					else
					{
						// And also validate if the CAPFW can be loaded at all
						// The image is loaded only to check that it can be loaded; it is disposed
						// at once.
						using (FirmwareImageFile firmwareImage = FirmwareImageFile.Load(capFAllFwDevice.Value.Key, true))
						{
							if (null == firmwareImage)
							{
								Console.WriteLine("Firmware file {0} cannot be loaded, please specify a proper firmware file (index={1})", capFAllFwDevice.Value.Key, capFAllFwDevice.Key);
								bSuccess = false;
							}
						}
					}
				}
			}

			// Parsing can succeed and still return null when no device was named.
			if (true == bSuccess && 0 != allDevices.Count)
			{
				commandLineOptions = new ConsoleCommandLineOptions();
				commandLineOptions.SetCapFWFileToDeviceName(new List<KeyValuePair<string, List<string>>>(capFwToDevices.Values));
				commandLineOptions.InterfaceIndex = interfaceIndex;
				commandLineOptions.Secure = bSecureInput;
			}
			else if (true == bSuccess && 0 == allDevices.Count)
			{
				// Empty args print nothing here, so the caller can treat null with no message as a
				// request for usage.
				if (null == args || 0 != args.Length)
				{
					Console.WriteLine("Please specify a valid set of devices to which the firmware file must be uploaded");
				}
			}

			return commandLineOptions;
		}

		#region Private Methods

		/// <summary>
		/// Sets the firmware file to be uploaded to the devices of the specified index
		/// </summary>
		private static bool SetCAPFWFile(Int32 index, string capFwFile, ref Dictionary<Int32, KeyValuePair<string, List<string>>> capFwToDevices)
		{
			bool bSuccess = true;
			KeyValuePair<string, List<string>> capFwPair;

			if (false == capFwToDevices.TryGetValue(index, out capFwPair))
			{
				// A firmware seen before its devices creates the entry with an empty device list,
				// which SetDevices fills later.
				capFwToDevices.Add(index, new KeyValuePair<string, List<string>>(capFwFile, new List<string>()) );
			}
			else
			{
				// An empty key means SetDevices created the entry first. KeyValuePair is
				// immutable, so the entry is replaced with the file name and keeps the same device
				// list.
				if (true == String.IsNullOrEmpty(capFwPair.Key))
				{
					// this wasn't specified
					List<string> existingDevices = capFwPair.Value;
					capFwToDevices.Remove(index);
					capFwToDevices.Add(index, new KeyValuePair<string, List<string>>(capFwFile, existingDevices));
				}
				else
				{
					Console.WriteLine("CapFw file already passed for devices of index {0}", index);
					bSuccess = false;
				}
			}

			return bSuccess;
		}



		/// <summary>
		/// Sets the devices and the list of devices to which the specified firmware must be uploaded
		/// </summary>
		private static bool SetDevices(Int32 index, string inputDevices, ref List<string> allDevices, ref Dictionary<Int32, KeyValuePair<string, List<string>>> capFwToDevices)
		{
			bool bSuccess = true;
			KeyValuePair<string, List<string>> capFwPair;

			if (false == capFwToDevices.TryGetValue(index, out capFwPair))
			{
				// A placeholder with an empty file name marks an index whose firmware is not known
				// yet.
				capFwToDevices.Add(index, new KeyValuePair<string, List<string>>(string.Empty, new List<string>()));
			}

			// Only spaces at the two ends of the whole value are trimmed. An empty item, as in
			// "a,,b" or a trailing comma, fails the whole option.
			string[] devices = inputDevices.Trim(new char[] { ' ' }).Split(new char[] { ',' });

			foreach (string device in devices)
			{
				if (true == String.IsNullOrWhiteSpace(device))
				{
					bSuccess = false;
					Console.WriteLine("Please specify a valid set of devices to which the firmware file must be uploaded (index={0}))", index);
					break;
				}

				capFwPair = capFwToDevices[index];

				// The duplicate check is case-sensitive and only within this index. allDevices can
				// hold the same name under several indices, but here it is only checked for being
				// empty.
				if (false == capFwPair.Value.Contains(device))
				{
					capFwPair.Value.Add(device);
					allDevices.Add(device);
				}
			}

			return bSuccess;
		}
		#endregion
	}
}
