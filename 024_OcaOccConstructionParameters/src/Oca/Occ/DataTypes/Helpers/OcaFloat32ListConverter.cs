/*
 * Copies each element of a native float list, in index order, into a new list of OcaFloat32 values
 * by explicit cast and returns it wrapped read-only.
 */
namespace Oca.Occ.DataTypes.Helpers;

using System.Collections.Generic;
using System.Collections.ObjectModel;

internal static class OcaFloat32ListConverter
{
    public static unsafe ReadOnlyCollection<OcaFloat32> ConvertNativeToManaged(global::NativeFloatList* native)
    {
        List<OcaFloat32> results = new List<OcaFloat32>();
        ushort index = 0;
        // Without this check the do-while would read element 0 even when size is 0, so an empty
        // native list yields an empty collection.
        if (0 < native->size)
        {
            do {
                OcaFloat32 item = (OcaFloat32)(*global::NativeFloatList.ElementAt(native, index));
                results.Add(item);
                index++;
            } while (index < native->size);
        }

        return new ReadOnlyCollection<OcaFloat32>(results);
    }
}
