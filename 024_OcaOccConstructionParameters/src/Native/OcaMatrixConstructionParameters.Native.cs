/// <summary>
/// Holds construction parameters for a matrix worker: the worker parameters, minimum and maximum
/// sizes on the X and Y axes, and default ports per channel for input and output. Kind registers
/// Visit, which walks the base and then each field in declaration order: four unsigned 16-bit sizes
/// and two bytes. The NativeMethods functions build a block with Kind, copy one from a source, and
/// give a plain get and set for each field.
/// </summary>
internal unsafe struct OcaMatrixConstructionParameters
{
    internal OcaWorkerConstructionParameters Base;
    /// <summary>
    /// The sizes are ushort, so each bound ranges from 0 to 65535; nothing here checks that a
    /// minimum stays at or below its maximum.
    /// </summary>
    internal ushort MinXSize;
    internal ushort MaxXSize;
    internal ushort MinYSize;
    internal ushort MaxYSize;
    /// <summary>
    /// These are bytes, so the default port counts run from 0 to 255.
    /// </summary>
    internal byte DefaultPortsPerChannelInput;
    internal byte DefaultPortsPerChannelOutput;
    internal static readonly CpKind Kind = CpKind.Add<OcaMatrixConstructionParameters>(Visit);

    internal static void Visit(OcaMatrixConstructionParameters* p, CpFields f)
    {
        OcaWorkerConstructionParameters.Visit(&p->Base, f);
        f.U16(ref p->MinXSize);
        f.U16(ref p->MaxXSize);
        f.U16(ref p->MinYSize);
        f.U16(ref p->MaxYSize);
        // The two byte fields are visited with U8 after all four U16 sizes, matching their order
        // in the struct.
        f.U8(ref p->DefaultPortsPerChannelInput);
        f.U8(ref p->DefaultPortsPerChannelOutput);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaMatrixConstructionParameters* ConstructMatrixConstructionParameters(OcaMatrixConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaMatrixConstructionParameters.Kind); }
    internal static OcaMatrixConstructionParameters* ConstructMatrixConstructionParameters(OcaMatrixConstructionParameters* p, OcaMatrixConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static ushort GetMatrixMinXSize(OcaMatrixConstructionParameters* p) { return p->MinXSize; }
    internal static void SetMatrixMinXSize(OcaMatrixConstructionParameters* p, ushort value) { p->MinXSize = value; }
    internal static ushort GetMatrixMaxXSize(OcaMatrixConstructionParameters* p) { return p->MaxXSize; }
    internal static void SetMatrixMaxXSize(OcaMatrixConstructionParameters* p, ushort value) { p->MaxXSize = value; }
    internal static ushort GetMatrixMinYSize(OcaMatrixConstructionParameters* p) { return p->MinYSize; }
    internal static void SetMatrixMinYSize(OcaMatrixConstructionParameters* p, ushort value) { p->MinYSize = value; }
    internal static ushort GetMatrixMaxYSize(OcaMatrixConstructionParameters* p) { return p->MaxYSize; }
    internal static void SetMatrixMaxYSize(OcaMatrixConstructionParameters* p, ushort value) { p->MaxYSize = value; }
    internal static byte GetMatrixDefaultPortsPerChannelInput(OcaMatrixConstructionParameters* p) { return p->DefaultPortsPerChannelInput; }
    internal static void SetMatrixDefaultPortsPerChannelInput(OcaMatrixConstructionParameters* p, byte value) { p->DefaultPortsPerChannelInput = value; }
    internal static byte GetMatrixDefaultPortsPerChannelOutput(OcaMatrixConstructionParameters* p) { return p->DefaultPortsPerChannelOutput; }
    internal static void SetMatrixDefaultPortsPerChannelOutput(OcaMatrixConstructionParameters* p, byte value) { p->DefaultPortsPerChannelOutput = value; }
}
