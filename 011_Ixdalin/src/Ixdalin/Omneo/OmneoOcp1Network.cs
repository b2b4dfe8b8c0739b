/*
 * Adds two network settings to the base Ocp1 network wrapper. Both forward to native calls and
 * return the native status cast through Byte to the managed OcaStatus. GC.KeepAlive keeps the
 * wrapper alive through each call.
 */
using System;

namespace Ixdalin.Omneo {
    using Oca.Ocp1;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoOcp1Network : Oca.Ocp1.Ocp1Network {
        /// <summary>
        /// Gives the base class the native pointer, cast to its native type.
        /// </summary>
        private protected unsafe OmneoOcp1Network(global::OmneoOcp1Network* native) : base((global::Ocp1Network*)native) { }
        protected OmneoOcp1Network() { }
        /// <summary>
        /// A null address throws before any native call.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ConfigureIpLogging(OcaUint8 logLevel, Oca.Ocp1.Ocp1NetworkAddress address) {
            if (null == (object)address) throw new System.ArgumentNullException("address");
            // The log level goes as a Byte and the address as its native pointer.
            global::OcaStatus _ret_val_ = _OmneoNative_OmneoOcp1Network.ConfigureIpLogging((global::OmneoOcp1Network*)base.Native, (Byte)logLevel, (global::Ocp1NetworkAddress*)address.op_Implicit());
            // Keeps address alive until the native call has finished with its pointer.
            GC.KeepAlive(address);
            GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)_ret_val_);
        }
        /// <summary>
        /// The managed device-type enum is cast to the native one.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetCurrentDeviceType(DataTypes.OmneoDeviceType deviceType) {
            global::OcaStatus _ret_val_ = _OmneoNative_OmneoOcp1Network.SetCurrentDeviceType((global::OmneoOcp1Network*)base.Native, (global::OmneoDeviceType)deviceType);
            GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)_ret_val_);
        }
    }
}
