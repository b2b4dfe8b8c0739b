using System;

namespace Oca.Occ.ControlClasses.Workers.Networking
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.HostInterface.Interfaces;
    /// <summary>
    /// Container class for OcaNetworkMediaPort types.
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
    public abstract unsafe class OcaNetworkMediaPort : OcaWorker
    {
        /// <summary>
        /// Sets the ONo of the network to which the port is connected
        /// </summary>
        /// <remarks>
        /// AES70-2015, section 18.4.3.3.
        /// </remarks>
        public unsafe OcaStatus SetNetwork(OcaONo network)
        {
            OcaStatus ret;
            try
            {
                // This class derives from OcaWorker, so Native is cast to the OcaNetworkMediaPort
                // native type here.
                ret = (OcaStatus)((global::OcaNetworkMediaPort*)Native)->SetNetwork(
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
            // Null is rejected because the argument becomes a native pointer.
            if (null == idAdvertised)
            {
                throw new ArgumentNullException("idAdvertised");
            }

            OcaStatus ret;
            try
            {
                ret = (OcaStatus)((global::OcaNetworkMediaPort*)Native)->SetIDAdvertised(
                        idAdvertised.op_Implicit()
                        );
            }
            finally
            {
                // The argument and this instance both stay alive until the native call has
                // returned.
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
                // The enum value is forwarded unchanged; the returned status reflects what the
                // native object accepted.
                ret = (OcaStatus)((global::OcaNetworkMediaPort*)Native)->SetSourceOrSink(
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
        private protected unsafe OcaNetworkMediaPort(global::OcaNetworkMediaPort* native) : base((global::OcaWorker*)native)
        {
        }

        /// <summary>
        /// For creating descendant instances from managed code only.
        /// </summary>
        protected OcaNetworkMediaPort()
        {
        }
    }
}
