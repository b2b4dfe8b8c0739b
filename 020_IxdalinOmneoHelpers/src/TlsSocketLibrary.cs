namespace Ixdalin.Omneo.Helpers
{
    using System;

    /// <summary>
    /// This class is deprecated.
    /// </summary>
    [Obsolete("Use Oca.Ocf.OcaCommandHandlerController to connect to devices instead. Implementation is made empty.")]
    public class TlsSocketLibrary
    {
        /// <summary>
        /// The private constructor forces creation through GetDefaultLibrary.
        /// </summary>
        private TlsSocketLibrary()
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance is initialized.
        /// </summary>
        public bool Initialized => true;

        /// <summary>
        /// Gets a tls socket library.
        /// </summary>
        /// <returns>
        /// Returns a new tls socket library.
        /// </returns>
        public static TlsSocketLibrary GetDefaultLibrary()
        {
            // Every call returns a new instance; nothing is cached or shared.
            return new TlsSocketLibrary();
        }
    }
}
