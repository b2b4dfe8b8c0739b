using Ixdalin.Omneo.Helpers;
using Ixdalin.Omneo.DataTypes;
using Ixdalin.Omneo.Interfaces;
using Ixdalin.Omneo.FirmwareUploadTool.Properties;
using Ixdalin.Omneo.FirmwareUploadTool.Upload;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.Omneo.Gui;
using Ixdalin.Windows.Native;

namespace Ixdalin.Omneo.FirmwareUploadTool.Helpers
{
    public class FirmwareUploadFactory : IFirmwareUploadFactory
	{
        #region FUNCTIONS

        /// <summary>
        /// For a given user settings index, identify is it is valid and if not
        /// select a new interface index and return it
        /// </summary>
        /// <param name="userSettings">User settings object</param>
        /// <param name="selectedIndexName">OS name of selected NIC</param>
        /// <param name="dnsSuffix">DNS suffix for selected NIC</param>
        /// <param name="unicastAddresses">Addresses bound to selected NIC</param>
        /// <returns>NIC index. It may new or the same as before</returns>
        public int GetNetworkInterfaceIndex(IFirmwareUploadToolSettings userSettings, out string selectedIndexName, out string dnsSuffix, out UnicastIPAddressInformationCollection unicastAddresses)
		{
            if (userSettings == null)
            {
                throw new ArgumentNullException("userSettings");
            }

			// Check if Adapter is still the same
			int? nic = userSettings.NetworkInterfaceIndex;
		    // cancelReset is required by the selector's ref signature; its value after the call is
		    // not read here.
		    bool cancelReset = false;
			// nic starts as the stored index and is passed by ref, so the selector can replace it
			// with the user's choice or set it to null.
			NICSelector.SelectNIC(SplashScreen.SplashForm, Resources.ToolName, Resources.SelectNIC, true, false, ref nic, out selectedIndexName, out dnsSuffix, ref cancelReset, out unicastAddresses);

 			// A null nic falls back to the stored index, so the caller always receives an index
 			// even when nothing new was chosen.
 			if (nic != null)
            {
			    return (int) nic;
			}
			
            return userSettings.NetworkInterfaceIndex;
		}

        /// <summary>
        /// Create a fail safe updater
        /// </summary>
        /// <param name="localAddress">Address the Failsafe updater should bind to (local host)</param>
        /// <param name="interfaceName">NIC interface name</param>
        /// <param name="updater">Failsafe updater, null if the failsafe updater could not be created</param>
        /// <returns>True if the updater could be created, otherwise false</returns>
        public bool CreateFailsafeUpdater(IPAddress localAddress, string interfaceName, out IFailsafeUpdater updater)
        {
			bool ret = true;
            IPAddress subnet, mask;
            updater = null;

			try
			{
                // The updater needs a private IPv4 subnet that the routing table does not already
                // use; when none is free, the method warns but still returns true with updater
                // left null.
                if (IPRoutingTableHelper.GetFreeIPv4PrivateSubnet(localAddress, out subnet, out mask))
				{
                    updater = new FailsafeUpdater(subnet, mask);
				}
				else
				{
                    ShowMessageBox(SplashScreen.SplashForm, String.Format(CultureInfo.CurrentCulture, "{0}", Resources.FailsafeNotAvailable), MessageBoxIcon.Warning);
				}
			}
			catch(NullReferenceException)
			{
			    ShowMessageBox(SplashScreen.SplashForm, String.Format(CultureInfo.CurrentCulture, Resources.NICNotOperational, interfaceName), MessageBoxIcon.Warning);
				ret = false;
			}

            return ret;
		}

        /// <summary>
        /// Create and return a firmware upload manager
        /// </summary>
        /// <param name="userSettings">User settings object</param>
        /// <param name="localAddress">Address that the firmware upload manager should bind to (local host)</param>
        /// <param name="failsafeUpdater">Failsafe updater to use, may be null</param>
        /// <param name="dnsSuffix">DNS suffix to restore</param>
        /// <returns></returns>
        public IFirmwareUploadManager CreateFirmwareUploadManager(IFirmwareUploadToolSettings userSettings, IPAddress localAddress, IFailsafeUpdater failsafeUpdater, string dnsSuffix)
        {
            if (userSettings == null)
            {
                throw new ArgumentNullException("userSettings");
            }

            // Only these component types are handed to the controller as uploadable; add new
            // device types here.
            var uploadableComponents = new Collection<OmneoComponent>()
                {
                    OmneoComponent.PCB_OmneoCamera,
                    OmneoComponent.PCB_OmneoSafetyCamera,
                    OmneoComponent.PCB_OmneoLidar,
                    OmneoComponent.PCB_OmneoViVi,
                    OmneoComponent.LocalHost,
                };

            // The controller and manager refer to each other, so the controller is built first and
            // given its manager after the manager exists.
            FirmwareUploadController controller = new FirmwareUploadController(userSettings.PluginFolders, uploadableComponents, localAddress);

            FirmwareUploadManager ret = new FirmwareUploadManager(controller, failsafeUpdater, userSettings.FailsafePaths, dnsSuffix);

            controller.SetFirmwareUploadManager(ret);

            return ret;
        }

        /// <summary>
        /// Destroy firmware upload manager
        /// </summary>
        /// <param name="manager">Manager</param>
        public void DestroyFirmwareUploadManager(IFirmwareUploadManager manager)
        {
            // A null manager is ignored, so callers can destroy unconditionally.
            if (manager != null)
            {
                manager.Dispose();
            }
        }
 
        /// <summary>
        /// Notify the user that the NIC has become unavailable
        /// </summary>
        /// <param name="interfaceName">NIC interface name</param>
        public void UserNotifyNetworkInterfaceNotOperational(string interfaceName)
        {
            ShowMessageBox(SplashScreen.SplashForm, String.Format(CultureInfo.CurrentCulture, Resources.NICNotOperational, interfaceName), MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Notify the user that there are no network interfaces available
        /// </summary>
        /// <param name="interfaceName">NIC interface name</param>
        public void UserNotifyNoNetworkInterfaceOperational(string interfaceName)
        {
            // The interfaceName argument is not used because this message has no placeholder.
            ShowMessageBox(SplashScreen.SplashForm, String.Format(CultureInfo.CurrentCulture, Resources.NoNICOperational), MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Helper to show a message box
        /// </summary>
        /// <param name="owner">Form that owns the message box</param>
        /// <param name="text">Text to display</param>
        /// <param name="icon">Icon to display</param>
        internal static void ShowMessageBox(Form owner, string text, MessageBoxIcon icon)
        {
			// The event makes the call block until the message box has been closed, even when the
			// box is marshalled to the owner's UI thread.
			using (AutoResetEvent semaphore = new AutoResetEvent(false))
			{
				// A call from a worker thread is posted to the owner's thread, and that re-entrant
				// call then shows the box directly; a null owner always shows on the calling
				// thread.
				if (owner != null && owner.InvokeRequired)
				{
					owner.BeginInvoke((MethodInvoker)delegate()
					{
						FirmwareUploadFactory.ShowMessageBox(owner, text, icon);
						
						semaphore.Set();
					});
				}
				else
				{
					MessageBox.Show(owner, text, Resources.ToolName, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1);

                    semaphore.Set();
				}

				// On the marshalled path this waits for the delegate to Set; if the owner's UI
				// thread is itself blocked waiting on this caller, the two would deadlock.
				semaphore.WaitOne();
			}
		}
        #endregion
    }
}
