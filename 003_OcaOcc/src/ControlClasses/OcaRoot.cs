/*
 * Wraps a native OcaRoot pointer in a managed object that exposes its object number and an unlock
 * call, and handles its disposal. Instances built from a native pointer start with
 * ShouldDeleteNative false. The parameterless constructor starts with a null pointer and the flag
 * true. Dispose() runs the disposing path, where m_isDisposed guards akgn, and then suppresses
 * finalization. The non-disposing path calls akgn without that guard.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Oca.Occ.ControlClasses
{
    using Oca.Occ.DataTypes.Framework;

    public abstract partial class OcaRoot : Oca.Ocf.Interfaces.IOcaRoot
    {
        private void DisposeOnce()
        {
            if (!m_isDisposed)
            {
                akgn();
            }
            // Set after akgn runs, so a second call through this method skips akgn.
            m_isDisposed = true;
        }

        public static OcaONo MinimumDeviceObjectONo => (OcaONo)4096u;

        public unsafe OcaONo ObjectNumber => (OcaONo)Module1.afon(m_native);

        public unsafe OcaStatus Unlock()
        {
            var status = Module1.aggz(m_native, 1);
            // Keeps this object reachable until the native call returns, so finalization cannot
            // run during it.
            System.GC.KeepAlive(this);
            // The native result is narrowed to its low byte before becoming an OcaStatus.
            return (OcaStatus)(byte)(int)status;
        }

        public bool ShouldDeleteNative
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_shouldDeleteNative;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_shouldDeleteNative = value;
            }
        }

        [SecurityCritical]
        private unsafe global::OcaRoot* m_native;
        private bool m_isDisposed;
        private bool m_shouldDeleteNative;

        private protected unsafe OcaRoot(global::OcaRoot* native)
        {
            this.m_native = native;
            this.m_isDisposed = false;
            this.m_shouldDeleteNative = false;
        }

        protected unsafe OcaRoot()
        {
            this.m_native = null;
            this.m_isDisposed = false;
            this.m_shouldDeleteNative = true;
        }

        private protected unsafe global::OcaRoot* Native { get => this.m_native; set => this.m_native = value; }

        protected bool IsDisposed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_isDisposed;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeOnce();
            }
            else
            {
                // Calls akgn without checking or setting m_isDisposed.
                akgn();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
            System.GC.KeepAlive(this);
        }
    }
}
