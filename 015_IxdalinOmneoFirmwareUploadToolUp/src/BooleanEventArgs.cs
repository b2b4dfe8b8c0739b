using System;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// Provides data for an event that can raise with a boolean state.
    /// </summary>
    public class BooleanEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.BooleanEventArgs class.
        /// </summary>
        /// <param name="bSet">
        /// True if set, false otherwise.
        /// </param>
        public BooleanEventArgs(bool bSet)
        {
            // The meaning of "set" depends on the event that raises it; this type only carries the
            // flag.
            IsSet = bSet;
        }

        /// <summary>
        /// Gets a value indicating whether or not this event is set.
        /// </summary>
        public bool IsSet
        {
            get;
        }
    }
}
