/*
 * Serves the upload tool's settings from two places: tool and network values are forwarded to
 * UserSettings, while window, column and sort layout lives in a private GuiSettings instance. Load
 * and Store first run the base class's version. They then read or write that GuiSettings instance
 * as XML in the per-user, per-assembly isolated storage file named by SettingsFileName. Until Load
 * succeeds, the layout properties return the GuiSettings defaults, and layout changes reach disk
 * only when Store is called.
 */
using Ixdalin.Omneo.Interfaces;
using Ixdalin.Omneo.FirmwareUploadTool.Upload;
using System.Collections.Generic;
using System.Drawing;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using System.IO;
using System;
using System.Xml.Serialization;
using System.Xml;

namespace Ixdalin.Omneo.FirmwareUploadTool.Helpers
{
    public class UserGuiSettingsAccess : UserSettingsAccess, IFirmwareUploadToolGuiSettings
    {
        #region PRIVATE VARIABLES
        /// <summary>
        /// Created with defaults so the layout properties work before or without Load. Load
        /// replaces this whole object when a saved file deserialises, instead of copying values
        /// into it.
        /// </summary>
        private GuiSettings m_guiSettings = new GuiSettings();
        #endregion

        #region IFirmwareUploadToolSettings - PUBLIC PROPERTIES OVERRIDE
        #region FIRMWARE UPLOAD TOOL SETTINGS
        /// <summary>
        /// Reads and writes go straight through to UserSettings; this class keeps no copy of these
        /// values.
        /// </summary>
        public override int MaxConcurrentUploads
        {
            get
            {
                return UserSettings.MaxConcurrentUploads;
            }
            set
            {
                UserSettings.MaxConcurrentUploads = value;
            }
        }
        /// <summary>
        /// Maps to UserSettings.UserSecureConnection in both directions.
        /// </summary>
        public override bool UseSecureConnection
        {
            get
            {
                return UserSettings.UserSecureConnection;
            }
            set
            {
                UserSettings.UserSecureConnection = value;
            }
        }
        public override List<string> Identities
        {
            get
            {
                return UserSettings.Identities;
            }
            set
            {
                UserSettings.Identities = value;
            }
        }
        /// <summary>
        /// Returns and stores the raw stored identity, including the external default;
        /// SelectedIdentity below is the read-only view that swaps that default for the internal
        /// one.
        /// </summary>
        public override string SelectedIdentityUI
        {
            get
            {
                return UserSettings.SelectedIdentity;
            }
            set
            {
                UserSettings.SelectedIdentity = value;
            }
        }
        public override string SelectedIdentity
        {
            get
            {
                string selectedId = UserSettings.SelectedIdentity;

                // This is an ordinal, case-sensitive match: only exactly DEFAULT_PSK_ID_EXTERNAL
                // is replaced by DEFAULT_PSK_ID_INTERNAL, and null, empty or any other identity is
                // returned unchanged. For example, after the external default is picked,
                // SelectedIdentityUI still reports it while this property reports the internal
                // one.
                if ((!String.IsNullOrEmpty(selectedId)) && 
                    (selectedId.Equals(Upload.UserSettings.DEFAULT_PSK_ID_EXTERNAL, StringComparison.Ordinal)))
                {
                    selectedId = Upload.UserSettings.DEFAULT_PSK_ID_INTERNAL;
                }

                return selectedId;
            }
        }
        #endregion
        #endregion

        #region IFirmwareUploadToolSettings - PUBLIC PROPERTIES
        #region GUI SETTINGS
        /// <summary>
        /// The GUI properties below only forward to m_guiSettings, so they reflect whichever
        /// GuiSettings instance is current. That includes the same array references for the width
        /// and visibility lists.
        /// </summary>
        public Size WindowSize
        {
            get
            {
                return m_guiSettings.WindowSize;
            }
            set
            {
                m_guiSettings.WindowSize = value;
            }
        }
        public Point WindowLocation
        {
            get
            {
                return m_guiSettings.WindowLocation;
            }
            set
            {
                m_guiSettings.WindowLocation = value;
            }
        }
        public FormWindowState WindowState
        {
            get
            {
                return m_guiSettings.WindowState;
            }
            set
            {
                m_guiSettings.WindowState = value;
            }
        }
        public int[] ColumnWidths
        {
            get
            {
                return m_guiSettings.ColumnWidths;
            }
            set
            {
                m_guiSettings.ColumnWidths = value;
            }
        }
        public bool[] ColumnsVisible
        {
            get
            {
                return m_guiSettings.ColumnsVisible;
            }
            set
            {
                m_guiSettings.ColumnsVisible = value;
            }
        }
        #endregion

        #region ProductFirmwareManager SETTINGS
        public override int NetworkInterfaceIndex
        {
            get
            {
                return UserSettings.NetworkInterfaceIndex;
            }
            set
            {
                UserSettings.NetworkInterfaceIndex = value;
            }
        }
        #endregion

        #region IUploadTool SETTINGS
        public int ColumnSort
        {
            get
            {
                return m_guiSettings.ColumnSort;
            }
            set
            {
                m_guiSettings.ColumnSort = value;
            }
        }
        public SortOrder SortOrder
        {
            get
            {
                return m_guiSettings.SortOrder;
            }
            set
            {
                m_guiSettings.SortOrder = value;
            }
        }

