/*
 * Exposes three typed .NET events for a media clock manager, covering clock source types
 * supported, clocks and Clock3s changes. Each event is paired with a protected raise_ method that
 * derived or partial code calls to deliver an event args object to the current subscribers. The
 * class derives from OcaManagerEventHandler, and the obsolete constructor supplies the
 * process-wide host interface and director instances.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
namespace Oca.Occ.Proxies.Managers.Events
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.Proxies.Events;
    public partial class OcaMediaClockManagerEventHandler : OcaManagerEventHandler
    {
        protected OcaMediaClockManagerEventHandler()
        {
        }

        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaMediaClockManagerEventHandler(OcaONo objectNumber, OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role):this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        public event EventHandler<OcaMediaClockManagerClockSourceTypesSupportedChangedEventArgs> ClockSourceTypesSupportedChanged;
        protected void raise_ClockSourceTypesSupportedChanged(object sender, OcaMediaClockManagerClockSourceTypesSupportedChangedEventArgs e)
        {
            // Copying the delegate to a local first means that a handler removed on another thread
            // between the null check and the call cannot leave a null delegate to be invoked.
            var ev = ClockSourceTypesSupportedChanged;
            if (ev != null)
            {
                ev(sender, e);
            }
        }
        public event EventHandler<OcaMediaClockManagerClocksChangedEventArgs> ClocksChanged;
        protected void raise_ClocksChanged(object sender, OcaMediaClockManagerClocksChangedEventArgs e)
        {
            var ev = ClocksChanged;
            if (ev != null)
            {
                ev(sender, e);
            }
        }
        public event EventHandler<OcaMediaClockManagerClock3sChangedEventArgs> Clock3sChanged;
        protected void raise_Clock3sChanged(object sender, OcaMediaClockManagerClock3sChangedEventArgs e)
        {
            var ev = Clock3sChanged;
            if (ev != null)
            {
                ev(sender, e);
            }
        }
    }
}
