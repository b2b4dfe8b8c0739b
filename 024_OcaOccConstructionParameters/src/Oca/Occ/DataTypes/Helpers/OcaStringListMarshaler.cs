/*
 * Copies the strings stored for a native string list into a read-only collection of OcaString, in
 * order; a null lookup gives an empty collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Oca.Occ.DataTypes.Helpers
{
    internal static class OcaStringListMarshaler
    {
        public static unsafe ReadOnlyCollection<OcaString> ConvertNativeToManaged(global::OcaStringList* native)
        {
            var result = new List<OcaString>();
            foreach (string item in NativeHeap.Get<string[]>(native) ?? new string[0])
            {
                result.Add(new OcaString(item));
            }
            return new ReadOnlyCollection<OcaString>(result);
        }
    }
}