        public Size AvailableFirmwareWindowSize
        {
            get
            {
                return m_guiSettings.AvailableFirmwareWindowSize;
            }
            set
            {
                m_guiSettings.AvailableFirmwareWindowSize = value;
            }
        }
        public Point AvailableFirmwareWindowLocation
        {
            get
            {
                return m_guiSettings.AvailableFirmwareWindowLocation;
            }
            set
            {
                m_guiSettings.AvailableFirmwareWindowLocation = value;
            }
        }
        public int[] AvailableFirmwareColumnWidths
        {
            get
            {
                return m_guiSettings.AvailableFirmwareColumnWidths;
            }
            set
            {
                m_guiSettings.AvailableFirmwareColumnWidths = value;
            }
        }
        public int AvailableFirmwareColumnSort
        {
            get
            {
                return m_guiSettings.AvailableFirmwareColumnSort;
            }
            set
            {
                m_guiSettings.AvailableFirmwareColumnSort = value;
            }
        }
        public SortOrder AvailableFirmwareSortOrder
        {
            get
            {
                return m_guiSettings.AvailableFirmwareSortOrder;
            }
            set
            {
                m_guiSettings.AvailableFirmwareSortOrder = value;
            }
        }

        public Size SelectFirmwareWindowSize
        {
            get
            {
                return m_guiSettings.SelectFirmwareWindowSize;
            }
            set
            {
                m_guiSettings.SelectFirmwareWindowSize = value;
            }
        }
        public Point SelectFirmwareWindowLocation
        {
            get
            {
                return m_guiSettings.SelectFirmwareWindowLocation;
            }
            set
            {
                m_guiSettings.SelectFirmwareWindowLocation = value;
            }
        }
        public int[] SelectFirmwareColumnWidths
        {
            get
            {
                return m_guiSettings.SelectFirmwareColumnWidths;
            }
            set
            {
                m_guiSettings.SelectFirmwareColumnWidths = value;
            }
        }
        public int SelectFirmwareColumnSort
        {
            get
            {
                return m_guiSettings.SelectFirmwareColumnSort;
            }
            set
            {
                m_guiSettings.SelectFirmwareColumnSort = value;
            }
        }
        public SortOrder SelectFirmwareSortOrder
        {
            get
            {
                return m_guiSettings.SelectFirmwareSortOrder;
            }
            set
            {
                m_guiSettings.SelectFirmwareSortOrder = value;
            }
        }
        #endregion
        #endregion

        #region PUBLIC FUNCTIONS
 
        /// <summary>
        /// Passes false to the base constructor and adds nothing; the layout comes only from the
        /// field initialiser until Load runs.
        /// </summary>
        public UserGuiSettingsAccess()
            : base(false)
        {
        }
      
        /// <summary>
        /// Load settings from storage
        /// </summary>
        public override void Load()
        {
            // Base settings are loaded before the GUI file is opened. A missing or unreadable GUI
            // file therefore leaves them loaded and leaves the layout at its current values.
            base.Load();

			// Read settings file
			IsolatedStorageFile isolatedStorageFile = null;
			IsolatedStorageFileStream filestream = null;

            try
            {
				// Opens the user-scoped store for this assembly. A SecurityException or
				// IsolatedStorageException here or later is caught below and leaves m_guiSettings
				// as it was.
				isolatedStorageFile = IsolatedStorageFile.GetUserStoreForAssembly();
				// FileMode.Open throws FileNotFoundException when nothing has been stored yet;
				// that case is silent and keeps the defaults.
				filestream = new IsolatedStorageFileStream(this.SettingsFileName,
							FileMode.Open, FileAccess.Read, isolatedStorageFile);

				XmlSerializer serializer = new XmlSerializer(typeof(GuiSettings));

                // XmlReader.Create over a stream does not close it under default settings, so the
                // finally block still closes filestream itself.
                using (XmlReader reader = XmlReader.Create(filestream))
                {
                    // Assigned only after Deserialize returns. XmlSerializer reports malformed or
                    // mismatched XML as InvalidOperationException, which is caught, so a broken
                    // file keeps the previous settings object whole rather than a half-read one.
                    m_guiSettings = (GuiSettings)serializer.Deserialize(reader);
                }
			}
			catch (FileNotFoundException)
			{
				// No settings saved yet
			}
			catch (System.Security.SecurityException)
			{
			}
			catch (IsolatedStorageException)
			{
			}
			catch (InvalidOperationException)
			{
			}
			finally
			{
				// The stream is closed before the store that owns it. Each is null-checked because
				// the exception may come before either was created.
				if (filestream != null)
				{
					filestream.Close();
				}
				if (isolatedStorageFile != null)
				{
					isolatedStorageFile.Close();
				}
			}
		}

        /// <summary>
        /// Store settings to storage
        /// </summary>
        public override void Store()
        {
            // Base settings are written first, so they stay written even if the GUI write below
            // fails.
            base.Store();

			// Write settings file
			if (m_guiSettings != null)
			{
				IsolatedStorageFile isolatedStorageFile = null;
				IsolatedStorageFileStream filestream = null;

				try
				{
					isolatedStorageFile = IsolatedStorageFile.GetUserStoreForAssembly();
					// FileMode.Create replaces any existing file, so the whole GuiSettings object
					// is rewritten each time rather than merged.
					filestream = new IsolatedStorageFileStream(this.SettingsFileName,
						FileMode.Create, FileAccess.Write, isolatedStorageFile);

					XmlSerializer serializer = new XmlSerializer(typeof(GuiSettings));

					// Serialises straight to the stream. Exceptions other than the two caught
					// here, such as I/O errors, propagate to the caller once the finally block has
					// closed both handles.
					serializer.Serialize(filestream, m_guiSettings);
				}
				catch (System.Security.SecurityException)
				{
				}
				catch (IsolatedStorageException)
				{
				}
				finally
				{
					if (filestream != null)
					{
						filestream.Close();
					}
					if (isolatedStorageFile != null)
					{
						isolatedStorageFile.Close();
					}
				}
			}
		}
		#endregion
	}
}
