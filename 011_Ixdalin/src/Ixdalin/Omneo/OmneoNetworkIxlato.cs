/*
 * Managed agent wrapper whose three methods pass their arguments to native calls. Each converts
 * its arguments to native types and returns the native status, cast through Byte to the managed
 * OcaStatus, so the two status enums must share numeric values. GC.KeepAlive holds the wrapper
 * until each native call returns.
 */
using System;
using System.Security;
using System.Security.Permissions;

namespace Ixdalin.Omneo {
    using Oca;
    using Oca.Ocp1;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.ControlClasses;
    using Oca.Occ.ControlClasses.Agents;

    public class OmneoNetworkIxlato : Oca.Occ.ControlClasses.Agents.OcaNetworkIxlato {
        /// <summary>
        /// Passes the native pointer to the base class after casting it to the base native type.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Serialization shouldn't be used for control classes.")]
        private protected unsafe OmneoNetworkIxlato(global::OmneoNetworkIxlato* native) : base((global::OcaNetworkIxlato*)native) { }
        protected OmneoNetworkIxlato() { }
        /// <summary>
        /// The flow id is passed as a plain UInt16.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus DeleteDirectFlow(OcaUint16 flowId) {global::OcaStatus _ret_val_ = _OmneoNative_OmneoNetworkIxlato.DeleteDirectFlow((global::OmneoNetworkIxlato*)base.Native, (UInt16)flowId); GC.KeepAlive(this); return ((Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)_ret_val_); }
        /// <summary>
        /// The latency is passed as a Single.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetTxLatency(OcaTimeInterval txLatency) {global::OcaStatus _ret_val_ = _OmneoNative_OmneoNetworkIxlato.SetTxLatency((global::OmneoNetworkIxlato*)base.Native, (Single)txLatency); GC.KeepAlive(this); return ((Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)_ret_val_); }
        /// <summary>
        /// The managed mux enum is cast to its native counterpart, so both must use the same
        /// values.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetAudioLineInputMux(DataTypes.Network.OmneoAudioLineInputMux mux) {global::OcaStatus _ret_val_ = _OmneoNative_OmneoNetworkIxlato.SetAudioLineInputMux((global::OmneoNetworkIxlato*)base.Native, (global::OmneoAudioLineInputMux)mux); GC.KeepAlive(this); return ((Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)_ret_val_); }
    }
}
