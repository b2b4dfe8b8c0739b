/*
 * Copies each element of a native float list, in index order, into a new list of OcaDBz values by
 * explicit cast and returns it wrapped read-only.
 */
namespace Oca.Occ.DataTypes.Helpers;

using System.Collections.Generic;
using System.Collections.ObjectModel;

using Oca.Occ.DataTypes.Worker;

internal static class OcaDBzListConverter
{
    public static unsafe ReadOnlyCollection<OcaDBz> ConvertNativeToManaged(global::NativeFloatList* native)
    {
        List<OcaDBz> results = new List<OcaDBz>();
        ushort index = 0;
        // Without this check the do-while would read element 0 even when size is 0, so an empty
        // native list yields an empty collection.
        if (0 < native->size)
        {
            do {
                OcaDBz item = (OcaDBz)(*global::NativeFloatList.ElementAt(native, index));
                results.Add(item);
                index++;
            } while (index < native->size);
        }

        return new ReadOnlyCollection<OcaDBz>(results);
    }
}
