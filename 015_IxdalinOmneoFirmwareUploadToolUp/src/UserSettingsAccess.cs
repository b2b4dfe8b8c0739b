using System;
using System.IO;
using System.Collections.ObjectModel;
using Ixdalin.Omneo.Helpers;
using Ixdalin.Omneo.Interfaces;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// Keeps settings in two stores: registry values (plugin, firmware and failsafe paths, version,
    /// install path) and an XML file with the user choices. Load and Store handle both, registry
    /// first.
    /// </summary>
    public class UserSettingsAccess : IFirmwareUploadToolSettings
    {
        #region Constants
        /// <summary>
        /// The name of the file where user settings are stored. NOTE the processor is used as part of the 
        /// filename to prevent reading a 64 bit file from a 32 bit process.
        /// </summary>
        private const string FILENAME = "FirmwareUploadToolSettingsx{0}.xml";

        /// <summary>
        /// The name of the plugin folder that contains the device plugins.
        /// </summary>
        private const string PLUGIN_FOLDER_NAME = "UploadPlugins";

        #endregion

        #region Members

        /// <summary>
        /// The specific settings file to use.
        /// </summary>
        readonly string m_settingsFilename;

        /// <summary>
        /// Stores the by default plugins path.
        /// </summary>
        readonly string m_defaultPluginFolder;

        /// <summary>
        /// The container for the user settings data.
        /// </summary>
        UserSettings m_userSettings;

        /// <summary>
        /// The registry settings.
        /// </summary>
        private readonly RegistrySettings m_registrySettings;

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor method for the UserSettingsAccess class
        /// </summary>
        public UserSettingsAccess(bool readOnlyRegistry = false)
        {
            // Store the settings file name
            m_settingsFilename = String.Format(CultureInfo.InvariantCulture, FILENAME, 
                Environment.Is64BitProcess ? "64" : "86");

            // Store the default plugin folder
            m_defaultPluginFolder = Path.Combine(Application.StartupPath, PLUGIN_FOLDER_NAME) +
                                    Path.DirectorySeparatorChar;

            // Create a new instance of user settings
            m_userSettings = new UserSettings();

            // Create a new instance of the registry settings container
            m_registrySettings = new RegistrySettings(readOnlyRegistry);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The name of the file where settings are held.
        /// </summary>
        protected string SettingsFileName => m_settingsFilename;

        /// <summary>
        /// The container for the user settings data.
        /// </summary>
        protected UserSettings UserSettings => m_userSettings;

        /// <summary>
        /// Gets the plugins path.
        /// </summary>
        public ReadOnlyCollection<String> PluginFolders
        {
            get
            {
                // A registry list with zero entries counts as unset, and the default folder is
                // used instead.
                if (m_registrySettings.PluginPaths.Count > 0)
                {
                    return m_registrySettings.PluginPaths;
                }

                // With no plugin paths in the registry, this falls back to a single folder,
                // UploadPlugins under the startup path, ending in a directory separator, so
                // callers always get at least one entry.
                return new ReadOnlyCollection<string>(new List<string>(1) { m_defaultPluginFolder });
            }
        }

        /// <summary>
        /// Gets the image folders.
        /// </summary>
        public ReadOnlyCollection<string> ImageFolders => m_registrySettings.FirmwarePaths;

        /// <summary>
        /// Gets or sets the user image folders.
        /// </summary>
        public string UserImageFolder
        {
            get { return m_registrySettings.UserFirmwarePath; }
            set { m_registrySettings.UserFirmwarePath = value; }
        }

        /// <summary>
        /// Gets or sets the IncludeSubFolders.
        /// </summary>
        public bool IncludeImageSubDirs
        {
            get { return m_registrySettings.IncludeSubFolders; }
            set { m_registrySettings.IncludeSubFolders = value; }
        }

        /// <summary>
        /// The maximum number of concurrent uploads that can be performed.
        /// </summary>
        public virtual int MaxConcurrentUploads
        {
            get
            {
                // The null check covers only the getter; the setter dereferences m_userSettings
                // directly. A missing settings object reads as 0 concurrent uploads.
                return m_userSettings?.MaxConcurrentUploads ?? 0;
            }
            set
            {
                m_userSettings.MaxConcurrentUploads = value;
            }
        }

        /// <summary>
        /// Whether to use a secure connection to upload firmware to the device(s).
        /// </summary>
        public virtual bool UseSecureConnection
        {
            get
            {
                return m_userSettings.UserSecureConnection;
            }
            set
            {
                m_userSettings.UserSecureConnection = value;
            }
        }

        /// <summary>
        /// The list of PSK identities.
        /// </summary>
        public virtual List<string> Identities
        {
            get
            {
                return m_userSettings.Identities;
            }
            set
            {
                m_userSettings.Identities = value;
            }
        }

        /// <summary>
        /// The identity selected by the user on the GUI.
        /// </summary>
        public virtual string SelectedIdentityUI
        {
            get
            {
                return m_userSettings.SelectedIdentity;
            }
            set
            {
                m_userSettings.SelectedIdentity = value;
            }
        }

        /// <summary>
        /// The identity selected by the user on the GUI
        /// If the UI identity is the external default identity, the internal default identity is returned instead
        /// </summary>
        public virtual string SelectedIdentity
        {
            get
            {
                string selectedIdentity = m_userSettings.SelectedIdentity;

                // The comparison is ordinal, so only an exact, case-sensitive match with the
                // external default identity gets mapped to the internal one.
                if (string.Equals(selectedIdentity, UserSettings.DEFAULT_PSK_ID_EXTERNAL, StringComparison.Ordinal))
                {
                    selectedIdentity = UserSettings.DEFAULT_PSK_ID_INTERNAL;
                }

                // Any other value, including null, is returned unchanged.
                return selectedIdentity;
            }
        }

        /// <summary>
        /// The index of the network interface to use for firmware upload. This is the index used by the UI and is 1 
        /// based.
        /// </summary>
        public virtual int NetworkInterfaceIndex
        {
            get
            {
                return m_userSettings.NetworkInterfaceIndex;
            }
            set
            {
                m_userSettings.NetworkInterfaceIndex = value;
            }
        }

        /// <summary>
        /// Gets the version number stored in the registry.
        /// </summary>
        public string Version => m_registrySettings.Version;

        /// <summary>
        /// Gets the install path from the registry.
        /// </summary>
        public string InstallPath => m_registrySettings.InstallPath;

        /// <summary>
        /// Gets the failsafe paths stored in the registry.
        /// </summary>
        public ReadOnlyCollection<string> FailsafePaths => m_registrySettings.FailsafePaths;
        #endregion

        #region Load and Store methods
        /// <summary>
        /// Initializes the object with the default value and
        /// attempts to load user settings from the settings file
        /// </summary>
        public virtual void Load()
        {
            // Registry settings load before the file, so a failed file read still leaves registry
            // values in place.
            m_registrySettings.Load();

            FileStream settingsFile = null;

            try
            {
                // Check to see if there is an existing user settings file on the local machine
                string fileName = Path.Combine(OmneoConstants.CommonApplicationDataFolder, 
                                               m_settingsFilename);

                // The common application data file takes priority; the per-user file is used only
                // when the common one is missing.
                if (!File.Exists(fileName))
                {
                    // There is no user settings file on the local machine so use the user application data folder
                    string userFile = Path.Combine(OmneoConstants.UserDataFolder, m_settingsFilename);

                    if (File.Exists(userFile))
                    {
                        fileName = userFile;
                    }
                }

                // If neither file exists this throws FileNotFoundException, which the catch below
                // swallows, keeping the constructor defaults.
                settingsFile = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                // Create a serializer to deserialize the contents of the settings file
                XmlSerializer userSerializer = new XmlSerializer(typeof(UserSettings));

                // create an xml reader to stream the data from the settings file
                using (XmlReader userReader = XmlReader.Create(settingsFile))
                {
                    // get an instance of our object from the deserialized data
                    object userSettings = userSerializer.Deserialize(userReader);

                    // if an object was found, set our settings data to this object
                    if (userSettings != null)
                    {
                        // A null result from deserialization keeps the existing defaults instead
                        // of replacing them.
                        m_userSettings = (UserSettings)userSettings;
                    }
                }

				// If the image folder in the settings file lies below the program files folder, then set it to default
				if( m_userSettings != null && !String.IsNullOrEmpty(m_userSettings.ImageFolder) &&
					m_userSettings.ImageFolder.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
					StringComparison.OrdinalIgnoreCase) )
				{
					// initialize the firmware upload tool settings with the default image folder
					UserSettings defaultSettings = new UserSettings();
					// An image folder under Program Files is replaced with the default that a new
					// UserSettings instance provides. The prefix check ignores case, so
					// "c:\program files\x" also matches.
					m_userSettings.ImageFolder = defaultSettings.ImageFolder;
				}
            }
            catch (FileNotFoundException)
            {
                // do nothing - the defaults are set, just return
            }
            catch (DirectoryNotFoundException)
            {
                // do nothing - the defaults are set, just return
            }
            catch (PathTooLongException)
            {
                // do nothing - the defaults are set, just return
            }
            catch (ArgumentException)
            {
                // do nothing - the defaults are set, just return
            }
            catch (InvalidOperationException)
            {
                // do nothing - the defaults are set, just return
            }
            catch (System.Security.SecurityException)
            {
                // do nothing - the defaults are set, just return
            }
            catch (UnauthorizedAccessException)
            {
                // do nothing - the defaults are set, just return
            }
            catch (IOException)
            {
                // do nothing - the defaults are set, just return
            }
            finally
            {
                // The stream is closed here rather than by the XmlReader, because an exception
                // before the using block would otherwise leave it open.
                if (settingsFile != null)
                {
                    settingsFile.Close();
                }
            }
        }

        /// <summary>
        /// Saves the current settings in the settings file
        /// </summary>
        public virtual void Store()
        {
            // The registry is written first, so a failed file write below still keeps the registry
            // changes.
            m_registrySettings.Store();

            FileStream settingsFile = null;

            try
            {
                // FileMode.Create truncates any existing file. Saving always targets the common
                // application data folder, even when Load read the per-user file.
                settingsFile = new FileStream(Path.Combine(OmneoConstants.CommonApplicationDataFolder, 
                                                           m_settingsFilename), FileMode.Create, FileAccess.Write);

                // Create an xml serializer to serialize the object data
                XmlSerializer settingsSerializer = new XmlSerializer(typeof(UserSettings));

                // Serialize the object to the settings file
                settingsSerializer.Serialize(settingsFile, m_userSettings);
            }
            catch (DirectoryNotFoundException)
            {
                // do nothing - don't write to the settings file
            }
            catch (PathTooLongException)
            {
                // do nothing - don't write to the settings file
            }
            catch (ArgumentException)
            {
                // do nothing - don't write to the settings file
            }
            catch (System.Security.SecurityException)
            {
                // do nothing - don't write to the settings file
            }
            catch (UnauthorizedAccessException)
            {
                // do nothing - don't write to the settings file
            }
            catch (IOException)
            {
                // do nothing - don't write to the settings file
            }
            finally
            {
                // Serialize writes straight to the stream, so the stream has to be closed here to
                // flush and release the file on both success and failure.
                if (settingsFile != null)
                {
                    settingsFile.Close();
                }
            }
        }
        #endregion
    }
}
