/*
 * Event data carrying one physical device ID, fixed at construction.
 */
using System;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
  public class PhysicalDeviceIdEventArgs : EventArgs
  {
    public PhysicalDeviceIdEventArgs(ulong physicalDeviceId)
    {
      PhysicalDeviceId = physicalDeviceId;
    }

    public ulong PhysicalDeviceId
    {
      get;
    }
  }
}
