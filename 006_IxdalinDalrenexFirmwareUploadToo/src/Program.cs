/*
 * Parses the command line and, if that fails, prints usage with the usable IPv4 interfaces and
 * exits with -1. Otherwise it loads user settings and applies the interface index, the secure flag
 * and the folder of the first firmware file. It then looks up that interface's IPv4 address and
 * DNS suffix, builds the upload controller and manager, and passes the file-to-device map to the
 * console uploader. The uploader's return code becomes the exit code.
 */
using System;
using System.Diagnostics;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using Ixdalin.Omneo.FirmwareImageHandling;
using Ixdalin.Omneo.FirmwareUploadTool.Upload;

using Oca.HostInterface.Interfaces;

using Ixdalin.Omneo.DataTypes;

namespace Ixdalin.Dalrenex.FirmwareUploadTool
{
	/// <summary>
	/// This is the starting point for the Upload Tool which houses all the core functionalities required for the 
	/// Configuration and Parameters for uploading the firmware image
	/// </summary>
	internal static class Program
	{
		private static readonly string HELPTEXT = string.Format(CultureInfo.InvariantCulture,
																"\n\rSingle model usage:\r\n\t{0} /firmware CAPFWFILE /devices DEVICENAME1,..,DEVICENAMEn /interface INTERFACEID",
																Process.GetCurrentProcess().MainModule.FileName);

		private static readonly string HELPTEXT2 = string.Format(CultureInfo.InvariantCulture,
																"\n\rFor multiple models use (all CAPFW files must be in the same folder):\r\n\t{0} /firmware0 CAPFWFILE /devices0 DEVICENAME1,..,DEVICENAMEn /firmware1 CAPFWFILE2 /devices1 DEVICENAME2,..,DEVICENAME2n /interface INTERFACEID",
																Process.GetCurrentProcess().MainModule.FileName);
		private static int Main(string[] args)
		{
			// Parse returns null both on bad input and on an empty argument list, so running the
			// tool with no arguments shows the usage text.
			ConsoleCommandLineOptions options = ConsoleCommandLineOptions.Parse(args);
			if (null == options)
			{
				PrintUsage();
				return -1;
			}

			UserSettingsAccess settings = new UserSettingsAccess(true);
			settings.Load();
			settings.NetworkInterfaceIndex = (int)options.InterfaceIndex;
			settings.UseSecureConnection = options.Secure;
			// Keys.First() cannot fail here, because Parse only returns options when at least one
			// entry has a valid, existing firmware file. Only that entry's folder is used, which
			// is why the help text requires all firmware files to share one folder.
			settings.UserImageFolder = Path.GetDirectoryName(Path.GetFullPath(options.CapFWFileToDeviceNames.Keys.First()));

			// Stays IPAddress.Any when no interface has the given index or the matching one has no
			// IPv4 unicast address.
			IPAddress localAddress = IPAddress.Any;
			string dnsSuffix = null;
			foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
			{
				IPInterfaceProperties prop = netInterface.GetIPProperties();
				// Compares against the IPv4 interface index, the same number PrintUsage lists. The
				// ?. makes interfaces without IPv4 properties not match.
				if (netInterface.Supports(NetworkInterfaceComponent.IPv4) && prop.GetIPv4Properties()?.Index == options.InterfaceIndex)
				{
					localAddress = prop.UnicastAddresses.Select(a => a.Address).FirstOrDefault(a => AddressFamily.InterNetwork == a.AddressFamily) ?? localAddress;
					dnsSuffix = prop.DnsSuffix;
				}
			}

			FirmwareUploadController controller = new FirmwareUploadController(settings.PluginFolders, new Collection<OmneoComponent>
				{ OmneoComponent.PCB_OmneoCamera, OmneoComponent.PCB_OmneoSafetyCamera, OmneoComponent.PCB_OmneoLidar, OmneoComponent.PCB_OmneoViVi, OmneoComponent.LocalHost }, localAddress);
			using (FirmwareUploadManager manager = new FirmwareUploadManager(controller, null, settings.FailsafePaths, dnsSuffix))
			{
				// The manager needs the controller to be built, so it is handed back to the
				// controller afterwards and before any upload starts.
				controller.SetFirmwareUploadManager(manager);
				using (FirmwareUploaderConsole console = new FirmwareUploaderConsole(settings, manager, options.CapFWFileToDeviceNames))
				{
					// Returns 0 only when every discovered device reported Finished, and -1
					// otherwise.
					return console.UploadFirmware();
				}
			}
		}

		private static void PrintUsage()
		{
			Console.WriteLine(HELPTEXT);
			Console.WriteLine(HELPTEXT2);
			Console.WriteLine("\n\rAvailable interfaces:");
			// print out the available interfaces
			foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (OperationalStatus.Up == netInterface.OperationalStatus 
					&& NetworkInterfaceType.Loopback != netInterface.NetworkInterfaceType
					&& true == netInterface.Supports(NetworkInterfaceComponent.IPv4))
				{
					IPInterfaceProperties prop = netInterface.GetIPProperties();

					IPv4InterfaceProperties prop4 = null;
					if (null != prop)
					{
						prop4 = prop.GetIPv4Properties();
					}

					if (null != prop4)
					{
						// When an interface has no DNS suffix, the OCP.1 local registration domain
						// is shown instead.
						Console.WriteLine("  {0} \"{1}\" \"{2}\"", 
							prop4.Index, 
							String.IsNullOrEmpty(prop.DnsSuffix) ? Ocp1HostInterface.LocalRegistrationDomain : prop.DnsSuffix, 
							netInterface.Description);
					}
				}
			}
		}
	}
}
