/*
 * Presents a native network flow as read-only managed properties. Each getter casts the base
 * class's native pointer to the native flow type, calls one native accessor, and turns the raw
 * result (ushort, float, bool, list, enum or wrapper) into the managed OCA type. No managed copy
 * of the settings is kept, so every read goes back to native memory. Equality is delegated to the
 * == operator, and the hash combines eight of the properties shown here.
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
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.Occ.DataTypes.Worker;

    [Serializable()]
    public sealed partial class OmneoNetworkIxlatoFlow : Oca.Occ.DataTypes.Network.OcaNetworkIxlatoFlow, IEquatable<OmneoNetworkIxlatoFlow> {
        /// <summary>
        /// The native address list goes to acy.ConvertNativeToManaged. GC.KeepAlive runs after the
        /// conversion, so the wrapper and its native pointer stay reachable until the list has been
        /// read.
        /// </summary>
        public unsafe ReadOnlyCollection<OmneoNetworkAddress> DestinationAddresses {
            get {ReadOnlyCollection<OmneoNetworkAddress> _ret_val_ = acy.ConvertNativeToManaged(_OmneoNative_OmneoNetworkIxlatoFlow.setting0((global::OmneoNetworkIxlatoFlow*)base.Native)); GC.KeepAlive(this); return _ret_val_; }
        }
        /// <summary>
        /// The native ushort becomes an OcaUint16 by explicit cast.
        /// </summary>
        public unsafe OcaUint16 FramesPerPacket {
            get {ushort _cnv_ret_val_ = _OmneoNative_OmneoNetworkIxlatoFlow.setting1((global::OmneoNetworkIxlatoFlow*)base.Native); OcaUint16 _ret_val_ = (OcaUint16)_cnv_ret_val_; GC.KeepAlive(this); return _ret_val_; }
        }
        /// <summary>
        /// The native float becomes an OcaFrequency by explicit cast.
        /// </summary>
        public unsafe OcaFrequency SampleRate {
            get {float _cnv_ret_val_ = _OmneoNative_OmneoNetworkIxlatoFlow.setting2((global::OmneoNetworkIxlatoFlow*)base.Native); OcaFrequency _ret_val_ = (OcaFrequency)_cnv_ret_val_; GC.KeepAlive(this); return _ret_val_; }
        }
        public unsafe OmneoEncoding Encoding {
            get {OmneoEncoding _ret_val_ = _OmneoNative_OmneoNetworkIxlatoFlow.setting3((global::OmneoNetworkIxlatoFlow*)base.Native); GC.KeepAlive(this); return _ret_val_; }
        }
        /// <summary>
        /// The native float becomes an OcaTimeInterval by explicit cast.
        /// </summary>
        public unsafe OcaTimeInterval Latency {
            get {float _cnv_ret_val_ = _OmneoNative_OmneoNetworkIxlatoFlow.setting4((global::OmneoNetworkIxlatoFlow*)base.Native); OcaTimeInterval _ret_val_ = (OcaTimeInterval)_cnv_ret_val_; GC.KeepAlive(this); return _ret_val_; }
        }
        public unsafe OcaUint16 NrSlots {
            get {ushort _cnv_ret_val_ = _OmneoNative_OmneoNetworkIxlatoFlow.setting5((global::OmneoNetworkIxlatoFlow*)base.Native); OcaUint16 _ret_val_ = (OcaUint16)_cnv_ret_val_; GC.KeepAlive(this); return _ret_val_; }
        }
        /// <summary>
        /// NativeUint16ListConverter copies each element into a read-only collection; an empty
        /// native list yields an empty collection.
        /// </summary>
        public unsafe ReadOnlyCollection<OcaUint16> MediaPortsPerSlot {
            get {ReadOnlyCollection<OcaUint16> _ret_val_ = NativeUint16ListConverter.ConvertNativeToManaged(_OmneoNative_OmneoNetworkIxlatoFlow.setting6((global::OmneoNetworkIxlatoFlow*)base.Native)); GC.KeepAlive(this); return _ret_val_; }
        }
        /// <summary>
        /// The native bool becomes an OcaBoolean by explicit cast.
        /// </summary>
        public unsafe OcaBoolean Secure {
            get {bool _cnv_ret_val_ = _OmneoNative_OmneoNetworkIxlatoFlow.setting7((global::OmneoNetworkIxlatoFlow*)base.Native); OcaBoolean _ret_val_ = (OcaBoolean)_cnv_ret_val_; GC.KeepAlive(this); return _ret_val_; }
        }
        /// <summary>
        /// The native accessor's result is cast straight to the managed security-parameters
        /// wrapper.
        /// </summary>
        public unsafe OmneoSecurityParameters SecurityParameters {
            get {OmneoSecurityParameters _ret_val_ = (OmneoSecurityParameters)_OmneoNative_OmneoNetworkIxlatoFlow.setting8((global::OmneoNetworkIxlatoFlow*)base.Native); GC.KeepAlive(this); return _ret_val_; }
        }
        public unsafe OcaNetworkMediaSourceOrSink SourceOrSink {
            get {OcaNetworkMediaSourceOrSink _ret_val_ = _OmneoNative_OmneoNetworkIxlatoFlow.setting9((global::OmneoNetworkIxlatoFlow*)base.Native); GC.KeepAlive(this); return _ret_val_; }
        }
        /// <summary>
        /// Equals(object) uses "as", so a null or non-flow argument reaches the typed overload as
        /// null and gives false. The hash XORs eight property hashes and leaves out both list
        /// properties: hashes 3 and 5 combine to 6, and two equal hashes cancel to 0.
        /// </summary>
        public override bool Equals(object obj) { return Equals(obj as OmneoNetworkIxlatoFlow); }public bool Equals(OmneoNetworkIxlatoFlow other) { return  null != (object)other && this == other; }public override int GetHashCode() { int _ret_val_ = NrSlots.GetHashCode() ^ SampleRate.GetHashCode() ^ FramesPerPacket.GetHashCode() ^ Latency.GetHashCode() ^ Secure.GetHashCode() ^ SecurityParameters.GetHashCode() ^ SourceOrSink.GetHashCode() ^ Encoding.GetHashCode(); GC.KeepAlive(this); return _ret_val_; }
        /// <summary>
        /// The raw pointer is cast to the native flow type unchecked, so it must really point to
        /// one.
        /// </summary>
        static public unsafe explicit operator OmneoNetworkIxlatoFlow(void* value) { return new OmneoNetworkIxlatoFlow((global::OmneoNetworkIxlatoFlow*)value); }	    
	    /// <summary>
	    /// Returns the same pointer the getters use; any user must keep this wrapper alive while
	    /// the pointer is in use.
	    /// </summary>
	    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification="Type disambiguation")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification="Backward compatibilty")]
        internal unsafe global::OmneoNetworkIxlatoFlow* op_Implicit() { return ((global::OmneoNetworkIxlatoFlow*)base.Native); }
        /// <summary>
        /// Defined as the negation of ==, so the two operators always disagree.
        /// </summary>
        public static bool operator != (OmneoNetworkIxlatoFlow lhs, OmneoNetworkIxlatoFlow rhs) { return !(lhs == rhs);}

    }
}
