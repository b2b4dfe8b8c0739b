/*
 * Represents a class ID as a native block holding a pinned GCHandle to a ushort array of fields.
 * NativeMethods reads the fields in place, tests validity and prefixes, and orders IDs through one
 * lexicographic Compare; writing emits a uint16 count followed by each field. The managed class
 * builds IDs from OcaUint16[] and converts them to and from a dotted text form.
 */
using System;
using System.Globalization;
using System.Linq;

/// <summary>Native OcaClassID; its model is the (pinned) ushort[] of fields.</summary>
internal struct OcaClassID
{
    internal IntPtr Model;

    internal static unsafe ushort[] Of(OcaClassID* value)
    {
        return NativeHeap.Get<ushort[]>(value);
    }

    internal static unsafe OcaClassID* Construct(void* block, ushort[] fields)
    {
        return block == null ? null : (OcaClassID*)NativeHeap.AttachPinned(block, fields);
    }

    internal static unsafe OcaClassID* New(ushort[] fields)
    {
        return Construct(NativeMethods.@new(48uL), fields);
    }

    /// <summary>Lexicographic order of the fields; a prefix sorts first.</summary>
    internal static int Compare(ushort[] lhs, ushort[] rhs)
    {
        // [1,2] against [1,1,5] differs at index 1, and 2 > 1 gives 1.
        for (int i = 0; i < Math.Min(lhs.Length, rhs.Length); i++)
        {
            if (lhs[i] != rhs[i])
            {
                return lhs[i] < rhs[i] ? -1 : 1;
            }
        }
        // With all shared fields equal the shorter sorts first: [1,1] against [1,1,2] gives
        // 2.CompareTo(3) = -1.
        return lhs.Length.CompareTo(rhs.Length);
    }
}

internal static unsafe partial class NativeMethods
{
    /// <summary>
    /// The new block pins the same array as other through a second handle, so both share the
    /// fields.
    /// </summary>
    internal static OcaClassID* CopyConstructClassID(OcaClassID* block, OcaClassID* other) { return OcaClassID.Construct(block, OcaClassID.Of(other)); }
    internal static void DestroyClassID(OcaClassID* value) { NativeHeap.Detach(value); }
    internal static ushort* GetClassIDFields(OcaClassID* value) { return (ushort*)NativeHeap.Address(value); }
    internal static ushort GetClassIDFieldCount(OcaClassID* value) { return (ushort)OcaClassID.Of(value).Length; }
    internal static ushort GetClassIDDefLevel(OcaClassID* value) { return (ushort)OcaClassID.Of(value).Length; }
    /// <summary>
    /// [] and [2,3] are invalid; [1] and [1,1,2] are valid.
    /// </summary>
    internal static bool IsClassIDValid(OcaClassID* value) { ushort[] f = OcaClassID.Of(value); return f.Length > 0 && f[0] == 1; }
    /// <summary>
    /// An empty prefix matches any ID; [1,1,2] starts with [1,1] but not with [1,2].
    /// </summary>
    internal static bool ClassIDStartsWith(OcaClassID* value, OcaClassID* prefix) { ushort[] f = OcaClassID.Of(value), p = OcaClassID.Of(prefix); return p.Length <= f.Length && f.Take(p.Length).SequenceEqual(p); }
    internal static bool ClassIDEquals(OcaClassID* lhs, OcaClassID* rhs) { return OcaClassID.Compare(OcaClassID.Of(lhs), OcaClassID.Of(rhs)) == 0; }
    internal static bool ClassIDLess(OcaClassID* lhs, OcaClassID* rhs) { return OcaClassID.Compare(OcaClassID.Of(lhs), OcaClassID.Of(rhs)) < 0; }
    internal static bool ClassIDLessOrEqual(OcaClassID* lhs, OcaClassID* rhs) { return OcaClassID.Compare(OcaClassID.Of(lhs), OcaClassID.Of(rhs)) <= 0; }
    internal static bool ClassIDGreater(OcaClassID* lhs, OcaClassID* rhs) { return OcaClassID.Compare(OcaClassID.Of(lhs), OcaClassID.Of(rhs)) > 0; }
    internal static bool ClassIDGreaterOrEqual(OcaClassID* lhs, OcaClassID* rhs) { return OcaClassID.Compare(OcaClassID.Of(lhs), OcaClassID.Of(rhs)) >= 0; }

    /// <summary>OCP.1: uint16 field count, then the fields as uint16.</summary>
    internal static void WriteClassID(OcaClassID* value, byte** destination, IOcaWriter* writer) { Ocp1Codec.WriteList(IOcaWriter.Of(writer), OcaClassID.Of(value), Ocp1Codec.WriteUint16); }
}

namespace Oca.Occ.DataTypes.Framework
{
    public sealed partial class OcaClassID
    {
        public unsafe OcaClassID(OcaUint16[] fields)
        {
            CheckConstructorArguments(fields);
            // The converted array is new, so later changes to the caller's OcaUint16[] don't reach
            // the native fields.
            m_native = global::OcaClassID.New(Array.ConvertAll(fields, f => (ushort)f));
            GC.KeepAlive(this);
        }

        private unsafe OcaClassID(global::OcaClassID* value)
        {
            m_native = value;
        }

        ~OcaClassID()
        {
            Dispose(false);
        }

        /// <summary>The dotted form, e.g. "1.1.2".</summary>
        public override string ToString()
        {
            // No fields produce the empty string, which Parse maps back to an empty ID.
            return string.Join(".", GetFields().Select(f => f.ToString()));
        }

        /// <summary>Reads the dotted form written by ToString.</summary>
        public static OcaClassID Parse(string s)
        {
            if (null == s)
            {
                throw new ArgumentNullException("s");
            }
            if (s.Length == 0)
            {
                return new OcaClassID(new OcaUint16[0]);
            }
            // NumberStyles.None accepts digits only, so "1..2" or " 1" throw FormatException, and
            // "70000" throws OverflowException.
            return new OcaClassID(s.Split('.').Select(f => (OcaUint16)ushort.Parse(f, NumberStyles.None, CultureInfo.InvariantCulture)).ToArray());
        }
    }
}
