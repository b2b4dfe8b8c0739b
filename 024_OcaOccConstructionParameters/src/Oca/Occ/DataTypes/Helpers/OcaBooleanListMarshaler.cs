/*
 * Copies a native OcaBooleanList into a new managed read-only collection by reading each element
 * by index up to the list's size, casting each to OcaBoolean; an empty native list gives an empty
 * collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Oca.Occ.DataTypes.Helpers
{
    internal static class OcaBooleanListMarshaler
    {
        public static unsafe ReadOnlyCollection<OcaBoolean> ConvertNativeToManaged(global::OcaBooleanList* native)
        {
            var result = new List<OcaBoolean>();
            
            for (ushort i = 0; i < native->size(); i++)
            {
                OcaBoolean element = (OcaBoolean)(*native)[i];
                result.Add(element);
            }
            
            return new ReadOnlyCollection<OcaBoolean>(result);
        }
    }
}
