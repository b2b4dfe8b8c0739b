/*
 * Ties the managed OcaNetworkSystemInterfaceDescriptor to a native block whose model pairs an
 * opaque parameter blob with the interface's own network address. NativeMethods builds a block by
 * copying one or from a blob and an address block, and returns each part as a newly allocated
 * native value. It also compares two blocks. The managed class adopts or deserializes a pointer,
 * saves the model's encoding under "byteStream", and frees the block in ReleaseNative.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Network.OcaNetworkSystemInterfaceDescriptor.</summary>
internal struct OcaNetworkSystemInterfaceDescriptor
{
    internal IntPtr Model;
}

/// <summary>OcaNetworkSystemInterfaceDescriptor: SystemInterfaceParameters (blob), MyNetworkAddress (OcaNetworkAddress).</summary>
internal sealed class OcaNetworkSystemInterfaceDescriptorModel : NativeRecord
{
    /// <summary>
    /// Both fields start non-null, an empty array and an empty address model, so Io always has
    /// values to visit.
    /// </summary>
    internal byte[] SystemInterfaceParameters = new byte[0];
    internal OcaNetworkAddressModel MyNetworkAddress = new OcaNetworkAddressModel();

    internal override void Io(Ocp1Io io)
    {
        // Parameters come before the address in the encoded record, and the same order serves
        // encoding and decoding.
        io.Blob(ref SystemInterfaceParameters);
        io.Rec(ref MyNetworkAddress);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkSystemInterfaceDescriptor* Construct(OcaNetworkSystemInterfaceDescriptor* block, OcaNetworkSystemInterfaceDescriptor* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The parameter bytes are taken out of the OcaBlob through NativeRecords.Blob, and the address
    /// model is stored as NativeRecords.Of returns it.
    /// </summary>
    internal static OcaNetworkSystemInterfaceDescriptor* Construct(OcaNetworkSystemInterfaceDescriptor* block, OcaBlob* systemInterfaceParameters, OcaNetworkAddress* myNetworkAddress) { return NativeRecords.Make<OcaNetworkSystemInterfaceDescriptor>(block, new OcaNetworkSystemInterfaceDescriptorModel { SystemInterfaceParameters = NativeRecords.Blob(systemInterfaceParameters), MyNetworkAddress = NativeRecords.Of<OcaNetworkAddressModel>(myNetworkAddress) }); }
    /// <summary>
    /// Builds a new OcaBlob from the stored parameters on each call.
    /// </summary>
    internal static OcaBlob* GetSystemInterfaceParameters(OcaNetworkSystemInterfaceDescriptor* native) { return NativeRecords.NewBlob(NativeRecords.Of<OcaNetworkSystemInterfaceDescriptorModel>(native).SystemInterfaceParameters); }
    /// <summary>
    /// Each call makes a new native OcaNetworkAddress block over the stored address model.
    /// </summary>
    internal static OcaNetworkAddress* GetMyNetworkAddress(OcaNetworkSystemInterfaceDescriptor* native) { return NativeRecords.New<OcaNetworkAddress>(NativeRecords.Of<OcaNetworkSystemInterfaceDescriptorModel>(native).MyNetworkAddress); }
    internal static bool AreEqual(OcaNetworkSystemInterfaceDescriptor* lhs, OcaNetworkSystemInterfaceDescriptor* rhs) { return NativeRecords.Equal(lhs, rhs); }
}

namespace Oca.Occ.DataTypes.Network
{
    public partial class OcaNetworkSystemInterfaceDescriptor
    {
        internal unsafe OcaNetworkSystemInterfaceDescriptor(global::OcaNetworkSystemInterfaceDescriptor* value)
        {
            m_native = value;
        }

        private unsafe OcaNetworkSystemInterfaceDescriptor(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaNetworkSystemInterfaceDescriptor, OcaNetworkSystemInterfaceDescriptorModel>(info);
        }

        [System.Security.SecurityCritical]
        public unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (null == info)
            {
                // A null info fails before the native block is read.
                throw new ArgumentNullException("info");
            }
            info.AddValue("byteStream", NativeRecords.Of<NativeRecord>(m_native).Encode());
            // Keeps the wrapper reachable until Encode completes, so finalization cannot dispose
            // m_native during the read.
            GC.KeepAlive(this);
        }

        private unsafe void ReleaseNative()
        {
            NativeHeap.Delete(m_native);
            // Nulling the field after Delete leaves no stale pointer in the wrapper.
            m_native = null;
        }

        ~OcaNetworkSystemInterfaceDescriptor()
        {
            // The finalizer passes false, the dispose-pattern flag for a call from the finalizer.
            Dispose(false);
        }
    }
}
