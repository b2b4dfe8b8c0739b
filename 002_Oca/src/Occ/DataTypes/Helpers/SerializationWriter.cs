using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Oca.Occ.DataTypes.Helpers
{

/// <summary>
/// Class used for serializing Oca types.
/// </summary>
public partial class SerializationWriter : IDisposable
{
    /// <summary>
    /// Native writer owned by this instance and released through ReleaseNative.
    /// </summary>
    [SecurityCritical]
    unsafe private IOcaWriter* m_native;

    private void
        FinalizerSafeHelper()
    {
        // Guards against releasing twice when Dispose is called repeatedly.
        if (!m_bDisposed)
        {
            ReleaseNative();
        }
        m_bDisposed = true;
    }

    /// <summary>
    /// Get a pointer to the IOcaWriter type.
    /// </summary>
    unsafe internal IOcaWriter* Writer
    {
        get
        {
            return m_native;
        }
    }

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
            // The finalizer path releases directly.
            ReleaseNative();
        }
    }

    private bool m_bDisposed;

    /// <summary>
    /// Dispose method of SerializationWriter.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        // Stops the finalizer from releasing again after an explicit Dispose.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
}
