using System;
using System.Collections.Generic;
using System.Globalization;

using Ixdalin.Omneo.HostInterface.Interfaces;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// This class provides helpers for reading and writing user settings
    /// from and to system persistent data.
    /// </summary>
    [Serializable]
    public class UserSettings
    {
        /// <summary>
        /// The folder name of the Firmware upgrade directory.
        /// </summary>
        private const string IMAGE_FOLDER_NAME = "Firmware";

        /// <summary>
        /// The installation image path name.
        /// </summary>
        private const string INSTALLER_IMAGE_PATH = @"Ixdalin\OMNEO";

        /// <summary>
        /// Default PSK identity that is displayed in the FWUT GUI.
        /// </summary>
        public static readonly string DEFAULT_PSK_ID_EXTERNAL = "default";

        /// <summary>
        /// Default PSK identity for OC-Updater that is constructed into the PSK identity under the hood of FWUT.
        /// </summary>
        public static readonly string DEFAULT_PSK_ID_INTERNAL = OmneoHostInterface.DefaultPskIdentity;

        /// <summary>
        /// The path to the firmware folder.
        /// </summary>
        private string m_imageFolder = string.Empty;

        /// <summary>
        /// The maximum number of upgrades.
        /// </summary>
        private int m_maxUploads = 20;

        /// <summary>
        /// True if a secure connection should be used
        /// </summary>
        private bool m_useSecureConnection = false;

        /// <summary>
        /// List of PSK identities
        /// </summary>
        private List<string> m_identities = new List<string>();

        /// <summary>
        /// The selected PSK identity
        /// </summary>
        private string m_selectedIdentity = string.Empty;

        /// <summary>
        /// The network interface index for multicast
        /// </summary>
        private int m_networkInterfaceIndex;

        /// <summary>
        /// Initializes a new instance of the UserSettings class.
        /// </summary>
        public UserSettings()
        {
            // The default is the common application data folder plus "Ixdalin\OMNEO\Firmware\",
            // with a trailing separator, for example "C:\ProgramData\Ixdalin\OMNEO\Firmware\".
            m_imageFolder = string.Format(
                CultureInfo.InvariantCulture,
                "{0}\\{1}\\{2}\\",
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                INSTALLER_IMAGE_PATH,
                IMAGE_FOLDER_NAME);
        }

        /// <summary>
        /// Gets or sets the firmware image folder
        /// </summary>
        public string ImageFolder
        {
            get
            {
                return m_imageFolder;
            }

            set
            {
                m_imageFolder = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of concurrent uploads
        /// </summary>
        public int MaxConcurrentUploads
        {
            get
            {
                return m_maxUploads;
            }

            set
            {
                // No range check is made; zero or negative values are stored as given.
                m_maxUploads = value;
            }
        }

        /// <summary>
        /// Gets or sets whether a secure connection should be used in FWUT
        /// </summary>
        public bool UserSecureConnection
        {
            get
            {
                return m_useSecureConnection;
            }

            set
            {
                m_useSecureConnection = value;
            }
        }

        /// <summary>
        /// Gets or sets the list of PSK identities
        /// </summary>
        public List<string> Identities
        {
            get
            {
                return m_identities;
            }

            set
            {
                // The list is shared by reference, and setting it to null is allowed, so readers
                // must expect null.
                m_identities = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected PSK identity
        /// </summary>
        public string SelectedIdentity
        {
            get
            {
                return m_selectedIdentity;
            }

            set
            {
                m_selectedIdentity = value;
            }
        }

        /// <summary>
        /// Gets or sets the network interface index for multicast.
        /// </summary>
        public int NetworkInterfaceIndex
        {
            get
            {
                return m_networkInterfaceIndex;
            }

            set
            {
                m_networkInterfaceIndex = value;
            }
        }
    }
}
