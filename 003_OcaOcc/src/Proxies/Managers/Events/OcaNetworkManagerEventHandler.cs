/*
 * Exposes four typed .NET events for a network manager, covering the networks, stream networks,
 * control networks and media transport networks lists. Each event is paired with a protected
 * raise_ method that hands an event args object to whichever handlers are subscribed at that
 * moment. The class derives from OcaManagerEventHandler, and the obsolete constructor forwards to
 * the overload that takes an OCF host interface and director, supplying the process-wide
 * singletons for both.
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
    public partial class OcaNetworkManagerEventHandler : OcaManagerEventHandler
    {
        protected OcaNetworkManagerEventHandler()
        {
        }

        /// <summary>
        /// Callers of this overload get the shared OcfHostInterface.Instance and
        /// DirectorInstance.Director rather than instances they choose themselves.
        /// </summary>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaNetworkManagerEventHandler(OcaONo objectNumber, OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role):this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        public event EventHandler<OcaNetworkManagerNetworksChangedEventArgs> NetworksChanged;
        protected void raise_NetworksChanged(object sender, OcaNetworkManagerNetworksChangedEventArgs e)
        {
            // Reading the event into a local before testing it keeps a concurrent unsubscribe from
            // nulling the delegate between the test and the call.
            var ev = NetworksChanged;
            if (ev != null)
            {
                ev(sender, e);
            }
        }
        public event EventHandler<OcaNetworkManagerStreamNetworksChangedEventArgs> StreamNetworksChanged;
        protected void raise_StreamNetworksChanged(object sender, OcaNetworkManagerStreamNetworksChangedEventArgs e)
        {
            var ev = StreamNetworksChanged;
            if (ev != null)
            {
                ev(sender, e);
            }
        }
        public event EventHandler<OcaNetworkManagerControlNetworksChangedEventArgs> ControlNetworksChanged;
        protected void raise_ControlNetworksChanged(object sender, OcaNetworkManagerControlNetworksChangedEventArgs e)
        {
            var ev = ControlNetworksChanged;
            if (ev != null)
            {
                ev(sender, e);
            }
        }
        public event EventHandler<OcaNetworkManagerMediaTransportNetworksChangedEventArgs> MediaTransportNetworksChanged;
        protected void raise_MediaTransportNetworksChanged(object sender, OcaNetworkManagerMediaTransportNetworksChangedEventArgs e)
        {
            var ev = MediaTransportNetworksChanged;
            if (ev != null)
            {
                ev(sender, e);
            }
        }
    }
}
