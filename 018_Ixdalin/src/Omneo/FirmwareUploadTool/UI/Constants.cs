using System.Drawing;

namespace Ixdalin.Omneo.FirmwareUploadTool.UI
{
    /// <summary>
    /// Colours of the device list rows: text of devices that can or cannot take the firmware, and
    /// the status cell of a good and a failed upload.
    /// </summary>
    internal static class Constants
    {
        internal static readonly Color SupportedColor = SystemColors.WindowText;
        internal static readonly Color UnsupportedColor = Color.Gray;
        internal static readonly Color StatusOKBackColor = SystemColors.Window;
        internal static readonly Color StatusFailedBackColor = Color.Red;
        internal static readonly Color StatusFailedForeColor = Color.White;
    }
}
