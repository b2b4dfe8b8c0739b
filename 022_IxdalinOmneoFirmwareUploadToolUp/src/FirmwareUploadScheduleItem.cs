/*
 * Holds a set of logical device IDs together with the name of the firmware selected for them, both
 * fixed at construction and exposed only through getters.
 */
namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
   using System;
   using System.Collections.ObjectModel;

   public class FirmwareUploadScheduleItem
   {
      private readonly ReadOnlyCollection<UInt64> m_logicalDeviceIds;
      private readonly String m_selectedFirmware;

      /// <summary>
      /// No argument is checked, so either may be null and is returned as given.
      /// </summary>
      public FirmwareUploadScheduleItem(ReadOnlyCollection<UInt64> logicalDeviceIds, String selectedFirmware)
      {
         m_logicalDeviceIds = logicalDeviceIds;
         m_selectedFirmware = selectedFirmware;
      }

      public ReadOnlyCollection<UInt64> LogicalDeviceIds
      {
         get
         {
            return m_logicalDeviceIds;
         }
      }

      public String SelectedFirmware
      {
         get
         {
            return m_selectedFirmware;
         }
      }
   }
}
