/*
 * Event data holding a response handle and an opaque context pointer, both set once by an internal
 * constructor and exposed read-only.
 */
using System.Runtime.CompilerServices;
using System.Security;
using System;
using Oca.Occ.DataTypes;

namespace Oca.Occ.Proxies
{
    public class ResponseReceivedEventArgs : EventArgs
    {
        private OcaUint32 m_handle;
        /// <summary>
        /// Stored exactly as given; this class never dereferences it.
        /// </summary>
        private IntPtr m_context;

        public OcaUint32 Handle
        {
            get { return m_handle; }
        }

        public IntPtr Context
        {
            get { return m_context; }
        }

        internal ResponseReceivedEventArgs( OcaUint32 handle, IntPtr context )
        {
            m_handle = handle;
            m_context = context;
        }
    }
}
