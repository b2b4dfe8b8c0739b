using System;

namespace Oca.Occ.ControlClasses.Workers.Networking
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.Occ.ControlClasses.Workers.BlockMatrix;
    using Oca.HostInterface.Interfaces;
    /// <summary>
    /// Container class for OcaBasicNetworkMediaPort types.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is no longer used since AES70-2018. It is retained to stay backwards compatibility.
    /// </para>
    /// <para>
    /// Since the class trigger mechanism directly calls the wrapper class regardless of the implementation class,
    /// the constructor and member functions being called via the trigger mechanism should never take desired managed
    /// classes, but instead always be supplied with native pointers. This is necessary since at the time of a class trigger
    /// the managed instance is being constructed, so it cannot, even if it were possible, be used yet.
    /// </para>
    /// </remarks>
    [Obsolete("This control class is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public abstract unsafe class OcaBasicNetworkMediaPort : OcaBasicWorker
    {
        /// <summary>
        /// Sets the ONo of the network to which the port is connected
        /// </summary>
        /// <remarks>
        /// AES70-2015, section 18.4.3.3.
        /// </remarks>
        public unsafe OcaStatus SetNetwork(OcaONo network)
        {
            // Casts Native to the legacy basic port type; Native must really point at such an
            // object.
            OcaStatus ret;
            try
            {
                ret = (OcaStatus)((global::OcaBasicNetworkMediaPort*)Native)->SetNetwork(
                        (uint)network
                        );
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return ret;
        }


        /// <summary>
        /// Sets the media port identifier with which the port is advertised on the network
        /// </summary>
        /// <remarks>
        /// AES70-2015, section 18.4.3.4.
        /// </remarks>
        public unsafe OcaStatus SetIDAdvertised(OcaNetworkMediaPortID idAdvertised)
        {
            // The advertised ID is passed as a native pointer, so null is rejected.
            if (null == idAdvertised)
            {
                throw new ArgumentNullException("idAdvertised");
            }

            OcaStatus ret;
            try
            {
                ret = (OcaStatus)((global::OcaBasicNetworkMediaPort*)Native)->SetIDAdvertised(
                        idAdvertised.op_Implicit()
                        );
            }
            finally
            {
                // The ID is kept reachable until the native call has returned.
                GC.KeepAlive(idAdvertised);
                GC.KeepAlive(this);
            }
            return ret;
        }

        /// <summary>
        /// Code for port signal direction, network to port (source) or port to network (sink)
        /// </summary>
        /// <remarks>
        /// AES70-2015, section 18.4.3.5.
        /// </remarks>
        public unsafe OcaStatus SetSourceOrSink(OcaNetworkMediaSourceOrSink sourceOrSink)
        {
            OcaStatus ret;
            try
            {
                // The enum value is passed straight through without any conversion.
                ret = (OcaStatus)((global::OcaBasicNetworkMediaPort*)Native)->SetSourceOrSink(
                        sourceOrSink
                        );
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return ret;
        }

        /// <summary>
        /// For creating instances via the ClassTrigger mechanism.
        /// </summary>
        /// <param name="native"></param>
        private protected unsafe OcaBasicNetworkMediaPort(global::OcaBasicNetworkMediaPort* native) : base((global::OcaBasicWorker*)native)
        {
        }

        /// <summary>
        /// For creating descendant instances from managed code only.
        /// </summary>
        protected OcaBasicNetworkMediaPort()
        {
        }
    }
}
