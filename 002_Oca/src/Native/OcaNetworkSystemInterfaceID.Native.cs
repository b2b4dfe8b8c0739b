/*
 * Gives the managed OcaNetworkSystemInterfaceID a native block whose model pairs an opaque
 * interface handle blob with a network address. The entry points, all prefixed with the type name,
 * build a block by copying one or from a blob and an address, and read each part back as a new
 * native value. They also compare two blocks. The wrapper class adopts or deserializes a pointer,
 * stores the model's encoding under "byteStream", and frees the block in cleanup.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Network.OcaNetworkSystemInterfaceID.</summary>
internal struct OcaNetworkSystemInterfaceID
{
    internal IntPtr Model;
}

/// <summary>OcaNetworkSystemInterfaceID: SystemInterfaceHandle (blob), MyNetworkAddress (OcaNetworkAddress).</summary>
internal sealed class OcaNetworkSystemInterfaceIDModel : NativeRecord
{
    /// <summary>
    /// Non-null defaults, an empty handle and an empty address, so a partly built model can still
    /// be visited by Io.
    /// </summary>
    internal byte[] SystemInterfaceHandle = new byte[0];
    internal OcaNetworkAddressModel MyNetworkAddress = new OcaNetworkAddressModel();

    internal override void Io(Ocp1Io io)
    {
        // The handle is visited before the address, which sets the field order of the encoded
        // record.
        io.Blob(ref SystemInterfaceHandle);
        io.Rec(ref MyNetworkAddress);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkSystemInterfaceID* OcaNetworkSystemInterfaceID_Construct(OcaNetworkSystemInterfaceID* block, OcaNetworkSystemInterfaceID* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The handle bytes come out of the OcaBlob through NativeRecords.Blob, and the address model
    /// is stored as NativeRecords.Of returns it.
    /// </summary>
    internal static OcaNetworkSystemInterfaceID* OcaNetworkSystemInterfaceID_Construct(OcaNetworkSystemInterfaceID* block, OcaBlob* systemInterfaceHandle, OcaNetworkAddress* myNetworkAddress) { return NativeRecords.Make<OcaNetworkSystemInterfaceID>(block, new OcaNetworkSystemInterfaceIDModel { SystemInterfaceHandle = NativeRecords.Blob(systemInterfaceHandle), MyNetworkAddress = NativeRecords.Of<OcaNetworkAddressModel>(myNetworkAddress) }); }
    /// <summary>
    /// Returns a freshly built OcaBlob over the stored handle bytes each time.
    /// </summary>
    internal static OcaBlob* OcaNetworkSystemInterfaceID_GetSystemInterfaceHandle(OcaNetworkSystemInterfaceID* native) { return NativeRecords.NewBlob(NativeRecords.Of<OcaNetworkSystemInterfaceIDModel>(native).SystemInterfaceHandle); }
    /// <summary>
    /// Allocates a new native OcaNetworkAddress over the stored model on each call.
    /// </summary>
    internal static OcaNetworkAddress* OcaNetworkSystemInterfaceID_GetMyNetworkAddress(OcaNetworkSystemInterfaceID* native) { return NativeRecords.New<OcaNetworkAddress>(NativeRecords.Of<OcaNetworkSystemInterfaceIDModel>(native).MyNetworkAddress); }
    internal static bool OcaNetworkSystemInterfaceID_Equals(OcaNetworkSystemInterfaceID* lhs, OcaNetworkSystemInterfaceID* rhs) { return NativeRecords.Equal(lhs, rhs); }
}

namespace Oca.Occ.DataTypes.Network
{
    public partial class OcaNetworkSystemInterfaceID
    {
        internal unsafe OcaNetworkSystemInterfaceID(global::OcaNetworkSystemInterfaceID* value)
        {
            m_native = value;
        }

        private unsafe OcaNetworkSystemInterfaceID(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaNetworkSystemInterfaceID, OcaNetworkSystemInterfaceIDModel>(info);
        }

        [System.Security.SecurityCritical]
        public unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (null == info)
            {
                // Rejects a null info before any native access.
                throw new ArgumentNullException("info");
            }
            info.AddValue("byteStream", NativeRecords.Of<NativeRecord>(m_native).Encode());
            // Holds this object alive until Encode finishes, so its finalizer cannot release
            // m_native in the meantime.
            GC.KeepAlive(this);
        }

        private unsafe void cleanup()
        {
            NativeHeap.Delete(m_native);
            // Clearing the field after the free leaves the wrapper with no pointer to released
            // memory.
            m_native = null;
        }

        ~OcaNetworkSystemInterfaceID()
        {
            Dispose(false);
        }
    }
}
