global using UtilitiesLibrary;

namespace UtilitiesLibrary
{
    /// <summary>
    /// Severity of a log message, most severe first.
    /// </summary>
    public enum LogLevel
    {
        Error,
        Warning,
        Info,
        Trace
    }
}
