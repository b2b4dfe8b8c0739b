/*
 * Holds the window, column and sort layout for three groups of list settings as a plain property
 * bag whose field initialisers supply the defaults. UserGuiSettingsAccess writes an instance with
 * XmlSerializer and reads it back. Reading creates the object through the implicit parameterless
 * constructor and then sets each public property found in the XML, so a property missing from a
 * saved file keeps its initial value. Each property only reads or writes its backing field, with
 * no checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ixdalin.Omneo.FirmwareUploadTool.Helpers
{
    /// <summary>
    /// Marked Serializable, but the storage shown goes through XmlSerializer, which ignores this
    /// attribute and relies on the public read-write properties instead.
    /// </summary>
    [Serializable]
    public class GuiSettings
    {
        /// <summary>
        /// The three SortOrder fields have no initialiser, so they start at the enum's zero value,
        /// SortOrder.None, until they are set or loaded.
        /// </summary>
        private SortOrder m_sortOrder;
        private SortOrder m_availableFirmwareSortOrder;
        private SortOrder m_selectFirmwareSortOrder;

        #region PRIVATE VARIABLES
        /// <summary>
        /// m_windowState has no initialiser either, so it starts at FormWindowState.Normal, that
        /// enum's zero value.
        /// </summary>
        private Size m_windowSize = new Size(1000, 750);
        private Point m_windowLocation = new Point(100, 100);
        private FormWindowState m_windowState;

        /// <summary>
        /// Twelve widths are paired by index with the twelve flags below; with these defaults only
        /// column 0 and columns 8 to 11 are visible. Both getters hand out the array itself, so
        /// changing an element through them changes these settings without calling a setter.
        /// </summary>
        private int[] m_columnWidths = new int[] { 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };
        private bool[] m_columnsVisible = new bool[] { true, false, false, false, false, false, false, false, true, true, true, true };
        /// <summary>
        /// Starts at -1, as do the other two column sort fields, and no code here checks any of
        /// them against the length of a width array.
        /// </summary>
        private int    m_columnSort = -1;

        private Size m_availableFirmwareWindowSize = new Size(850, 401);
        private Point m_availableFirmwareWindowLocation = new Point(100, 100);
        /// <summary>
        /// Six widths here and five for the select-firmware list. Nothing ties either length to the
        /// main list's twelve, and a loaded file can replace any of these arrays with one of
        /// another length.
        /// </summary>
        private int[] m_availableFirmwareColumnWidths = new int[] { 100, 98, 63, 246, 53, 560 };
        private int   m_availableFirmwareColumnSort = -1;

        private Size m_selectFirmwareWindowSize = new Size(850, 401);
        private Point m_selectFirmwareWindowLocation = new Point(100, 100);
        private int[] m_selectFirmwareColumnWidths = new int[] { 85, 65, 374, 50, 500 };
        private int m_selectFirmwareColumnSort = -1;
        

        #endregion

        #region PUBLIC PROPERTIES
        //Upload Tool properties
        public Size WindowSize
        {
            get { return m_windowSize; }
            set { m_windowSize = value; }
        }
        public Point WindowLocation
        {
            get { return m_windowLocation; }
            set { m_windowLocation = value; }
        }
        public FormWindowState WindowState
        {
            get { return m_windowState; }
            set { m_windowState = value; }
        }
        public int[] ColumnWidths
        {
            get { return m_columnWidths; }
            set { m_columnWidths = value; }
        }
        public bool[] ColumnsVisible
        {
            get { return m_columnsVisible; }
            set { m_columnsVisible = value; }
        }
        public int ColumnSort
        {
            get { return m_columnSort; }
            set { m_columnSort = value; }
        }

        public SortOrder SortOrder
        {
            get { return m_sortOrder; }
            set { m_sortOrder = value; }
        }

        //Firmware selections properties
        public Size AvailableFirmwareWindowSize
        {
            get { return m_availableFirmwareWindowSize; }
            set { m_availableFirmwareWindowSize = value; }
        }
        public Point AvailableFirmwareWindowLocation
        {
            get { return m_availableFirmwareWindowLocation; }
            set { m_availableFirmwareWindowLocation = value; }
        }
        public int[] AvailableFirmwareColumnWidths
        {
            get { return m_availableFirmwareColumnWidths; }
            set { m_availableFirmwareColumnWidths = value; }
        }
        public int AvailableFirmwareColumnSort
        {
            get { return m_availableFirmwareColumnSort; }
            set { m_availableFirmwareColumnSort = value; }
        }

        public SortOrder AvailableFirmwareSortOrder
        {
            get { return m_availableFirmwareSortOrder; }
            set { m_availableFirmwareSortOrder = value; }
        }

        //Select firmware properties
        public Size SelectFirmwareWindowSize
        {
            get { return m_selectFirmwareWindowSize; }
            set { m_selectFirmwareWindowSize = value; }
        }
        public Point SelectFirmwareWindowLocation
        {
            get { return m_selectFirmwareWindowLocation; }
            set { m_selectFirmwareWindowLocation = value; }
        }
        public int[] SelectFirmwareColumnWidths
        {
            get { return m_selectFirmwareColumnWidths; }
            set { m_selectFirmwareColumnWidths = value; }
        }
        public int SelectFirmwareColumnSort
        {
            get { return m_selectFirmwareColumnSort; }
            set { m_selectFirmwareColumnSort = value; }
        }

        public SortOrder SelectFirmwareSortOrder
        {
            get { return m_selectFirmwareSortOrder; }
            set { m_selectFirmwareSortOrder = value; }
        }
        #endregion
    }
}
