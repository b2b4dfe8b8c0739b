/// <summary>
/// Holds construction parameters for a library agent: the agent parameters, a pointer to a library
/// volume type record and an access enum. Visit, registered through Kind, walks the base, then the
/// record through Rec, then the enum.
/// </summary>
internal unsafe struct OcaLibraryConstructionParameters
{
    internal OcaAgentConstructionParameters Base;
    internal OcaLibVolType* DataType;
    internal OcaLibAccess Access;
    internal static readonly CpKind Kind = CpKind.Add<OcaLibraryConstructionParameters>(Visit);

    internal static void Visit(OcaLibraryConstructionParameters* p, CpFields f)
    {
        OcaAgentConstructionParameters.Visit(&p->Base, f);
        // DataType is a pointer, so it is visited through Rec with its model type rather than as a
        // plain scalar.
        f.Rec<OcaLibVolType, OcaLibVolTypeModel>(ref p->DataType);
        f.Enum(ref p->Access);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaLibraryConstructionParameters* ConstructLibraryConstructionParameters(OcaLibraryConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaLibraryConstructionParameters.Kind); }
    internal static OcaLibraryConstructionParameters* ConstructLibraryConstructionParameters(OcaLibraryConstructionParameters* p, OcaLibraryConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Pointer fields go through CpField.Get and CpField.Set, while the Access enum is read and
    /// written in place.
    /// </summary>
    internal static OcaLibVolType* GetLibraryDataType(OcaLibraryConstructionParameters* p) { return CpField.Get(p->DataType); }
    internal static void SetLibraryDataType(OcaLibraryConstructionParameters* p, OcaLibVolType* value) { CpField.Set(ref p->DataType, value); }
    internal static OcaLibAccess GetLibraryAccess(OcaLibraryConstructionParameters* p) { return p->Access; }
    internal static void SetLibraryAccess(OcaLibraryConstructionParameters* p, OcaLibAccess value) { p->Access = value; }
}
