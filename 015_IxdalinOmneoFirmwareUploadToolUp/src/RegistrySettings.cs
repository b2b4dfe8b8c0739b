using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Microsoft.Win32;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// This class provides helpers for reading and writing user settings
    /// from and to system persistent data.
    /// </summary>
    public class RegistrySettings
    {
        /// <summary>
        /// Base registry key for all FWUT settings.
        /// </summary>
        private const string FWUT_BASE_KEY = @"Software\Ixdalin Security Systems\OMNEO Firmware Upload Tool\";

        /// <summary>
        /// The registry key for the settings directory path for failsafe ZIP version files.
        /// </summary>
        private const string FAILSAFE_PATH = "FailsafePath";

        /// <summary>
        /// The registry key value for all search paths containing extra failsafe ZIP version files.
        /// </summary>
        private const string FAILSAFE_PATHS = "FailsafePaths";

        /// <summary>
        /// The registry key for the settings directory path for firmware upgrade directory.
        /// </summary>
        private const string FIRMWARE_PATH = "FirmwarePath";

        /// <summary>
        /// The registry key value for all search paths containing extra firmware directories.
        /// </summary>
        private const string FIRMWARE_PATHS = "FirmwarePaths";

        /// <summary>
        /// The registry key for the search sub folders setting.
        /// </summary>
        private const string INCLUDE_SUB_FOLDERS = "IncludeSubFolders";

        /// <summary>
        /// The registry key for the installation path.
        /// </summary>
        private const string INSTALL_PATH = "InstallPath";

        /// <summary>
        /// The registry key value for setting the FWUT plugin path.
        /// </summary>
        private const string PLUGIN_PATH = "PluginPath";

        /// <summary>
        /// The registry key value for all search paths containing extra plugin dlls.
        /// </summary>
        private const string PLUGIN_PATHS = "PluginPaths";

        /// <summary>
        /// The registry key for the firmware file version number
        /// </summary>
        private const string VERSION = "Version";

        /// <summary>
        /// A list of discovered failsafe paths from registry
        /// </summary>
        private readonly List<string> m_failsafePaths;

        /// <summary>
        /// A list of discovered firmware paths from the registry
        /// </summary>
        private readonly List<string> m_firmwarePaths;

        /// <summary>
        /// The user selected firmware path.
        /// </summary>
        private string m_userFirmwarePath;

        /// <summary>
        /// Whether or not to include sub-folders when checking for firmware files.
        /// </summary>
        private bool m_includeSubFolders;

        /// <summary>
        /// The FWUT installation path.
        /// </summary>
        private string m_installPath;

        /// <summary>
        /// A list of discovered plugin paths from the registry.
        /// </summary>
        private readonly List<string> m_pluginPaths;

        /// <summary>
        /// The version of the determined firmware images
        /// </summary>
        private string m_version;

        /// <summary>
        /// The registry key to access all FWUT settings.
        /// </summary>
        private readonly RegistryKey m_baseRegistryKey;

        /// <summary>
        /// A value indicating whether the instance is read-only or read/write.
        /// </summary>
        private readonly bool m_readOnly;

        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.RegistrySettings class.
        /// </summary>
        /// <param name="readOnly">
        /// True for read only operation (the store registry data operation will do nothing).
        /// </param>
        public RegistrySettings(bool readOnly)
        {
            // The lists start empty; they are filled only when Load is called, so the path
            // properties return empty collections until then.
            m_failsafePaths = new List<string>();
            m_firmwarePaths = new List<string>();
            m_pluginPaths = new List<string>();
            // This may be null if the key is missing or cannot be opened; every read and write
            // checks for that and then does nothing.
            m_baseRegistryKey = GetFWUTRegistryKey(readOnly);
            m_readOnly = readOnly;
        }

        /// <summary>
        /// Gets the readonly list of failsafe image paths from the registry
        /// </summary>
        public ReadOnlyCollection<string> FailsafePaths => new ReadOnlyCollection<string>(m_failsafePaths);

        /// <summary>
        /// Gets the readonly list of firmware image paths from the registry
        /// </summary>
        public ReadOnlyCollection<string> FirmwarePaths
        {
            // Builds the registry-listed paths, then appends the user-selected path only when no
            // entry already resolves to the same full path.
            get
            {
                // A copy is made so appending the user path never changes the stored registry
                // list.
                var firmwarePath = new List<string>(m_firmwarePaths);
                if (!string.IsNullOrEmpty(m_userFirmwarePath))
                {
                    var addUserPath = true;
                    // GetFullPath throws if the stored path is invalid, for example if it contains
                    // illegal characters.
                    var userPath = System.IO.Path.GetFullPath(m_userFirmwarePath);
                    foreach (var listedPath in firmwarePath)
                    {
                        // Paths are compared after full resolution and without case, so "C:\fw\"
                        // and "c:\FW\..\fw\" count as the same folder.
                        if (System.IO.Path.GetFullPath(listedPath).Equals(userPath, StringComparison.OrdinalIgnoreCase))
                        {
                            // The path was already found, so it is not added again.
                            addUserPath = false;
                            break;
                        }
                    }

                    if (addUserPath)
                    {
                        firmwarePath.Add(userPath);
                    }
                }

                return new ReadOnlyCollection<string>(firmwarePath);
            }
        }

        /// <summary>
        /// Gets or sets the user selected plugin firmware path.
        /// </summary>
        public string UserFirmwarePath
        {
            get
            {
                return m_userFirmwarePath;
            }

            set
            {
                m_userFirmwarePath = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not to check for firmware images
        /// in sub-folders.
        /// </summary>
        public bool IncludeSubFolders
        {
            get
            {
                return m_includeSubFolders;
            }

            set
            {
                m_includeSubFolders = value;
            }
        }

        /// <summary>
        /// Gets the application installation directory path.
        /// </summary>
        public string InstallPath => m_installPath ?? string.Empty;

        /// <summary>
        /// Gets the readonly list of plugin paths from the registry.
        /// </summary>
        public ReadOnlyCollection<string> PluginPaths => new ReadOnlyCollection<string>(m_pluginPaths);

        /// <summary>
        /// Gets the FWUT major and minor version number that is installed
        /// </summary>
        public string Version => m_version ?? string.Empty;

        /// <summary>
        /// Loads registry values from registry file.
        /// </summary>
        public void Load()
        {
            // Values are appended to the existing lists, so calling Load more than once can add an
            // entry that was added to the registry in the meantime.
            ReadRegistryValues();
        }

        /// <summary>
        /// Store registry values in registry file.
        /// </summary>
        public void Store()
        {
            // In read-only mode this does nothing, which matches the key having been opened
            // without write access.
            if (!m_readOnly)
            {
                WriteRegistryValues();
            }
        }

        /// <summary>
        /// Reads registry values from registry into fields.
        /// </summary>
        private void ReadRegistryValues()
        {
            // With no key, every field keeps its default and the getters return empty values.
            if (m_baseRegistryKey != null)
            {
                // The single plugin path value is held back here so it can be excluded from
                // PluginPaths and then appended last.
                string basePluginPath = null;
                var valueNames = m_baseRegistryKey.GetValueNames();
                foreach (var valueName in valueNames)
                {
                    switch (valueName)
                    {
                        // The single failsafe path is only added if it is non-empty and not
                        // already present, compared without case.
                        case FAILSAFE_PATH:
                            {
                                var path = ReadRegistryStringValue(m_baseRegistryKey, FAILSAFE_PATH);
                                if (string.IsNullOrEmpty(path) || m_failsafePaths.Contains(path, StringComparer.OrdinalIgnoreCase))
                                {
                                    // This break leaves only the inner block; the one after it
                                    // ends the case.
                                    break;
                                }

                                m_failsafePaths.Add(path);
                            }

                            break;

                        case FIRMWARE_PATH:
                            // This may be null if the value is missing or not a string, which
                            // leaves FirmwarePaths without a user entry.
                            m_userFirmwarePath = ReadRegistryStringValue(m_baseRegistryKey, FIRMWARE_PATH);
                            break;

                        case INCLUDE_SUB_FOLDERS:
                            // This is true only if the value is binary and its first byte is
                            // exactly 1.
                            m_includeSubFolders = ReadRegistryBoolValue(m_baseRegistryKey, INCLUDE_SUB_FOLDERS);
                            break;

                        case INSTALL_PATH:
                            m_installPath = ReadRegistryStringValue(m_baseRegistryKey, INSTALL_PATH);
                            break;

                        case PLUGIN_PATH:
                            basePluginPath = ReadRegistryStringValue(m_baseRegistryKey, PLUGIN_PATH);
                            break;

                        case VERSION:
                            m_version = ReadRegistryStringValue(m_baseRegistryKey, VERSION);
                            // Value names not listed above are ignored.
                            break;

                            // Otherwise we ignore it.
                    }
                }

                // Subkeys are handled after all values so that basePluginPath is known before the
                // plugin path list is filtered.
                var subKeyNames = m_baseRegistryKey.GetSubKeyNames();
                foreach (var subkeyname in subKeyNames)
                {
                    RegistryKey subKey;
                    string[] values;
                    // Key names are case-insensitive; Mono's registry hands them back in lower case.
                    switch (new[] { FAILSAFE_PATHS, FIRMWARE_PATHS, PLUGIN_PATHS }.FirstOrDefault(name => name.Equals(subkeyname, StringComparison.OrdinalIgnoreCase)))
                    {
                        case FAILSAFE_PATHS:
                            // OpenSubKey opens the subkey read-only. The key is never disposed
                            // here.
                            subKey = m_baseRegistryKey.OpenSubKey(FAILSAFE_PATHS);
                            if (subKey != null)
                            {
                                values = subKey.GetValueNames();
                                // Each value under the subkey is one path; the value names
                                // themselves are ignored.
                                for (var i = 0; i < values.Length; i++)
                                {
                                    var value = values[i];
                                    var path = ReadRegistryStringValue(subKey, value);
                                    // Empty values and duplicates, compared without case, are
                                    // skipped, so the list keeps the first spelling it sees.
                                    if (!string.IsNullOrEmpty(path) && !m_failsafePaths.Contains(path, StringComparer.OrdinalIgnoreCase))
                                    {
                                        m_failsafePaths.Add(path);
                                    }
                                }
                            }

                            break;

                        case FIRMWARE_PATHS:
                            subKey = m_baseRegistryKey.OpenSubKey(FIRMWARE_PATHS);
                            if (subKey != null)
                            {
                                values = subKey.GetValueNames();
                                for (var i = 0; i < values.Length; i++)
                                {
                                    var value = values[i];
                                    var path = ReadRegistryStringValue(subKey, value);
                                    if (!string.IsNullOrEmpty(path) && !m_firmwarePaths.Contains(path, StringComparer.OrdinalIgnoreCase))
                                    {
                                        m_firmwarePaths.Add(path);
                                    }
                                }
                            }

                            break;

                        case PLUGIN_PATHS:
                            subKey = m_baseRegistryKey.OpenSubKey(PLUGIN_PATHS);
                            if (subKey != null)
                            {
                                values = subKey.GetValueNames();
                                for (var i = 0; i < values.Length; i++)
                                {
                                    var value = values[i];
                                    var path = ReadRegistryStringValue(subKey, value);
                                    // Skipping the base plugin path here keeps it from appearing
                                    // twice once it is appended after the loop.
                                    if (!string.IsNullOrEmpty(path)
                                        && !m_pluginPaths.Contains(path, StringComparer.OrdinalIgnoreCase)
                                        && !path.Equals(basePluginPath, StringComparison.OrdinalIgnoreCase))
                                    {
                                        m_pluginPaths.Add(path);
                                    }
                                }
                            }

                            break;
                    }
                }

                // The base plugin path always goes last, after every path read from the subkey.
                if (!string.IsNullOrEmpty(basePluginPath))
                {
                    m_pluginPaths.Add(basePluginPath);
                }
            }
        }

        /// <summary>
        /// Writes field values into the registry.
        /// </summary>
        private void WriteRegistryValues()
        {
            // This repeats the check in Store so that any other caller added later still cannot
            // write in read-only mode.
            if (!m_readOnly)
            {
                // A null user path is not written, so an existing registry value stays as it is.
                // An empty string is written.
                if (m_userFirmwarePath != null)
                {
                    WriteRegistryValue(FIRMWARE_PATH, m_userFirmwarePath);
                }

                // The flag is stored as a one-byte binary value, which is the format
                // ReadRegistryBoolValue expects.
                WriteRegistryValue(INCLUDE_SUB_FOLDERS, m_includeSubFolders);
            }
        }

        /// <summary>
        /// Reads a registry string value from a given registry key.
        /// </summary>
        /// <param name="registryKey">
        /// The registry key to read from.
        /// </param>
        /// <param name="valueName">
        /// The registry key value name to read.
        /// </param>
        /// <returns>
        /// The registry string value or null if the value name could not be found, or not a string.
        /// </returns>
        private static string ReadRegistryStringValue(RegistryKey registryKey, string valueName)
        {
            // Non-string values, such as DWORD or binary, come back as null, the same as a missing
            // value.
            return ReadRegistryObjectValue(registryKey, valueName) as string;
        }

        /// <summary>
        /// Reads a registry boolean value from a given registry key.
        /// </summary>
        /// <param name="registryKey">
        /// The registry key to read from.
        /// </param>
        /// <param name="valueName">
        /// The registry key value name to read.
        /// </param>
        /// <returns>
        /// The registry boolean value or false if the value name could not be found, 
        /// or not a binary value as expected.
        /// </returns>
        private static bool ReadRegistryBoolValue(RegistryKey registryKey, string valueName)
        {
            var result = false;

            // Only a non-empty binary value counts; a DWORD of 1 or a string "1" reads as false.
            if (ReadRegistryObjectValue(registryKey, valueName) is byte[] bytes && bytes.Length > 0)
            {
                result = bytes[0] == 1;
            }

            return result;
        }

        /// <summary>
        /// Reads a registry value from a given registry key.
        /// </summary>
        /// <param name="registryKey">
        /// The registry key to read from.
        /// </param>
        /// <param name="valueName">
        /// The registry key value name to read.
        /// </param>
        /// <returns>
        /// The object for the registry value or null if the value name could not be found.
        /// </returns>
        private static object ReadRegistryObjectValue(RegistryKey registryKey, string valueName)
        {
            object result = null;

            if (registryKey != null)
            {
                try
                {
                    // GetValue returns null for a missing name. Access and IO failures are also
                    // turned into null so settings loading never throws.
                    result = registryKey.GetValue(valueName);
                }
                catch (System.Security.SecurityException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
                catch (System.IO.IOException)
                {
                }
                catch (System.UnauthorizedAccessException)
                {
                }
            }

            return result;
        }

        /// <summary>
        /// Writes a given string value into a given registry key using a given name.
        /// </summary>
        /// <param name="valueName">
        /// The registry key value name to write.
        /// </param>
        /// <param name="value">
        /// The string to write.
        /// </param>
        private void WriteRegistryValue(string valueName, string value)
        {
            if (m_baseRegistryKey != null)
            {
                try
                {
                    // Write failures are swallowed, so Store gives no sign that a setting was not
                    // saved.
                    m_baseRegistryKey.SetValue(valueName, value, RegistryValueKind.String);
                }
                catch (ArgumentNullException)
                {
                }
                catch (ArgumentException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
                catch (System.UnauthorizedAccessException)
                {
                }
                catch (System.Security.SecurityException)
                {
                }
                catch (System.IO.IOException)
                {
                }
            }
        }

        /// <summary>
        /// Writes a given boolean value into a given registry key using a given name.
        /// </summary>
        /// <param name="valueName">
        /// The registry key value name to write.
        /// </param>
        /// <param name="value">
        /// The boolean to write.
        /// </param>
        private void WriteRegistryValue(string valueName, bool value)
        {
            if (m_baseRegistryKey != null)
            {
                // Encode as a single byte, 1 or 0, so the value matches what ReadRegistryBoolValue
                // reads.
                var data = new byte[] { (byte)(value ? 1 : 0) };
                try
                {
                    m_baseRegistryKey.SetValue(valueName, data, RegistryValueKind.Binary);
                }
                catch (ArgumentNullException)
                {
                }
                catch (ArgumentException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
                catch (System.UnauthorizedAccessException)
                {
                }
                catch (System.Security.SecurityException)
                {
                }
                catch (System.IO.IOException)
                {
                }
            }
        }

        /// <summary>
        /// Accesses a registry key for FWUT read-only or for read/write.
        /// </summary>
        /// <param name="readOnly">
        /// True if a read-only access else this is for writing back a setting.
        /// </param>
        /// <returns>
        /// A registry key for the base FWUT key path.
        /// </returns>
        private static RegistryKey GetFWUTRegistryKey(bool readOnly)
        {
            RegistryKey registryKey = null;

            try
            {
                // The key is opened under HKEY_LOCAL_MACHINE and opened writable only when not
                // read-only. Without sufficient rights this throws SecurityException, which leaves
                // a null key. Other exception types are not caught here.
                registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(FWUT_BASE_KEY, !readOnly);
            }
            catch (ArgumentNullException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (System.Security.SecurityException)
            {
            }

            return registryKey;
        }
    }
}
