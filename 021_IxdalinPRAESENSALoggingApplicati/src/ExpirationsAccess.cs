/*
 * Reads and writes per-group logging expiration settings, stored as one table row per event group.
 * The first five columns line up with ExpirationColumns, so an enum value indexes ItemArray
 * directly. The constructor describes the six columns and loads them through the base class.
 * Readers then take values from the loaded dataSet, and UpdateValue writes changes back with
 * UpdateData.
 */
using System;
using System.Data.OleDb;

using Ixdalin.PRAESENSA.LoggingApplication.Library;

namespace Ixdalin.PRAESENSA.LoggingApplication.Server
{
  /// <summary>
  /// Access to the logging expiration settings table.
  /// </summary>
  internal class ExpirationsAccess : DataAccess
  {
    #region ExpirationColumns enum
    public enum ExpirationColumns
    { EventPeriod, EventPeriodUnit, EventOverflowFile, OverflowFileFolder, OverflowFileCriticalSize };
    #endregion

    /// <summary>
    /// Six entries: the five ExpirationColumns in enum order, then the ID column at index 5, which
    /// has no enum member.
    /// </summary>
    private ColumnInformation[] columns = new ColumnInformation[6];

    #region Constructor
    public ExpirationsAccess(String dataSource)
      : base()
    {
      tableName = "Logging Expiration";

      const int OVERFLOW_FILE_FOLDER_MAX_SIZE = 128;

      columns[0] = new ColumnInformation("Event Period", OleDbType.Integer, 4, false, false);
      columns[1] = new ColumnInformation("Event Period Unit", OleDbType.Integer, 4, false, false);
      columns[2] = new ColumnInformation("Event Overflow File", OleDbType.Boolean, 2, false, false);
      columns[3] = new ColumnInformation("Overflow File Folder", OleDbType.VarWChar, OVERFLOW_FILE_FOLDER_MAX_SIZE, false, false);
      columns[4] = new ColumnInformation("Overflow File Critical Size", OleDbType.Integer, 4, false, false);
      columns[5] = new ColumnInformation("ID", OleDbType.Integer, 4, true, false);

      // A failed load is logged, not thrown, so the object is still constructed.
      try
      {
        Initialize(dataSource, columns);
      }
      catch (Exception ex)
      {
        ServerApplication.getInstance().Log(String.Format("Failed to initialize the expiration periods. {0} (dataSource: {1})", ex.ToString(), dataSource));
      }
    }
    #endregion

    public ExpirationInformation GetExpirationInformation(EventGroup group)
    {
      try
      {
        // The row index is the numeric EventGroup value, so rows must be stored in that enum
        // order. Any failure here or in the casts below, such as a missing row or a DBNull cell,
        // returns ExpirationInformation.Default.
        System.Data.DataRow eventPeriodRow = dataSet.Tables[tableName].Rows[(int)group];

        int eventPeriod = (int)eventPeriodRow.ItemArray[(int)ExpirationsAccess.ExpirationColumns.EventPeriod];
        int eventPeriodUnit = (int) eventPeriodRow.ItemArray[(int)ExpirationsAccess.ExpirationColumns.EventPeriodUnit];
        bool eventOverflowFile = (bool) eventPeriodRow.ItemArray[(int)ExpirationsAccess.ExpirationColumns.EventOverflowFile];
        string overflowFolder = (string) eventPeriodRow.ItemArray[(int)ExpirationsAccess.ExpirationColumns.OverflowFileFolder];
        int overflowCriticalSize = (int) eventPeriodRow.ItemArray[(int)ExpirationsAccess.ExpirationColumns.OverflowFileCriticalSize];

        return new ExpirationInformation(eventPeriod, eventPeriodUnit, eventOverflowFile, overflowFolder, overflowCriticalSize);
      }
      catch(Exception)
      {
        return ExpirationInformation.Default;
      }
    }

    public void UpdateValue(EventGroup group, ExpirationsAccess.ExpirationColumns column, object newValue)
    {
      if (EventGroup.System != group)
      {
        object[] rowData = dataSet.Tables[tableName].Rows[(int)group].ItemArray;

        // DataRow.ItemArray returns a copy, so the changed array must be assigned back for the row
        // to change.
        rowData[(int)column] = newValue;
        dataSet.Tables[tableName].Rows[(int)group].ItemArray = rowData;
      }
      else
      {
        // The System group has no row of its own here and writes the value to rows 0, 1 and 2.
        for (int i = 0; i < 3; ++i) // update all groups
        {
          object[] rowData = dataSet.Tables[tableName].Rows[i].ItemArray;

          rowData[(int)column] = newValue;
          dataSet.Tables[tableName].Rows[i].ItemArray = rowData;
        }
      }

      UpdateData(); // save to data
    }

    public string OverflowFolder
    {
      get
      {
        try
        {
          // The folder is always read from row 0, whatever the group, and falls back to the
          // default on any failure.
          return (string) dataSet.Tables[tableName].Rows[0].ItemArray[(int)ExpirationsAccess.ExpirationColumns.OverflowFileFolder];
        }
        catch (Exception)
        {
          return ExpirationInformation.Default.OverflowFolder;
        }
      }
    }

    public int OverflowCriticalSize
    {
      get
      {
        // Also reads row 0, but with no fallback: a failed read throws to the caller.
        return (int)dataSet.Tables[tableName].Rows[0].ItemArray[(int)ExpirationsAccess.ExpirationColumns.OverflowFileCriticalSize];
      }
    }

  }
}
