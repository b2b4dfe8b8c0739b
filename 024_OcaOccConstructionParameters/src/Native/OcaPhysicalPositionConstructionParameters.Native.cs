/// <summary>
/// Holds construction parameters for a physical position agent with three inline position
/// descriptors: current, minimum and maximum. Setter-only properties pass the field and the new
/// value to Module1.fkc, and NativeModule's getters pass a new NativeHeap block and the field to
/// it. Visit walks the base, then each descriptor through Position. Position hands a descriptor's
/// parts to CpFields and then either calls Module1.fkd for CpFields.Free or rebuilds the
/// descriptor.
/// </summary>
internal unsafe struct OcaPhysicalPositionConstructionParameters
{
    internal OcaAgentConstructionParameters Base;
    internal OcaPositionDescriptor m_PositionDescriptor;
    internal OcaPositionDescriptor PositionDescriptor
    {
        // fixed pins the field's address for the call, and the incoming value is passed by its
        // address as well.
        set { fixed (OcaPositionDescriptor* f = &m_PositionDescriptor) { Module1.fkc(f, &value); } }
    }
    internal OcaPositionDescriptor m_MinPositionDescriptor;
    internal OcaPositionDescriptor MinPositionDescriptor
    {
        set { fixed (OcaPositionDescriptor* f = &m_MinPositionDescriptor) { Module1.fkc(f, &value); } }
    }
    internal OcaPositionDescriptor m_MaxPositionDescriptor;
    internal OcaPositionDescriptor MaxPositionDescriptor
    {
        set { fixed (OcaPositionDescriptor* f = &m_MaxPositionDescriptor) { Module1.fkc(f, &value); } }
    }
    internal static readonly CpKind Kind = CpKind.Add<OcaPhysicalPositionConstructionParameters>(Visit);

    internal static void Visit(OcaPhysicalPositionConstructionParameters* p, CpFields f)
    {
        OcaAgentConstructionParameters.Visit(&p->Base, f);
        OcaPhysicalPositionConstructionParameters.Position(f, &p->m_PositionDescriptor);
        OcaPhysicalPositionConstructionParameters.Position(f, &p->m_MinPositionDescriptor);
        OcaPhysicalPositionConstructionParameters.Position(f, &p->m_MaxPositionDescriptor);
    }

    /// <summary>An embedded position descriptor in OCP.1: coordinate system (uint8), field flags (uint16), six float32 values.</summary>
    internal static void Position(CpFields f, OcaPositionDescriptor* d)
    {
        // If NativeHeap holds no float array for d, six zero floats are used; otherwise the stored
        // array is used at whatever length it has.
        float[] values = NativeHeap.Get(d) as float[] ?? new float[6];
        byte system = (byte)d->CoordinateSystem;
        ushort flags = (ushort)d->FieldFlags;
        f.U8(ref system);
        f.U16(ref flags);
        // The loop follows values.Length, so a stored array of four floats yields four F32 visits,
        // not six.
        for (int i = 0; i < values.Length; i++)
        {
            f.F32(ref values[i]);
        }
        if (f == CpFields.Free)
        {
            Module1.fkd(d);
        }
        else
        {
            // The values are passed as a clone, so the rebuilt descriptor gets an array separate
            // from the one returned by NativeHeap.Get.
            OcaPositionDescriptor.Construct(d, (Oca.Occ.DataTypes.Framework.OcaPositionCoordinateSystem)system, (Oca.Occ.DataTypes.Framework.OcaPositionDescriptorFieldFlags)flags, (float[])values.Clone());
        }
    }
}

internal static unsafe partial class NativeModule
{
    internal static OcaPhysicalPositionConstructionParameters* ConstructPhysicalPositionParameters(OcaPhysicalPositionConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaPhysicalPositionConstructionParameters.Kind); }
    internal static OcaPhysicalPositionConstructionParameters* ConstructPhysicalPositionParameters(OcaPhysicalPositionConstructionParameters* p, OcaPhysicalPositionConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Each getter passes a new NativeHeap block of sizeof(OcaPositionDescriptor) bytes, together
    /// with the field's address, to Module1.fkc and returns its result.
    /// </summary>
    internal static OcaPositionDescriptor* GetPhysicalPositionPositionDescriptor(OcaPhysicalPositionConstructionParameters* p) { return Module1.fkc((OcaPositionDescriptor*)NativeHeap.New((ulong)sizeof(OcaPositionDescriptor)), &p->m_PositionDescriptor); }
    internal static OcaPositionDescriptor* GetPhysicalPositionMinPositionDescriptor(OcaPhysicalPositionConstructionParameters* p) { return Module1.fkc((OcaPositionDescriptor*)NativeHeap.New((ulong)sizeof(OcaPositionDescriptor)), &p->m_MinPositionDescriptor); }
    internal static OcaPositionDescriptor* GetPhysicalPositionMaxPositionDescriptor(OcaPhysicalPositionConstructionParameters* p) { return Module1.fkc((OcaPositionDescriptor*)NativeHeap.New((ulong)sizeof(OcaPositionDescriptor)), &p->m_MaxPositionDescriptor); }
}
