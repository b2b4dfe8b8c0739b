using System;

namespace Ixdalin.Omneo.Helpers
{
    /// <summary>
    /// Empty logger kept for compatibility.
    /// </summary>
	[Obsolete("Use the logging interface of Oca.HostInterface.Interfaces.OcfHostInterface instead. "+
        "Implementation is made empty and will discard any logged messages.")]
	public sealed class Logger
	{
        /// <summary>
        /// Discards the message.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="args"></param>
		public static void Log(string msg, params object[] args)
		{
            // Logs should only be done via the interface provided through the Oca.HostInterface nuget package.
		}
	}
}
