/*
 * Turns raw byte, float and ushort values into their Oca wrapper types, one element at a time
 * through each class's CastValue, either from a managed array or from count elements read at a
 * native pointer. Copy reads exactly count elements from the pointer; with count 0 it returns an
 * empty array without reading anything.
 */
using System;

namespace Oca.Occ.DataTypes.Helpers
{
    static partial class ByteArrayCasts
    {
        internal static OcaUint8[] CastArray(byte[] values) { return Array.ConvertAll(values, CastValue); }

        internal static unsafe OcaUint8[] Copy(byte* from, int count)
        {
            var result = new OcaUint8[count];
            // The pointer must reach at least count elements; a negative count makes the array
            // allocation throw before the loop starts.
            for (int i = 0; i < count; i++)
            {
                result[i] = CastValue(from[i]);
            }
            return result;
        }
    }

    static partial class FloatArrayCasts
    {
        internal static OcaFloat32[] CastArray(float[] values) { return Array.ConvertAll(values, CastValue); }

        internal static unsafe OcaFloat32[] Copy(float* from, int count)
        {
            var result = new OcaFloat32[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = CastValue(from[i]);
            }
            return result;
        }
    }

    internal static partial class ArrayCasting
    {
        internal static OcaUint16[] CastArray(ushort[] values) { return Array.ConvertAll(values, CastValue); }

        internal static unsafe OcaUint16[] Copy(ushort* from, int count)
        {
            var result = new OcaUint16[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = CastValue(from[i]);
            }
            return result;
        }
    }
}
