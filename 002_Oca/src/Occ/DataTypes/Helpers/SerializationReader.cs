/*
 * Holds a native reader pointer used when deserializing Oca types and frees it through the dispose
 * pattern, while Reader hands the raw pointer to native calls.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Oca.Occ.DataTypes.Helpers
{
/// <summary>
/// Class used for deserializing Oca types.
/// </summary>
public partial class SerializationReader : IDisposable
{
    [SecurityCritical]
    unsafe private IOcaReader* m_native;

    private void
        FinalizerSafeHelper()
    {
        if (!m_bDisposed)
        {
            ReleaseNative();
        }
        m_bDisposed = true;
    }

    /// <summary>
    /// Get a pointer to the IOcaReader.
    /// </summary>
    unsafe internal IOcaReader* Reader
    {
        get
        {
            return m_native;
        }
    }

    /// <summary>
    /// With disposing true, the m_bDisposed flag makes repeated Dispose calls release the reader
    /// only once. The false path calls ReleaseNative directly, without reading or setting the flag.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void
        Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            FinalizerSafeHelper();
        }
        else
        {
            ReleaseNative();
        }
    }

    private bool m_bDisposed;

    /// <summary>
    /// Dispose method of SerializetionReader.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
}
