/*
 * Defines event argument types that carry a session ID for keep-alive, connection-established and
 * connection-lost notifications. It also defines a process-wide static slot holding a single
 * registered director. Each argument object captures its session ID at construction and exposes it
 * read-only. The director slot starts empty, and registering a director replaces whatever the slot
 * holds.
 */
using System;
using System.Reflection;

[assembly: AssemblyVersionAttribute("3.0.0.0")]

namespace Oca.Ocf
{
    public class KeepAliveReceivedEventArgs : EventArgs
    {
        private Oca.Occ.DataTypes.Framework.OcaSessionID m_sessionID;
        public KeepAliveReceivedEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID)
        {
            this.m_sessionID = sessionID;
        }

        public Oca.Occ.DataTypes.Framework.OcaSessionID SessionID
        {
            get
            {
                return this.m_sessionID;
            }
        }
    }

    public class ConnectionEstablishedEventArgs : EventArgs
    {
        private Oca.Occ.DataTypes.Framework.OcaSessionID m_sessionID;

        public ConnectionEstablishedEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID)
        {
            this.m_sessionID = sessionID;
        }

        public Oca.Occ.DataTypes.Framework.OcaSessionID SessionID
        {
            get
            {
                return this.m_sessionID;
            }
        }
    }

    public class ConnectionLostEventArgs : EventArgs
    {
        private Oca.Occ.DataTypes.Framework.OcaSessionID m_sessionID;

        public ConnectionLostEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID)
        {
            this.m_sessionID = sessionID;
        }

        public Oca.Occ.DataTypes.Framework.OcaSessionID SessionID
        {
            get
            {
                return this.m_sessionID;
            }
        }
    }
}

namespace Oca.Ocf.Interfaces
{
    internal static class DirectorInstance
    {
        private static IOcaDirector s_director = null;

        public static IOcaDirector Director
        {
            get
            {
                // Returns null until a director is registered, and again after the held director
                // unregisters.
                return DirectorInstance.s_director;
            }
        }

        public static void RegisterDirector(IOcaDirector director)
        {
            // A null argument is ignored, so RegisterDirector cannot be used to empty the slot.
            if (null != director)
            {
                DirectorInstance.s_director = director;
            }
        }

        public static void UnregisterDirector(IOcaDirector director)
        {
            // Because the comparison is by reference, a director that unregisters after another
            // has replaced it leaves the newer one in place.
            if (object.ReferenceEquals(DirectorInstance.s_director, director))
            {
                DirectorInstance.s_director = null;
            }
        }
    }
}
