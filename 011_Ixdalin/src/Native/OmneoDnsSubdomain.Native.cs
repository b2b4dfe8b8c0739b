/*
 * Backs the DNS subdomain data type with a native block pointing at a model of an IP address and a
 * subdomain name, both strings. The helper functions make, copy, delete, compare and write blocks,
 * and the managed class reads each property from the attached model.
 */
using System;

internal struct OmneoDnsSubdomain_
{
    internal IntPtr Model;
}

/// <summary>Model of an OmneoDnsSubdomain (OCP.1: IpAddress, Subdomain as OcaString).</summary>
internal sealed class OmneoDnsSubdomainModel : NativeRecord
{
    internal string IpAddress;
    internal string Subdomain;

    internal override void Io(Ocp1Io io)
    {
        io.Str(ref IpAddress);
        io.Str(ref Subdomain);
    }
}

internal static unsafe partial class OccHelpers
{
    internal static OmneoDnsSubdomain_* OmneoDnsSubdomain_new(Oca.Occ.DataTypes.OcaString ipAddress, Oca.Occ.DataTypes.OcaString subdomain) { return NativeRecords.New<OmneoDnsSubdomain_>(new OmneoDnsSubdomainModel { IpAddress = ipAddress.Value, Subdomain = subdomain.Value }); }
    /// <summary>
    /// The copy gets a new block attached to the same model object as the source; nothing here
    /// edits a model in place.
    /// </summary>
    internal static OmneoDnsSubdomain_* OmneoDnsSubdomain_copy(OmneoDnsSubdomain_* source) { return NativeRecords.New<OmneoDnsSubdomain_>(NativeHeap.Get(source)); }
    internal static void OmneoDnsSubdomain_delete(OmneoDnsSubdomain_* native) { NativeHeap.Delete(native); }
    internal static bool OmneoDnsSubdomain_equals(OmneoDnsSubdomain_* lhs, OmneoDnsSubdomain_* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void OmneoDnsSubdomain_GetObjectData(OmneoDnsSubdomain_* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Ixdalin.Omneo.DataTypes
{
    using Oca.Occ.DataTypes;

    public sealed partial class OmneoDnsSubdomain
    {
        private unsafe OmneoDnsSubdomain(OmneoDnsSubdomain_* native) { m_native = native; }

        /// <summary>
        /// Each read makes a new OcaString and keeps this wrapper alive until m_native has been
        /// read.
        /// </summary>
        public unsafe OcaString IpAddress { get { var v = new OcaString(NativeRecords.Of<OmneoDnsSubdomainModel>(m_native).IpAddress); GC.KeepAlive(this); return v; } }

        public unsafe OcaString Subdomain { get { var v = new OcaString(NativeRecords.Of<OmneoDnsSubdomainModel>(m_native).Subdomain); GC.KeepAlive(this); return v; } }
    }
}
