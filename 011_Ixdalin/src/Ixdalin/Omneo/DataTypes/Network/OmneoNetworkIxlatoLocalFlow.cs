/*
 * Presents a local flow as read-only managed properties, described by source media ports instead
 * of destination addresses. Each getter casts the base native pointer, calls one native accessor,
 * converts the result and keeps the wrapper alive through the call. Hashing reads the port list
 * through its getter and folds it in alongside five scalar settings.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Collections.ObjectModel;
using Boolean = System.Boolean;
using IntPtr = System.IntPtr;

namespace Ixdalin.Omneo.DataTypes.Network {
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Helpers;
    using Oca.Occ.DataTypes.Worker;

    [Serializable()]
    public sealed partial class OmneoNetworkIxlatoLocalFlow : Oca.Occ.DataTypes.Network.OcaNetworkIxlatoFlow, IEquatable<OmneoNetworkIxlatoLocalFlow> {
        /// <summary>
        /// NativeListConverter turns the native list of object numbers into a read-only collection.
        /// </summary>
        public unsafe ReadOnlyCollection<OcaONo> SourceMediaPorts {
            get {ReadOnlyCollection<OcaONo> _ret_val_ = NativeListConverter.ConvertNativeToManaged(_OmneoNative_OmneoNetworkIxlatoLocalFlow.setting0((global::OmneoNetworkIxlatoLocalFlow*)base.Native)); GC.KeepAlive(this); return _ret_val_; }
        }
        /// <summary>
        /// The native float becomes an OcaFrequency by explicit cast.
        /// </summary>
        public unsafe OcaFrequency SampleRate {
            get {float _cnv_ret_val_ = _OmneoNative_OmneoNetworkIxlatoLocalFlow.setting1((global::OmneoNetworkIxlatoLocalFlow*)base.Native); OcaFrequency _ret_val_ = (OcaFrequency)_cnv_ret_val_; GC.KeepAlive(this); return _ret_val_; }
        }
        public unsafe OmneoEncoding Encoding {
            get {OmneoEncoding _ret_val_ = _OmneoNative_OmneoNetworkIxlatoLocalFlow.setting2((global::OmneoNetworkIxlatoLocalFlow*)base.Native); GC.KeepAlive(this); return _ret_val_; }
        }
        public unsafe OcaUint16 NrSlots {
            // The native ushort becomes an OcaUint16 by explicit cast.
            get {ushort _cnv_ret_val_ = _OmneoNative_OmneoNetworkIxlatoLocalFlow.setting3((global::OmneoNetworkIxlatoLocalFlow*)base.Native); OcaUint16 _ret_val_ = (OcaUint16)_cnv_ret_val_; GC.KeepAlive(this); return _ret_val_; }
        }
        public unsafe ReadOnlyCollection<OcaUint16> MediaPortsPerSlot {
            // Copies the native ushort vector; an empty vector yields an empty collection.
            get {ReadOnlyCollection<OcaUint16> _ret_val_ = NativeUint16ListConverter.ConvertNativeToManaged(_OmneoNative_OmneoNetworkIxlatoLocalFlow.setting4((global::OmneoNetworkIxlatoLocalFlow*)base.Native)); GC.KeepAlive(this); return _ret_val_; }
        }
        public unsafe OcaBoolean Secure {
            get {bool _cnv_ret_val_ = _OmneoNative_OmneoNetworkIxlatoLocalFlow.setting5((global::OmneoNetworkIxlatoLocalFlow*)base.Native); OcaBoolean _ret_val_ = (OcaBoolean)_cnv_ret_val_; GC.KeepAlive(this); return _ret_val_; }
        }
        public unsafe OmneoSecurityParameters SecurityParameters {
            // The native result is cast directly to the managed wrapper type.
            get {OmneoSecurityParameters _ret_val_ = (OmneoSecurityParameters)_OmneoNative_OmneoNetworkIxlatoLocalFlow.setting6((global::OmneoNetworkIxlatoLocalFlow*)base.Native); GC.KeepAlive(this); return _ret_val_; }
        }
        /// <summary>
        /// A null or differently typed argument turns into null through "as" and compares false;
        /// otherwise the == operator decides.
        /// </summary>
        public override bool Equals(object obj) { return Equals(obj as OmneoNetworkIxlatoLocalFlow); }public bool Equals(OmneoNetworkIxlatoLocalFlow other) { return  null != (object)other && this == other; }
        public override int GetHashCode() {
            // Starts at 0, so an empty port list adds nothing to the hash.
            int _ports_hash_ = 0;
            // XOR makes the fold order-independent: ports hashing to 1 and 2 give 3 in either
            // order, and a duplicated port cancels itself out.
            foreach (OcaONo _port_ in SourceMediaPorts) { _ports_hash_ ^= _port_.GetHashCode(); }
            // MediaPortsPerSlot is left out, so flows that differ only there hash alike, which is
            // allowed for unequal objects.
            int _ret_val_ = NrSlots.GetHashCode() ^ _ports_hash_ ^ SampleRate.GetHashCode() ^ Secure.GetHashCode() ^ SecurityParameters.GetHashCode() ^ Encoding.GetHashCode(); GC.KeepAlive(this); return _ret_val_;
        }
        /// <summary>
        /// Wraps an unchecked raw pointer, which must point to a native local flow.
        /// </summary>
        static public unsafe explicit operator OmneoNetworkIxlatoLocalFlow(void* value) { return new OmneoNetworkIxlatoLocalFlow((global::OmneoNetworkIxlatoLocalFlow*)value); }	    
	    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification="Type disambiguation")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification="Backward compatibilty")]
        internal unsafe global::OmneoNetworkIxlatoLocalFlow* op_Implicit() { return ((global::OmneoNetworkIxlatoLocalFlow*)base.Native); }
        /// <summary>
        /// Negation of ==, so both operators always agree.
        /// </summary>
        public static bool operator != (OmneoNetworkIxlatoLocalFlow lhs, OmneoNetworkIxlatoLocalFlow rhs) { return !(lhs == rhs);}
    }
}
