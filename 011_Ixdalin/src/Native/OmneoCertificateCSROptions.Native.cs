/*
 * Backs the CSR options data type with a native block whose only field points at a managed model
 * holding the seven subject strings and the subject alternative names. Getters read the model
 * attached to the block, and setters replace it with an edited copy. The copy, destroy, equality
 * and write entry points hand the block to the shared record helpers. The subject alternative
 * names are exposed through a per-thread scratch block and turned into a read-only managed
 * collection by the helper class below.
 */
using System;

internal struct OmneoCertificateCSROptions
{
    internal IntPtr Model;
}

/// <summary>
/// Model of an OmneoCertificateCSROptions (OCP.1, in the order the type declares them: Country, State, Locality,
/// Organization, OrganizationalUnit, CommonName, Email as OcaString, SubjectAltNames as a list of OcaString).
/// </summary>
internal sealed class OmneoCertificateCSROptionsModel : NativeRecord
{
    /// <summary>
    /// Every string starts empty rather than null, so a model that was never filled still holds
    /// empty strings in each field.
    /// </summary>
    internal string Country = string.Empty, State = string.Empty, Locality = string.Empty, Organization = string.Empty,
                    OrganizationalUnit = string.Empty, CommonName = string.Empty, Email = string.Empty;
    internal string[] SubjectAltNames = new string[0];

    /// <summary>
    /// Each field is passed by ref so the Ocp1Io can read or replace it; reordering these calls
    /// would change the field order from the one the summary gives.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.Str(ref Country);
        io.Str(ref State);
        io.Str(ref Locality);
        io.Str(ref Organization);
        io.Str(ref OrganizationalUnit);
        io.Str(ref CommonName);
        io.Str(ref Email);
        io.List(ref SubjectAltNames, OcaStringList.Io);
    }

    /// <summary>
    /// A block with no model attached reads as a fresh empty model, so the getters below then
    /// return empty strings instead of failing.
    /// </summary>
    internal static unsafe OmneoCertificateCSROptionsModel Of(OmneoCertificateCSROptions* p) { return NativeRecords.Of<OmneoCertificateCSROptionsModel>(p) ?? new OmneoCertificateCSROptionsModel(); }

    /// <summary>Gives the block a new model with one field changed (models are shared by copies, never changed in place).</summary>
    internal static unsafe void Set(OmneoCertificateCSROptions* p, OcaString* value, Action<OmneoCertificateCSROptionsModel, string> change)
    {
        // Encoding and decoding again makes an independent copy of the current model; editing
        // Of(p) directly would also change every block that shares it.
        OmneoCertificateCSROptionsModel m = Decode<OmneoCertificateCSROptionsModel>(Of(p).Encode());
        change(m, NativeRecords.Str(value));
        NativeHeap.Attach(p, m);
    }
}

internal unsafe partial class Module1
{
    [ThreadStatic] private static IntPtr s_subjectAltNames;

    internal static OmneoCertificateCSROptions* jck(OmneoCertificateCSROptions* block, OmneoCertificateCSROptions* source) { return NativeRecords.Copy(block, source); }
    internal static void jcl(OmneoCertificateCSROptions* value) { NativeRecords.Destroy(value); }
    internal static bool kmn(OmneoCertificateCSROptions* lhs, OmneoCertificateCSROptions* rhs) { return NativeRecords.Equal(lhs, rhs); }
    /// <summary>
    /// Each getter returns a newly made OcaString from the current model's field; with no model
    /// attached, for example, GetCsrCountry returns an empty string.
    /// </summary>
    internal static OcaString* GetCsrCountry(OmneoCertificateCSROptions* p) { return OcaString.New(OmneoCertificateCSROptionsModel.Of(p).Country); }
    internal static OcaString* GetCsrState(OmneoCertificateCSROptions* p) { return OcaString.New(OmneoCertificateCSROptionsModel.Of(p).State); }
    internal static OcaString* GetCsrLocality(OmneoCertificateCSROptions* p) { return OcaString.New(OmneoCertificateCSROptionsModel.Of(p).Locality); }
    internal static OcaString* GetCsrOrganization(OmneoCertificateCSROptions* p) { return OcaString.New(OmneoCertificateCSROptionsModel.Of(p).Organization); }
    internal static OcaString* GetCsrOrganizationalUnit(OmneoCertificateCSROptions* p) { return OcaString.New(OmneoCertificateCSROptionsModel.Of(p).OrganizationalUnit); }
    internal static OcaString* GetCsrCommonName(OmneoCertificateCSROptions* p) { return OcaString.New(OmneoCertificateCSROptionsModel.Of(p).CommonName); }
    internal static OcaString* GetCsrEmail(OmneoCertificateCSROptions* p) { return OcaString.New(OmneoCertificateCSROptionsModel.Of(p).Email); }

