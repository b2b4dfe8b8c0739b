/*
 * Keeps the OCP.1 connect parameters as plain managed fields in a model object, with a native
 * block in NativeHeap that stands for the model. The managed Ocp1ConnectParameters reaches the
 * model through Fields, or through Of for the static accessor functions. String properties come
 * back as OcaStrings and lengths as ushorts. The PSK and client certificate bytes are handed out
 * as raw pointers, pinning each array the first time it is asked for.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>Model of the OCP.1 connect parameters: what the controller's Connect reads.</summary>
internal sealed class Ocp1ConnectParametersModel
{
    internal string DestHostOrIPAddress;
    internal ushort Port;
    internal Oca.HostInterface.Interfaces.SocketNetworkProtocolType SocketProtocolType;
    internal bool IsSecure;
    internal string PskIdentity;
    internal byte[] Psk;
    internal Oca.HostInterface.Interfaces.Ocp1ServiceBrowser ServiceBrowser;
    internal string DeviceName;
    internal string CrtPath;
    internal byte[] ClientCrt;
    /// <summary>
    /// These handles pin Psk and ClientCrt once they are handed out as pointers. They stay
    /// unallocated until Pin first runs for their array.
    /// </summary>
    internal GCHandle PskPin, ClientCrtPin;
}

/// <summary>Native half of Oca.Ocp1.Ocp1ConnectParameters: a block holding an Ocp1ConnectParametersModel.</summary>
internal unsafe struct Ocp1ConnectParameters
{
    internal IntPtr Model;

    internal static Ocp1ConnectParameters* New(Ocp1ConnectParametersModel model)
    {
        // The model is stored in a heap block, and the block's address serves as the native
        // parameters; Of turns that address back into the same model.
        return (Ocp1ConnectParameters*)NativeHeap.New(model);
    }

    internal static Ocp1ConnectParametersModel Of(Ocp1ConnectParameters* native)
    {
        return NativeHeap.Get<Ocp1ConnectParametersModel>(native);
    }
}

namespace Oca.Ocf
{
    public abstract partial class OcaConnectParameters
    {
        private protected unsafe OcaConnectParameters(global::OcaConnectParameters* native)
        {
            m_native = native;
        }
    }
}

namespace Oca.Occ.DataTypes.Helpers
{
    internal static class BufferHelpers
    {
        internal static unsafe OcaUint8[] Copy(byte* values, ushort count)
        {
            // A null source gives an empty array instead of null, so callers can always read its
            // Length.
            return values == null ? new OcaUint8[0] : ByteArrayCasts.Copy(values, count);
        }
    }
}

namespace Oca.Ocp1
{
    using System.Runtime.InteropServices;
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;

    public sealed partial class Ocp1ConnectParameters
    {
        private unsafe Ocp1ConnectParameters(global::Ocp1ConnectParameters* value)
            : base((global::OcaConnectParameters*)value)
        {
        }

        private unsafe global::Ocp1ConnectParametersModel Fields
        {
            get { return global::Ocp1ConnectParameters.Of((global::Ocp1ConnectParameters*)Native); }
        }

        /// <summary>
        /// Null strings in the model become empty OcaStrings, as in the other string properties
        /// here.
        /// </summary>
        public OcaString DestHostOrIPAddress { get { return new OcaString(Fields.DestHostOrIPAddress ?? string.Empty); } }
        public Ocp1ServiceBrowser ServiceBrowser { get { return Fields.ServiceBrowser; } }
        public OcaString DeviceName { get { return new OcaString(Fields.DeviceName ?? string.Empty); } }
        public OcaString PskIdentity { get { return new OcaString(Fields.PskIdentity ?? string.Empty); } }
        public OcaString CrtPath { get { return new OcaString(Fields.CrtPath ?? string.Empty); } }

        private static unsafe global::Ocp1ConnectParametersModel F(global::Ocp1ConnectParameters* native) { return global::Ocp1ConnectParameters.Of(native); }
        private static unsafe ushort get_native_Ocp1ConnectParameters_Port(global::Ocp1ConnectParameters* native) { return F(native).Port; }
        private static unsafe SocketNetworkProtocolType get_native_Ocp1ConnectParameters_SocketProtocolType(global::Ocp1ConnectParameters* native) { return F(native).SocketProtocolType; }
        private static unsafe bool get_native_Ocp1ConnectParameters_IsSecure(global::Ocp1ConnectParameters* native) { return F(native).IsSecure; }
        /// <summary>
        /// A missing Psk reports a length of 0, the same as an empty one.
        /// </summary>
        private static unsafe ushort get_native_Ocp1ConnectParameters_PskLength(global::Ocp1ConnectParameters* native) { return (ushort)(F(native).Psk ?? new byte[0]).Length; }
        private static unsafe ushort get_native_Ocp1ConnectParameters_ClientCrtLength(global::Ocp1ConnectParameters* native) { return (ushort)(F(native).ClientCrt ?? new byte[0]).Length; }
        /// <summary>
        /// Each call returns the same address, because the handle is stored back into the model's
        /// PskPin through ref.
        /// </summary>
        private static unsafe byte* invoke_native_Ocp1ConnectParameters_GetPsk(global::Ocp1ConnectParameters* native) { return Pin(ref F(native).PskPin, F(native).Psk); }
        private static unsafe byte* invoke_native_Ocp1ConnectParameters_GetClientCrt(global::Ocp1ConnectParameters* native) { return Pin(ref F(native).ClientCrtPin, F(native).ClientCrt); }

        /// <summary>The bytes are pinned once and stay where they are for the life of the parameters.</summary>
        private static unsafe byte* Pin(ref GCHandle pin, byte[] bytes)
        {
            // A null or empty array returns a null pointer and allocates no handle.
            if (bytes == null || bytes.Length == 0)
                return null;
            // Locking the array stops two concurrent first calls from allocating two handles for
            // the same bytes.
            lock (bytes)
            {
                // Later calls find the handle already allocated and reuse its address.
                if (!pin.IsAllocated)
                    pin = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            }
            // A pinned array cannot move, so this address stays valid while the handle is
            // allocated.
            return (byte*)pin.AddrOfPinnedObject();
        }
    }
}
