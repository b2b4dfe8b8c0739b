/*
 * Keeps an organization ID as a managed byte array attached to a native block through NativeHeap,
 * with no record model and no length field of its own. The managed constructor converts the
 * OcaUint8 values to bytes and attaches them to a newly allocated block. fka attaches the array
 * read from a source block to a new block, fkb detaches it, and dof compares two IDs byte by byte.
 * The private constructor wraps an existing block and passes the bytes it reads to the base class.
 */
using System;
using System.Linq;
using Oca.Occ.DataTypes;

/// <summary>Native OcaOrganizationID; its model is the 3 bytes of the ID (OCP.1: those bytes, no length).</summary>
internal struct OcaOrganizationID
{
    internal IntPtr Model;

    internal static unsafe byte[] Of(void* value)
    {
        return NativeHeap.Get<byte[]>(value);
    }
}

/// <summary>The organization ID as the equality function sees it; same block as OcaOrganizationID.</summary>
internal struct NativeOrganizationId
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static OcaOrganizationID* fka(OcaOrganizationID* block, OcaOrganizationID* source) { return (OcaOrganizationID*)NativeHeap.Attach(block, OcaOrganizationID.Of(source)); }
    internal static void fkb(OcaOrganizationID* value) { NativeHeap.Detach(value); }
    /// <summary>
    /// Both blocks are read through OcaOrganizationID.Of, so equality is SequenceEqual on the byte
    /// arrays: {1,2,3} against {1,2,3} is true, and arrays of different lengths are false.
    /// </summary>
    internal static bool dof(NativeOrganizationId* lhs, NativeOrganizationId* rhs) { return OcaOrganizationID.Of(lhs).SequenceEqual(OcaOrganizationID.Of(rhs)); }
}

namespace Oca.Occ.DataTypes.Framework
{
    public sealed partial class OcaOrganizationID
    {
        public unsafe OcaOrganizationID(params OcaUint8[] value)
            : base((OcaUint16)(ushort)(value ?? new OcaUint8[0]).Length, value)
        {
            CheckConstructorArguments(value);
            // Each OcaUint8 is narrowed to a byte before the array is attached to the block.
            m_native = (global::OcaOrganizationID*)NativeHeap.Attach(Module1.@new(16), value.Select(b => (byte)b).ToArray());
        }

        private unsafe OcaOrganizationID(global::OcaOrganizationID* value)
            : base((OcaUint16)(ushort)global::OcaOrganizationID.Of(value).Length, global::OcaOrganizationID.Of(value))
        {
            m_native = value;
        }

        ~OcaOrganizationID()
        {
            Dispose(false);
        }
    }
}