    /// <summary>A view of the subject alternative names: one scratch block per thread, valid until the next view.</summary>
    internal static OcaStringList* kmw(OmneoCertificateCSROptions* p)
    {
        // The 8-byte scratch block is made on the first call in each thread and then reused, so
        // its address stays the same for that thread.
        if (s_subjectAltNames == IntPtr.Zero) s_subjectAltNames = (IntPtr)NativeHeap.New(8UL);
        // Reattaching replaces what the block shows: after viewing options A and then options B on
        // one thread, both returned pointers are the same block and show B's names.
        return (OcaStringList*)NativeHeap.Attach((void*)s_subjectAltNames, OmneoCertificateCSROptionsModel.Of(p).SubjectAltNames);
    }

    /// <summary>
    /// The setters differ only in which field their lambda assigns; the value is read from the
    /// native string before the model is swapped.
    /// </summary>
    internal static void kmx(OmneoCertificateCSROptions* p, OcaString* value) { OmneoCertificateCSROptionsModel.Set(p, value, (m, v) => m.Country = v); }
    internal static void kmy(OmneoCertificateCSROptions* p, OcaString* value) { OmneoCertificateCSROptionsModel.Set(p, value, (m, v) => m.State = v); }
    internal static void kmz(OmneoCertificateCSROptions* p, OcaString* value) { OmneoCertificateCSROptionsModel.Set(p, value, (m, v) => m.Locality = v); }
    internal static void kna(OmneoCertificateCSROptions* p, OcaString* value) { OmneoCertificateCSROptionsModel.Set(p, value, (m, v) => m.Organization = v); }
    internal static void knb(OmneoCertificateCSROptions* p, OcaString* value) { OmneoCertificateCSROptionsModel.Set(p, value, (m, v) => m.OrganizationalUnit = v); }
    internal static void knc(OmneoCertificateCSROptions* p, OcaString* value) { OmneoCertificateCSROptionsModel.Set(p, value, (m, v) => m.CommonName = v); }
    internal static void knd(OmneoCertificateCSROptions* p, OcaString* value) { OmneoCertificateCSROptionsModel.Set(p, value, (m, v) => m.Email = v); }
    internal static void knf(OmneoCertificateCSROptions* value, byte** destination, IOcaWriter* writer) { NativeRecords.Write(value, destination, writer); }
}

namespace Oca.Occ.DataTypes.Helpers
{
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>Converts a native list of OcaString (its model a string[]) into a read-only managed collection of copies.</summary>
    internal static class zn
    {
        internal static unsafe ReadOnlyCollection<OcaString> ConvertNativeToManaged(global::OcaStringList* native)
        {
            // A list with nothing attached becomes an empty collection; each string is wrapped in
            // a new OcaString.
            string[] items = NativeHeap.Get<string[]>(native) ?? new string[0];
            return new ReadOnlyCollection<OcaString>(items.Select(s => new OcaString(s)).ToList());
        }
    }
}

namespace Ixdalin.Omneo.DataTypes
{
    public sealed partial class OmneoCertificateCSROptions
    {
        private unsafe OmneoCertificateCSROptions(global::OmneoCertificateCSROptions* native) { m_native = native; }
    }
}
