using System;

namespace Ixdalin.Omneo.Helpers
{
    /// <summary>
    /// Common base class that implements the IDisposable using the Dispose pattern
    /// </summary>
    [CLSCompliant(true)]
    public class BaseClass : IDisposable
    {
        /// <summary>
        /// Base class IDisposable protected constructor
        /// </summary>
        protected BaseClass() { }

        /// <summary>
        /// Destructor
        /// </summary>
        ~BaseClass()
        {
            // Finalizer path, so disposing is false and only unmanaged state may be touched.
            Dispose(false);
        }

        /// <summary>
        /// Gets a value indicating whether <see cref="Dispose()"/> has been called
        /// </summary>
        protected bool Disposed { get; private set; }

        /// <summary>
        /// Dispose here all manages and unmanaged resources
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> an explicit call to <see cref="Dispose()"/> was made;
        /// <c>false</c> indicates the call was from the finalizer
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Derived classes call this from a finally block, as ManagedThreadPool does, so
            // Disposed is set even if their own cleanup throws.
            if (!Disposed)
            {
                Disposed = true;
            }
        }

        /// <summary>
        /// Implementation of <see cref="System.IDisposable.Dispose" />.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit dispose the finalizer no longer runs, so Dispose(false) is never
            // called a second time.
            GC.SuppressFinalize(this);
        }
    }
}
