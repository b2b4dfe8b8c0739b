/*
 * Forwards signal-channel control calls to native code. Address and string arguments are checked
 * for null, then passed as the native pointers returned by op_Implicit. GC.KeepAlive follows each
 * call, so both the argument and this wrapper stay alive until native code returns. Each native
 * status comes back through Byte as the managed OcaStatus.
 */
using System;

namespace Ixdalin.Omneo {
    using Oca.Ocp1;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.ControlClasses.Workers.Networking;

    public class OmneoNetworkSignalChannelBridge : Oca.Occ.ControlClasses.Workers.Networking.OcaNetworkSignalChannel {
        /// <summary>
        /// Casts the derived native pointer to the base native type for the base constructor.
        /// </summary>
        private protected unsafe OmneoNetworkSignalChannelBridge(global::OmneoNetworkSignalChannelBridge* native) : base((global::OcaNetworkSignalChannel*)native) { }
        protected OmneoNetworkSignalChannelBridge() { }
        /// <summary>
        /// Starts sending on one pin to the given host.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus StartSending(Oca.Ocp1.Ocp1NetworkAddress host, OcaUint8 pinIndex) {
            // Throws before any native call is made.
            if (null == (object)host) throw new System.ArgumentNullException("host");
            global::OcaStatus _ret_val_ = _OmneoNative_OmneoNetworkSignalChannelBridge.StartSending((global::OmneoNetworkSignalChannelBridge*)base.Native, (global::Ocp1NetworkAddress*)host.op_Implicit(), (Byte)pinIndex);
            // Holds host alive because native code received its raw pointer.
            GC.KeepAlive(host);
            GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)_ret_val_);
        }
        /// <summary>
        /// Takes a port as well as the host; the port goes across as a UInt16.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus StartReceiving(Oca.Ocp1.Ocp1NetworkAddress host, OcaUint16 port, OcaUint8 pinIndex) {
            if (null == (object)host) throw new System.ArgumentNullException("host");
            global::OcaStatus _ret_val_ = _OmneoNative_OmneoNetworkSignalChannelBridge.StartReceiving((global::OmneoNetworkSignalChannelBridge*)base.Native, (global::Ocp1NetworkAddress*)host.op_Implicit(), (UInt16)port, (Byte)pinIndex);
            GC.KeepAlive(host);
            GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)_ret_val_);
        }
        /// <summary>
        /// Only the host is needed to stop sending.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus StopSending(Oca.Ocp1.Ocp1NetworkAddress host) {
            if (null == (object)host) throw new System.ArgumentNullException("host");
            global::OcaStatus _ret_val_ = _OmneoNative_OmneoNetworkSignalChannelBridge.StopSending((global::OmneoNetworkSignalChannelBridge*)base.Native, (global::Ocp1NetworkAddress*)host.op_Implicit());
            GC.KeepAlive(host);
            GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)_ret_val_);
        }
        /// <summary>
        /// Takes no host and acts on this channel alone.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus StopReceiving() {
            global::OcaStatus _ret_val_ = _OmneoNative_OmneoNetworkSignalChannelBridge.StopReceiving((global::OmneoNetworkSignalChannelBridge*)base.Native);
            GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)_ret_val_);
        }
        /// <summary>
        /// Asks native code for a bool with no host argument and returns it as an OcaBoolean.
        /// </summary>
        public unsafe OcaBoolean IsConnectedTo() {
            bool _cnv_ret_val_ = _OmneoNative_OmneoNetworkSignalChannelBridge.IsConnectedTo((global::OmneoNetworkSignalChannelBridge*)base.Native);
            OcaBoolean _ret_val_ = (OcaBoolean)_cnv_ret_val_;
            GC.KeepAlive(this);
            return _ret_val_;
        }
        /// <summary>
        /// Overload that asks about one host named by an OcaString.
        /// </summary>
        public unsafe OcaBoolean IsConnectedTo(Oca.Occ.DataTypes.OcaString host) {
            if (null == (object)host) throw new System.ArgumentNullException("host");
            bool _cnv_ret_val_ = _OmneoNative_OmneoNetworkSignalChannelBridge.IsConnectedTo((global::OmneoNetworkSignalChannelBridge*)base.Native, (global::OcaString*)host.op_Implicit());
            // Released only after the native call that used host's pointer has returned.
            GC.KeepAlive(host);
            OcaBoolean _ret_val_ = (OcaBoolean)_cnv_ret_val_;
            GC.KeepAlive(this);
            return _ret_val_;
        }
    }
}
