/*
 * Managed proxy classes over native manager objects: each constructor passes the session, target
 * object number and event flags to OcpRootProxy, and each Dispose releases its own level before
 * handing off to the base. OcpDeviceManagerProxy turns native state-change callbacks into a
 * StateChanged event with a typed state. OcpFirmwareManagerProxy forwards host image update calls
 * to NativeMethods and returns their results as OcpStatus values. Nothing here enforces an order
 * among the update calls.
 */
using System;
using System.Runtime.ExceptionServices;

namespace Ixdalin.CAP.OCP.Proxies
{
    using Ixdalin.CAP.OCP.Data;

    public class OcpManagerProxy : OcpRootProxy
    {
        /// <summary>
        /// Protected, so only derived proxies create it; all four arguments go to OcpRootProxy
        /// unchanged.
        /// </summary>
        protected OcpManagerProxy(SessionID sessionID, OcpONo targetONo, bool registerEvents, bool createNativeEventHandler)
            : base(sessionID, targetONo, registerEvents, createNativeEventHandler)
        {
        }

        private void ReleaseManagedResources()
        {
        }

        private void ReleaseUnmanagedResources()
        {
        }

        /// <summary>
        /// On .NET Framework the attribute lets this method see corrupted-state exceptions, such as
        /// access violations from native code. The try/finally makes base.Dispose run with the same
        /// flag even if the local release throws. disposing is true on an explicit Dispose and
        /// false on the finalizer path, where only unmanaged cleanup belongs.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    ReleaseUnmanagedResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    public partial class OcpDeviceManagerProxy : OcpManagerProxy
    {
        public event EventHandler<StateChangedEventArgs> StateChanged;

        protected void raise_StateChanged(object sender, StateChangedEventArgs e)
        {
            // Copying the delegate to a local keeps a concurrent unsubscribe, between the null
            // check and the call, from causing a NullReferenceException.
            EventHandler<StateChangedEventArgs> handler = StateChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Internal entry for native notifications. The args are built even when there are no
        /// subscribers, and the sender is always this proxy.
        /// </summary>
        internal void OnStateChanged(ushort sessionID, uint emitterONo, byte state)
        {
            StateChangedEventArgs args = new StateChangedEventArgs(sessionID, emitterONo, state);
            EventHandler<StateChangedEventArgs> handler = StateChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Same managed-versus-unmanaged split as OcpManagerProxy.Dispose; the finally still
        /// reaches the base if release throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    ReleaseUnmanagedResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        public class StateChangedEventArgs : OcpRootProxy.EventArgs
        {
            private OcpDeviceState m_state;

            public OcpDeviceState State
            {
                get
                {
                    return m_state;
                }
            }

            internal StateChangedEventArgs(ushort sessionID, uint emitterONo, byte state)
                : base(sessionID, emitterONo)
            {
                // The raw byte is cast without a range check, so a value with no named
                // OcpDeviceState member passes through as its number, e.g. 200 becomes
                // (OcpDeviceState)200.
                m_state = (OcpDeviceState)state;
            }
        }
    }

    public partial class OcpFirmwareManagerProxy : OcpManagerProxy
    {
        public OcpFirmwareManagerProxy(SessionID sessionID, OcpONo targetONo, bool registerEvents, bool createNativeEventHandler)
            : base(sessionID, targetONo, registerEvents, createNativeEventHandler)
        {
        }

        /// <summary>
        /// Starts the update for this proxy's SessionID; the native integer result is cast to
        /// OcpStatus.
        /// </summary>
        public OcpStatus BeginHostProcessorImageUpdate()
        {
            return (OcpStatus)NativeMethods.BeginHostProcessorImageUpdate(SessionID);
        }

        /// <summary>
        /// Takes a caller-supplied handle rather than the session; the handle is passed to native
        /// code as given.
        /// </summary>
        public OcpStatus EndAddHostProcessorImageData(uint handle)
        {
            return (OcpStatus)NativeMethods.EndAddHostProcessorImageData(handle);
        }

        public OcpStatus EndVerifyHostProcessorImage(uint handle)
        {
            return (OcpStatus)NativeMethods.EndVerifyHostProcessorImage(handle);
        }

        /// <summary>
        /// Unlike the other update calls, this returns the native boolean directly instead of an
        /// OcpStatus.
        /// </summary>
        public bool EndHostProcessorImageUpdate()
        {
            return NativeMethods.EndHostProcessorImageUpdate(SessionID);
        }

        private void ReleaseManagedResources()
        {
        }

        private void ReleaseUnmanagedResources()
        {
        }

        /// <summary>
        /// Same dispose pattern; base.Dispose always runs after the local release attempt.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    ReleaseUnmanagedResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
