/*
 * Backs the managed OcaObjectSearchResult with a native block whose model holds an object number,
 * a class identification, the container path as object numbers, a role and a label. NativeMethods
 * copies, destroys, compares and writes blocks, and reads each field back as a newly allocated
 * native value. The managed ContainerPath getter takes a temporary native path, converts it to an
 * OcaONoPath, and frees the native path in a finally block.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.BlockMatrix.OcaObjectSearchResult.</summary>
internal struct OcaObjectSearchResult
{
    internal IntPtr Model;
}

/// <summary>OcaObjectSearchResult: ONo, ClassIdentification, ContainerPath (OcaONoPath), Role, Label (OcaString).</summary>
internal sealed class OcaObjectSearchResultModel : NativeRecord
{
    internal uint ONo;
    internal ClassIdentificationModel ClassIdentification = new ClassIdentificationModel();
    /// <summary>
    /// Container object numbers are kept as a plain uint[], the same form a native ONo path uses as
    /// its model.
    /// </summary>
    internal uint[] ContainerPath = new uint[0];
    /// <summary>
    /// Role and Label start empty, not null, so Io always has strings to visit.
    /// </summary>
    internal string Role = string.Empty;
    internal string Label = string.Empty;

    internal override void Io(Ocp1Io io)
    {
        // Fields are visited in the order ONo, class identification, container path, role, label,
        // which is the encoded order.
        io.U32(ref ONo);
        io.Rec(ref ClassIdentification);
        // Encoded as a list of uint32 values; the lambda visits the element at index i of the
        // array.
        io.List(ref ContainerPath, (o, a, i) => o.U32(ref a[i]));
        io.Str(ref Role);
        io.Str(ref Label);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaObjectSearchResult* Construct(OcaObjectSearchResult* block, OcaObjectSearchResult* source) { return NativeRecords.Copy(block, source); }
    internal static void Destruct(OcaObjectSearchResult* native) { NativeRecords.Destroy(native); }
    internal static uint GetONo(OcaObjectSearchResult* native) { return NativeRecords.Of<OcaObjectSearchResultModel>(native).ONo; }
    internal static OcaClassIdentification* GetClassIdentification(OcaObjectSearchResult* native) { return NativeRecords.New<OcaClassIdentification>(NativeRecords.Of<OcaObjectSearchResultModel>(native).ClassIdentification); }
    /// <summary>
    /// Clones the array into a new native path, so freeing that path leaves the model's container
    /// path intact.
    /// </summary>
    internal static NativeONoPath* GetContainerPath(OcaObjectSearchResult* native) { return (NativeONoPath*)NativeHeap.New((object)(uint[])NativeRecords.Of<OcaObjectSearchResultModel>(native).ContainerPath.Clone()); }
    /// <summary>
    /// Returns a new native string built from the stored role on each call.
    /// </summary>
    internal static OcaString* GetRole(OcaObjectSearchResult* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaObjectSearchResultModel>(native).Role); }
    internal static OcaString* GetLabel(OcaObjectSearchResult* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaObjectSearchResultModel>(native).Label); }
    internal static bool AreEqual(OcaObjectSearchResult* lhs, OcaObjectSearchResult* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void Serialize(OcaObjectSearchResult* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.BlockMatrix
{
    public sealed partial class OcaObjectSearchResult
    {
        ~OcaObjectSearchResult()
        {
            Dispose(false);
        }

        internal unsafe OcaObjectSearchResult(global::OcaObjectSearchResult* value)
        {
            m_native = value;
        }

        private unsafe OcaObjectSearchResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Recreates the native block from the encoded record held in info.
            m_native = NativeRecords.FromStream<global::OcaObjectSearchResult, OcaObjectSearchResultModel>(info);
        }

        public unsafe Oca.Occ.DataTypes.Framework.OcaONoPath ContainerPath
        {
            get
            {
                // A new native path is made on each read, and this getter frees it before
                // returning.
                NativeONoPath* path = NativeMethods.GetContainerPath(m_native);
                try
                {
                    // The conversion must copy the numbers out of path, because the finally block
                    // frees path before the caller sees the result.
                    return (Oca.Occ.DataTypes.Framework.OcaONoPath)path;
                }
                finally
                {
                    // Frees the temporary path even if the conversion throws. KeepAlive holds this
                    // wrapper until m_native has been read, so the finalizer cannot release it
                    // during the getter.
                    NativeHeap.Delete(path);
                    GC.KeepAlive(this);
                }
            }
        }
    }
}
